/*
 * Runs a cockpit layout with separate drive and brake levers, a door button, PZB buttons and info
 * panels, each shown by switching between child objects. Start places the panels for the screen
 * aspect ratio, moves the font buffer text far away and puts every lever and button in its first
 * state. Update blinks the buttons that need attention, runs the trip clock and shows the speed in
 * km/h. LateUpdate turns the button that GUI3dMaster reports into a lever position or a press flag
 * that lasts one frame. Using the brake sets a lock that holds the drive input at zero until both
 * levers are back at zero.
 */
using UnityEngine;

public class GuiControlsCockpit : MonoBehaviour
{
    public GameObject[] m_gfxDrive;
    public GameObject[] m_gfxBrake;
    public GameObject[] m_gfxDoor;
    public GameObject[] m_gfxPzbBefehl;
    public GameObject[] m_gfxPzbFrei;
    public GameObject[] m_gfxPzbWachsam;
    public GameObject[] m_gfxInfoBox;
    public GameObject[] m_gfxRouteBox;
    /// <summary>
    /// Index 0 is the drive stick and index 1 the brake stick, as used by SetLeverStick.
    /// </summary>
    public Transform[] m_leverStick;

    public TextMesh m_txtKwhSaved;
    public TextMesh m_txtKwhConsumed;
    public TextMesh m_txtSpeed;
    public TextMesh m_txtFontBuffer;

    /// <summary>
    /// One object per door state; UpdateDoorBtn enables only the one that matches m_doorState.
    /// </summary>
    public GameObject[] m_doorStates;

    /// <summary>
    /// -1 means no state has been given, so UpdateDoorBtn changes no state display and only
    /// switches a blinking door button off.
    /// </summary>
    private int m_doorState = -1;

    /// <summary>
    /// Set when the brake moves above zero; while it is set, GetLeverInput ignores the drive lever.
    /// Update clears it only once both levers are at zero.
    /// </summary>
    bool m_disableAccelerationTillReset = false;

    bool m_btnDoorsDown = false;
    bool m_btnWachsamDown = false;
    bool m_btnFreiDown = false;
    bool m_btnBefehlDown = false;
    bool m_highlightBtnWachsam = false;
    bool m_highlightBtnFrei = false;
    bool m_highlightBtnBefehl = false;

    float m_leverDriveInput = 0f;
    float m_leverBrakeInput = 0f;

    /// <summary>
    /// When a caller passes true to SetDriveLever or SetBrakeLever, clicks on that lever are
    /// ignored; both flags clear in any frame with no click.
    /// </summary>
    bool m_blockInputFlagDrive = false;
    bool m_blockInputFlagBrake = false;

    private GUI3dMaster m_guimaster = null;

    /// <summary>
    /// The red levers sit at -1.6 at zero and at 1.6 at full through 3.2 * input - 1.6.
    /// </summary>
    private const float c_leverDist = 1.6f;

    private const float c_leverInputMin = 0.07f;
    private const float c_leverInputMax = 0.26f;

