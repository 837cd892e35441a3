/*
 * Checks small standalone components by opening a stage that holds only that component. It covers
 * the first-person walker's walking and jumping, the frame counter's delayed display toggled with
 * P, and the rain script turning high-energy particles into splash clones.
 */
using UnityEngine;
using Xunit;

public class Part1Tests
{
	/// <summary>
	/// Opens a stage with only an FPSWalker and waits one step before reading the
	/// CharacterController from the same object.
	/// </summary>
	static CharacterController Walker()
	{
		Stage.Open(() => new GameObject("walker").AddComponent<FPSWalker>());
		Stage.Run("wait 0.1");
		return Stage.Find("walker").GetComponent<CharacterController>();
	}

	[Fact]
	public void WalkerWalksForwardAndSidewaysNoFasterDiagonally()
	{
		Transform t = Walker().transform;
		Stage.Run("hold W", "wait 1", "up W");
		// One second of W moves six units along z, so the walk speed is six units per second. The
		// precision of 1 allows for timestep rounding.
		Assert.Equal(6f, t.position.z, 1);
		Assert.Equal(0f, t.position.x, 3);
		Stage.Run("hold D", "wait 1", "up D");
		Assert.Equal(6f, t.position.x, 1);
		Vector3 before = t.position;
		Stage.Run("hold W", "hold D", "wait 1");
		// Holding W and D together for one second covers the same six units, so diagonal input
		// must not add up to a faster move.
		Assert.Equal(6f, (t.position - before).magnitude, 1);
	}

	[Fact]
	public void WalkerJumpsAndGravityBringsItBack()
	{
		CharacterController cc = Walker();
		Stage.Run("key space", "wait 0.2");
		Assert.True(cc.transform.position.y > 1f);
		Assert.False(cc.isGrounded);
		Stage.Run("wait 1");
		// One second later the walker is back exactly at y 0 and grounded.
		Assert.Equal(0f, cc.transform.position.y);
		Assert.True(cc.isGrounded);
	}

	[Fact]
	public void FrameCountShowsAfterThreeSecondsOnlyWhileToggledOn()
	{
		Stage.Open(() => new GameObject("fps").AddComponent<GUIText>().gameObject.AddComponent<FrameCount>());
		GUIText text = Stage.Find("fps").GetComponent<GUIText>();
		Stage.Run("wait 4");
		Assert.Equal(string.Empty, text.text);
		Stage.Run("key p", "wait 0.1");
		// With the counter on and more than three seconds gone, the text reads 50. Turning it off
		// clears the text.
		Assert.Equal("50", text.text);
		Stage.Run("key p", "wait 2");
		Assert.Equal(string.Empty, text.text);

		// A fresh counter toggled on at once still shows nothing after 2 seconds. It shows 50 only
		// after 1.2 seconds more, once past the three-second mark.
		Stage.Open(() => new GameObject("fps").AddComponent<GUIText>().gameObject.AddComponent<FrameCount>());
		text = Stage.Find("fps").GetComponent<GUIText>();
		Stage.Run("key p", "wait 2");
		Assert.Equal(string.Empty, text.text);
		Stage.Run("wait 1.2");
		Assert.Equal("50", text.text);
	}

	[Fact]
	public void RainDropsOverBurstEnergyLeaveSplashesAndTheRestStay()
	{
		Stage.Open(() =>
		{
			Transform splash = Engine.MakePrefab(new GameObject("splash")).transform;
			GameObject rain = new GameObject("rain");
			rain.AddComponent<ParticleEmitter>().emit = false;
			rain.AddComponent<rainscript>().explosionObject = splash;
		});
		ParticleEmitter emitter = Stage.Find("rain").GetComponent<ParticleEmitter>();
		// The particles have energies 5, 15 and 20. Only the first particle remains, and a splash
		// clone appears at each of the other two positions, in particle order.
		emitter.particles = new[]
		{
			new Particle { energy = 5f, position = new Vector3(1, 0, 0) },
			new Particle { energy = 15f, position = new Vector3(2, 0, 0) },
			new Particle { energy = 20f, position = new Vector3(3, 0, 0) },
		};
		Stage.Run("wait 0.02");
		Assert.Equal(1, emitter.particleCount);
		Assert.Equal(1f, emitter.particles[0].position.x);
		Transform[] splashes = System.Array.FindAll(Resources.FindObjectsOfTypeAll<Transform>(), x => "splash(Clone)" == x.name);
		Assert.Equal(2, splashes.Length);
		Assert.Equal(new Vector3(2, 0, 0), splashes[0].position);
		Assert.Equal(new Vector3(3, 0, 0), splashes[1].position);
	}
}
