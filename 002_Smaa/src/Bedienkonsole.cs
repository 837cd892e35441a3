/*
 * Runs the driving console display: a countdown of remaining trip time, a four-digit distance
 * counter, a logo that slides at trip start, and needle gauges for speed and power. All of its
 * inputs live in Global. Update advances Global.tripTime while the status is INGAME and switches
 * the status to OUT_OF_TIME once the countdown overruns the tolerance. OnGUI draws both needles
 * from Global.currentSpeed and Global.currentPower with the same texture.
 */
using UnityEngine;

public class Bedienkonsole : MonoBehaviour
{
	/// <summary>
	/// tripGuiText needs four entries, one per counter digit. tripTimeGuiText needs four: minutes,
	/// tens of seconds, units of seconds, and a sign slot.
	/// </summary>
	public GUIText[] tripGuiText;
	public GUIText[] tripTimeGuiText;

	public GUITexture simLogo;
	public GUITexture simLogoEn;
	public GUITexture simLogoBG;
	public GUITexture stopSign;
	public Texture needleTexture;
	public float needleModifier = 1.2f;
	public int maxTimeSec = 240;
	public int toleranceSec = 3;
	public float logoDisappearDur = 1.0f;

	void Start()
	{
		transform.position = Vector3.zero;
		Global.tripTime = 0.0f;
		SetLanguage( Global.language );
	}

	public void SetLanguage( string l )
	{
		// For any language other than "de", the English logo is shown and takes simLogo's place,
		// so the slide in Update moves it instead.
		if( Global.language != "de" )
		{
			simLogo.enabled = false;
			simLogoEn.enabled = true;
			simLogo = simLogoEn;
		}
	}

	void Update()
	{
		// Runs only while tripTime is above 0 and below logoDisappearDur + 0.1. The sine phase
		// starts at 1.35π, which puts y at about -52. It reaches 2π, which puts y at 0, when
		// tripTime equals logoDisappearDur. With a duration of 1 it ends about 12 px higher. The
		// logo and its background move together.
		if( Global.tripTime > 0.0f && ( Global.tripTime < (logoDisappearDur+0.1f) ) )
		{
			float mod = Mathf.Sin( Global.tripTime * (1.0f/logoDisappearDur) * 0.65f * Mathf.PI + ( Mathf.PI * 1.35f ) ) * 58.0f;
			simLogo.pixelInset = new Rect( simLogo.pixelInset.x, mod, simLogo.pixelInset.width, simLogo.pixelInset.height );
			simLogoBG.pixelInset = new Rect( simLogoBG.pixelInset.x, mod, simLogoBG.pixelInset.width, simLogoBG.pixelInset.height );
		}

		if( Global.eGameStatus.INGAME == Global.gameStatus )
		{
			Global.tripTime += Time.deltaTime;
		}

		// Remaining whole seconds, which go negative on overrun. Integer division truncates toward
		// zero, so Abs yields the right digits. For example, tripTime 250.4 with a limit of 240
		// gives -10, shown as 0, 1, 0 with a "-".
		int timeInt = maxTimeSec - (int)Global.tripTime;
		string mins = Mathf.Abs( timeInt / 60 ).ToString();
		int secs = timeInt % 60;
		tripTimeGuiText[ 2 ].text = Mathf.Abs( secs%10 ).ToString();
		tripTimeGuiText[ 1 ].text = Mathf.Abs( secs/10 ).ToString();
		tripTimeGuiText[ 0 ].text = mins;
		if( timeInt < 0 )
		{
			tripTimeGuiText[ 3 ].text = "-";

			// With toleranceSec 3, the switch happens at timeInt -4, that is, once tripTime
			// reaches 244 s.
			if( timeInt < (-toleranceSec) && Global.eGameStatus.INGAME == Global.gameStatus )
			{
				Global.gameStatus = Global.eGameStatus.OUT_OF_TIME;
			}
		}

		// Truncated and zero-padded to four digits, so 57.9 shows 0 0 5 7. A value of 10000 or
		// more shows only its first four digits.
		string counter = ((int)Global.tripCounter).ToString();
		while( counter.Length < 4 )
		{
			counter = "0"+counter;
		}
		tripGuiText[ 0 ].text = counter[0].ToString();
		tripGuiText[ 1 ].text = counter[1].ToString();
		tripGuiText[ 2 ].text = counter[2].ToString();
		tripGuiText[ 3 ].text = counter[3].ToString();
	}

	void OnGUI()
	{
		Matrix4x4 m = GUI.matrix;

		// The speed pivot is 97 px from the left and 66 px above the bottom. The texture is placed
		// above the pivot, pulled 21 px toward it, and then rotated about it: -130 degrees at zero
		// speed, plus speed × needleModifier.
		Vector2 pivot = new Vector2( 97, Screen.height - 44 - 22 );
		Vector2 pos = new Vector2( pivot.x - needleTexture.width*0.5f, pivot.y - needleTexture.height );
		pos = pos + ( pivot - pos ).normalized*21.0f;
		float range = Global.currentSpeed * needleModifier;

		GUIUtility.RotateAroundPivot( -130.0f + range, pivot);
		GUI.DrawTexture (
			new Rect (
				pos.x,
				pos.y,
				needleTexture.width,
				needleTexture.height ),
			needleTexture);
		// Restoring the matrix removes the speed rotation before the power needle is rotated.
		GUI.matrix = m;

		Vector2 pivotPower = new Vector2( Screen.width - 99, Screen.height - 44 - 22 );
		Vector2 posPower = new Vector2( pivotPower.x - needleTexture.width*0.5f, pivotPower.y - needleTexture.height );
		posPower = posPower + ( pivotPower - posPower ).normalized*21.0f;
		// The power scale is asymmetric: +12000 maps to +90 degrees and -6000 to -90. For example,
		// 3000 gives 22.5, and 0 leaves the needle upright.
		float power = 0.0f;
		if( Global.currentPower > 0.0f )
		{
			power = Global.currentPower / 12000.0f * 90.0f;
		}
		else if( Global.currentPower < 0.0f )
		{
			power = Global.currentPower / 6000.0f * 90.0f;
		}
		GUIUtility.RotateAroundPivot( power, pivotPower );
		GUI.DrawTexture (
			new Rect (
				posPower.x,
				posPower.y,
				needleTexture.width,
				needleTexture.height ),
			needleTexture);
	}
}