    // Use this for initialization
    void Start()
    {
        m_guimaster = (GUI3dMaster)FindObjectOfType( typeof( GUI3dMaster ) );
        m_txtFontBuffer.transform.parent = null;
        m_txtFontBuffer.transform.position = Vector3.up * 1000;

        float screenRatio = (float)Screen.width / (float)Screen.height;
        // At exactly 16:9 the shift is zero; a 4:3 screen (1.333) gives about 2.67 units, moving
        // the info boxes left and the route boxes right. Screens wider than 16:9 give a negative
        // shift.
        float RatioUnitsPerX = ( 1.77777f - screenRatio ) * 6; // adjust to be above broken interior
        Vector3 pos = Vector3.zero;

        // Only ratios below 1.5 get the smaller scale and the raised position.
        if( screenRatio < 1.5f ) // smaller than 4:3 (standard) or 16:9/16:10 (wide)
        {
            transform.localScale = Vector3.one * 0.9f; // match local frame size
            pos = transform.localPosition;
            pos.y = 3.7f; // 3 is center, +y: up in target3d
            transform.localPosition = pos;
        }

        // Also clears both input block flags, because the block parameter defaults to false.
        SetDriveLever( 0f );
        SetBrakeLever( 0f );

        // Forcing state 0 enables only the first child of each button, whatever was active before.
        SetButtonState( m_gfxDrive, 0, true );
        SetButtonState( m_gfxBrake, 0, true );
        SetButtonState( m_gfxDoor, 0, true );

        for( int i = 0; i < m_doorStates.Length; i++ )
        {
            m_doorStates[ i ].SetActive( i == 0 );
        }

        SetButtonState( m_gfxPzbBefehl, 0, true );
        SetButtonState( m_gfxPzbFrei, 0, true );
        SetButtonState( m_gfxPzbWachsam, 0, true );

        for( int i = 0; i < m_gfxInfoBox.Length; i++ )
        {
            pos = m_gfxInfoBox[ i ].transform.position;
            pos.x -= RatioUnitsPerX;
            m_gfxInfoBox[ i ].transform.position = pos;
            m_gfxInfoBox[ i ].SetActive( false );
        }

        for( int i = 0; i < m_gfxRouteBox.Length; i++ )
        {
            pos = m_gfxRouteBox[ i ].transform.position;
            pos.x += RatioUnitsPerX;
            m_gfxRouteBox[ i ].transform.position = pos;
        }

        Global.tripTime = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if( Global.gameStatus == Global.eGameStatus.INGAME )
        {
            // 0 or 1, switching every half second, used as the blink phase.
            int btnState = (int)(Time.time * 2f) % 2;

            // The drive button blinks while the trip counter is zero, or while the drive lever is
            // up, the brake is released and the brake lock still holds.
            bool preventDriving = ( 0f < m_leverDriveInput && 0f == m_leverBrakeInput && m_disableAccelerationTillReset );
            bool forceDriveLever = ( 0f == Global.tripCounter || preventDriving );

            Global.tripTime += Time.deltaTime;
            // Without blinking, state 0 is applied unforced and switches children only if child 0
            // is missing or inactive.
            SetButtonState( m_gfxDrive, ( forceDriveLever ? btnState : 0 ), forceDriveLever );
            SetButtonState( m_gfxPzbBefehl, ( m_highlightBtnBefehl ? btnState : 0 ), m_highlightBtnBefehl );
            SetButtonState( m_gfxPzbFrei, ( m_highlightBtnFrei ? btnState : 0 ), m_highlightBtnFrei );
            SetButtonState( m_gfxPzbWachsam, ( m_highlightBtnWachsam ? btnState : 0 ), m_highlightBtnWachsam );

            // Releasing both levers clears the lock, so after braking the drive lever has to
            // return to zero before it counts again.
            if( 0f == m_leverDriveInput && 0f == m_leverBrakeInput && m_disableAccelerationTillReset )
            {
                m_disableAccelerationTillReset = false;
            }
        }

        if( Global.automaticTrainStop )
        {
            // Under automatic stop only the drive lever is reset; the brake keeps its position.
            SetDriveLever( 0f );
        }

        UpdateDoorBtn();

        // km/h
        m_txtSpeed.text = ( (int)(Global.currentSpeed * 3.6f) ).ToString();
    }

    void LateUpdate()
    {
        if( null != m_guimaster )
        {
            // These press flags last one frame and are set again only if GUI3dMaster reports the
            // button this frame.
            m_btnWachsamDown = false;
            m_btnFreiDown = false;
            m_btnBefehlDown = false;
            m_btnDoorsDown = false;

            string buttonName = m_guimaster.GetClickedButtonName();
            if( string.Empty != buttonName )
            {
                // A click on a blocked lever fails every later name check too, so it is ignored.
                if( ( !m_blockInputFlagDrive && "btn_drive" == buttonName ) || ( !m_blockInputFlagBrake && "btn_brake" == buttonName ) )
                {
                    float inputY = Input.mousePosition.y / Screen.height;
                    // Mouse heights from 7% to 26% of the screen map onto 0 to 1; for example,
                    // 0.165 gives 0.5.
                    float input = Mathf.Clamp01( (inputY - c_leverInputMin) / ( c_leverInputMax - c_leverInputMin ) );

                    if( "btn_drive" == buttonName )
                    {
                        SetDriveLever( input );
                    }
                    else
                    {
                        // The brake is inverted: dragging to the bottom gives full brake, and
                        // dragging to the top releases it.
                        input = 1f - input;
                        SetBrakeLever( input );
                    }
                }
                else if( "btn_doors" == buttonName )
                {
                    m_btnDoorsDown = true;
                }
                else if( "btn_pzbWachsam" == buttonName )
                {
                    m_btnWachsamDown = true;
                }
                else if( "btn_pzbFrei" == buttonName )
                {
                    m_btnFreiDown = true;
                }
                else if( "btn_pzbBefehl" == buttonName )
                {
                    m_btnBefehlDown = true;
                }
            }
            else
            {
                // Any frame without a click unblocks both levers.
                m_blockInputFlagDrive = false;
                m_blockInputFlagBrake = false;
            }

            // Press visuals are applied only while blink children 1 and 2 are both off, so they do
            // not overwrite the blinking from UpdateDoorBtn.
            if( false == m_gfxDoor[ 1 ].activeSelf && false == m_gfxDoor[ 2 ].activeSelf ) // only in off or closed state
            {
                SetButtonState( m_gfxDoor, ( m_btnDoorsDown ? 3 : 0 ), false );
            }

            if( false == m_gfxPzbBefehl[ 1 ].activeSelf ) // only in off state
            {
                SetButtonState( m_gfxPzbBefehl, ( m_btnBefehlDown ? 2 : 0 ), false );
            }

            UpdatePzbLever( m_gfxPzbWachsam, m_btnWachsamDown );
            UpdatePzbLever( m_gfxPzbFrei, m_btnFreiDown );
        }
    }

    void UpdatePzbLever( GameObject[] a_go, bool a_state )
    {
        for( int i = 0; i < a_go.Length; i++ )
        {
            if( null != a_go[ i ] )
            {
                // A pressed PZB button sinks by one unit and returns to zero once it is no longer
                // reported.
                a_go[ i ].transform.localPosition = (a_state ? Vector3.up * -1 : Vector3.zero);
            }
        }
    }

    void UpdateDoorBtn()
    {
        if( -1 < m_doorState )
        {
            // True on even half-second steps, used to alternate the door button's child.
            bool isOddSecond = (int)(Time.time * 2f) % 2 == 0;

            for( int i = 0; i < m_doorStates.Length; i++ )
            {
                m_doorStates[ i ].SetActive( i == m_doorState );
            }

            if( m_doorState == 1 ) // curve (doors not open)
            {
                SetButtonState( m_gfxDoor, ( isOddSecond? 2 : 0 ), true );
            }
            else
            {
                SetButtonState( m_gfxDoor, ( isOddSecond ? 1 : 0 ), true );
            }
        }
        else if( m_gfxDoor[ 1 ].activeSelf || m_gfxDoor[ 2 ].activeSelf )
        {
            // After the state returns to -1, a door button still showing a blink child is reset to
            // child 0.
            SetButtonState( m_gfxDoor, 0, false );
        }
    }

    /// <summary>
    /// percent 0=min, 1=max
    /// </summary>
    public void SetBrakeLever( float a_percent, bool a_blockInputFlag = false )
    {
        // The lever stick gets 1 - brake, so full brake puts it at its lowest point, -12.75.
        m_blockInputFlagBrake = a_blockInputFlag;
        m_leverBrakeInput = Mathf.Clamp01( a_percent );

        // Any brake value above zero sets the lock, even when the drive lever is already at zero.
        if( false == m_disableAccelerationTillReset && 0f < m_leverBrakeInput )
        {
            // Driver finger is on the brake lever -> jump to idle if driving lever was moved during brake input
            m_disableAccelerationTillReset = true;
        }

        // position the red lever
        for( int i = 0; i < m_gfxBrake.Length; i++ )
        {
            // A brake of 0 puts the red lever at 1.6 and full brake puts it at -1.6, the reverse
            // of the drive lever.
            m_gfxBrake[ i ].transform.localPosition = Vector3.up * -( ( 3.2f * m_leverBrakeInput ) - c_leverDist ); // reverse, 0 = max, 3.25: min
        }

        // position the flat lever
        SetLeverStick( 1, 1f - m_leverBrakeInput );
    }

    /// <summary>
    /// percent 0=min, 1=max
    /// </summary>
    public void SetDriveLever( float a_percent, bool a_blockInputFlag = false )
    {
        m_blockInputFlagDrive = a_blockInputFlag;
        m_leverDriveInput = Mathf.Clamp01( a_percent );

        // position the red lever
        for( int i = 0; i < m_gfxDrive.Length; i++ )
        {
            m_gfxDrive[ i ].transform.localPosition = Vector3.up * ( ( 3.2f * m_leverDriveInput ) - c_leverDist ); // 0: min, 3.25: max
        }

        // position the flat lever
        SetLeverStick( 0, m_leverDriveInput );
    }

    void SetLeverStick( int a_index, float a_percent )
    {
        //stick: ~ -12.75 - -10.55  min - max
        Vector3 pos = m_leverStick[ a_index ].localPosition;
        // 0 gives -12.75 and 1 gives -10.55; for example, 0.5 gives -11.65.
        pos.y = -12.75f + (a_percent * 2.2f);
        m_leverStick[ a_index ].localPosition = pos;
    }

    void SetButtonState( GameObject[] a_btn, int a_state, bool a_force = false )
    {
        // Switches only when the target child is missing or inactive, or when forced; it then
        // enables the child at a_state and disables the others, skipping null entries. a_state
        // must be a valid index into a_btn.
        if( null == a_btn[ a_state ] || false == a_btn[ a_state ].activeSelf || true == a_force )
        {
            for( int i = 0; i < a_btn.Length; i++ )
            {
                if( null != a_btn[ i ] )
                {
                    a_btn[ i ].SetActive( a_state == i );
                }
            }
        }
    }

    public void SetEnergyValues( float a_consumed, float a_saved )
    {
        // Values are truncated toward zero before display.
        m_txtKwhConsumed.text = ( (int)a_consumed ).ToString();
        m_txtKwhSaved.text = ( (int)a_saved ).ToString();
    }

    public void SetDoorState( int a_state )
    {
        m_doorState = a_state;
    }

    public void HighlightWachsam( bool a_state )
    {
        m_highlightBtnWachsam = a_state;
    }

    public void HighlightFrei( bool a_state )
    {
        m_highlightBtnFrei = a_state;
    }

    public void HighlightBefehl( bool a_state )
    {
        m_highlightBtnBefehl = a_state;
    }

    public bool IsWachsamHighlighted()
    {
        return m_highlightBtnWachsam;
    }

    public float GetLeverInput()
    {
        float input = 0f;
        // The brake takes priority: a brake of 0.4 returns -0.4. The drive value counts only while
        // the lock is off; otherwise the result is 0.
        if( 0f < m_leverBrakeInput )
        {
            input = -m_leverBrakeInput;
        }
        else if( 0f < m_leverDriveInput && !m_disableAccelerationTillReset )
        {
            input = m_leverDriveInput;
        }

        return input;
    }

    public bool DriveIsBlocked()
    {
        return m_disableAccelerationTillReset;
    }

    public float GetLeverDriveInput()
    {
        return m_leverDriveInput;
    }
    public float GetLeverBrakeInput()
    {
        return m_leverBrakeInput;
    }

    public bool GetDoorsButton()
    {
        return m_btnDoorsDown;
    }

    public bool GetFreiButton()
    {
        return m_btnFreiDown;
    }

    public bool GetWachsamButton()
    {
        return m_btnWachsamDown;
    }

    public bool GetBefehlButton()
    {
        return m_btnBefehlDown;
    }
}
