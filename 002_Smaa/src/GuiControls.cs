/*
 * Drives a 3D cockpit panel every frame. Start fits the panel and hint layout to the screen aspect
 * ratio and resets the trip timer. Update turns the global speed and power into needle angles,
 * runs the countdown, and follows the SiFa and door highlights. LateUpdate reads the button that
 * GUI3dMaster reports as clicked, moves the lever or sets the press flags, and then picks each
 * button's material. Other code reads the lever through GetLeverInput and feeds the door state in
 * through SetDoorState; the press flags read true only in a frame with a click, because LateUpdate
 * clears them first.
 */
using UnityEngine;

public class GuiControls : MonoBehaviour
{
    public TextMesh[] m_tripGuiText;
    public TextMesh[] m_tripTimeGuiText;

    public Material m_btnLeverInactiveMat;

    public GameObject m_btnLever;
    public GameObject m_btnSifa;
    public GameObject m_btnDoors;
    public GameObject m_lever;

    public GameObject m_needleSpeed;
    public GameObject m_needlePower;

    public Material[] m_btnStates;

    public Renderer m_doorStateRenderer;

    public Transform m_hintsGui;

    /// <summary>
    /// Length of the countdown; UpdateKmMin subtracts the whole seconds of Global.tripTime from it.
    /// </summary>
    public int m_timeForLevelSec = 300;

    private bool m_btnSifaDown = false;
    private bool m_btnSifaHighlighted = false;
    private bool m_btnDoorsDown = false;
    private bool m_btnDoorsHighlighted = false;
    /// <summary>
    /// Stays true, and keeps the lever button blinking, until the player first drags the lever; the
    /// trip clock only runs once it is false.
    /// </summary>
    private bool m_highlightLeverBtn = true;

    private Renderer m_sifaRenderer;
    private Renderer m_doorsRenderer;

    /// <summary>
    /// Lever value from -1 to 1 set by SetLever, where 0 is the middle position.
    /// </summary>
    private float m_leverInput = 0f;

    private Renderer m_btnLeverRenderer;
    private Material m_btnLeverActiveMat;

    /// <summary>
    /// Door display state: 1 curve, 2 closing, 3 opening, and anything else is the default look
    /// handled in UpdateDoorBtn and LateUpdate.
    /// </summary>
    private int m_doorState = 0;

    private GUI3dMaster m_guimaster = null;
    private SiFa m_sifa = null;

    private const float c_leverMovePercent  = 0.67f;
    private const float c_leverCenter       = -6.8f;
    private const float c_btnLeverMin       = -8.8f;
    private const float c_btnLeverMax       = -4.8f;
    
    private const float c_inputMin      = 0.08f;
    private const float c_inputMax      = 0.25f;

    /// <summary>
    /// Degrees the speed needle turns per unit of Global.currentSpeed, starting from 131 degrees at
    /// zero.
    /// </summary>
    private const float c_degPerMs      = 3.252f;

    // Use this for initialization
    void Start()
    {
        m_guimaster = (GUI3dMaster)FindObjectOfType( typeof( GUI3dMaster ) );
        m_sifaRenderer = m_btnSifa.GetComponent<Renderer>();
        m_doorsRenderer = m_btnDoors.GetComponent<Renderer>();
        m_btnLeverRenderer = m_btnLever.GetComponent<Renderer>();
        // The lever's starting material is kept as its active look so that Update can switch back
        // to it after blinking.
        m_btnLeverActiveMat = m_btnLeverRenderer.sharedMaterial;

        float gui_localPosZ = transform.localPosition.z;
        Vector3 hintsGui_localPos = m_hintsGui.localPosition;
    
        float screenRatio = (float)Screen.width / (float)Screen.height;
        // Only the two ranges below change the layout; ratios from 1.4 to 1.61 keep the placement
        // and scale set in the scene.
        if( screenRatio > 1.61f ) // wider than 16:10, like 16:9 or multi-monitor
        {
            transform.localPosition = new Vector3( 0, 0.9f, gui_localPosZ );
            transform.localScale = new Vector3( 1.075f, 1.075f, 1.0f );
            hintsGui_localPos.y = 0.9f;
        }
        else if( screenRatio < 1.4f ) // smaller than 1680x1200 or 1440x1080 e.g. like in WebGL
        {
            transform.localPosition = new Vector3( 0, -0.9f, gui_localPosZ );
            transform.localScale = new Vector3( 0.875f, 0.875f, 1.0f );
            hintsGui_localPos.y = -0.1f;
        }

        m_hintsGui.localPosition = hintsGui_localPos;

        Global.tripTime = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if( Global.gameStatus == Global.eGameStatus.INGAME )
        {
            if( null == m_sifa )
            {
                m_sifa = FindObjectOfType<SiFa>();
            }

            if( m_highlightLeverBtn )
            {
                // (int)(Time.time * 2) % 2 flips every half second: a time of 1.3 gives 2, which
                // is even, so the active material shows, while 1.6 gives 3 and the inactive one.
                m_btnLeverRenderer.sharedMaterial = ( (int)(Time.time * 2) % 2 == 0 ? m_btnLeverActiveMat : m_btnLeverInactiveMat );
            }
            else
            {
                // Puts the active material back in case blinking stopped on the inactive one.
                if( m_btnLeverInactiveMat == m_btnLeverRenderer.sharedMaterial )
                {
                    m_btnLeverRenderer.sharedMaterial = m_btnLeverActiveMat;
                }
                // The trip clock advances only in game and only after the lever has been used.
                Global.tripTime += Time.deltaTime;
            }
        }

        // At speed 10 the needle sits at 131 - 32.52 = 98.48 degrees.
        m_needleSpeed.transform.localRotation = Quaternion.Euler( 0f, 0f, 131f - Global.currentSpeed * c_degPerMs );

        float needlePowerRot = 0f;
        // Positive power is scaled over 12000 and negative power over 6000, each giving a quarter
        // turn at full scale: 12000 gives -90 degrees and -3000 gives 45.
        if( Global.currentPower > 0f )
        {
            needlePowerRot = ( Global.currentPower / 12000f ) * -90f;
        }
        else if( Global.currentPower < 0f )
        {
            needlePowerRot = ( Global.currentPower / 6000f ) * -90f;
        }
        m_needlePower.transform.localRotation = Quaternion.Euler( 0, 0, needlePowerRot );

        if( null != m_sifa )
        {
            m_btnSifaHighlighted = m_sifa.IsWaitingForInput();
        }

        if( Global.automaticTrainStop && Mathf.Abs(m_leverInput) > 0.01f )
        {
            // An input of 0.5 maps to a lever value of 0; the 0.01 check above stops this from
            // repeating once the lever is centred.
            SetLever( 0.5f );
        }

        UpdateDoorBtn();

        UpdateKmMin();
    }

    void UpdateDoorBtn()
    {
        switch( m_doorState )
        {
            case 1: // curve -> doors can be closed
                m_btnDoorsHighlighted = true;
                break;

            case 2: // closing
                m_btnDoorsHighlighted = ( (int)(Time.time * 2f) % 2 ) == 0;
                // Writing to sharedMaterial shifts the texture for every renderer that uses this
                // material.
                m_doorStateRenderer.sharedMaterial.SetTextureOffset( "_MainTex", new Vector2( 0, 0.5f ) );
                break;

            case 3: // opening
                m_btnDoorsHighlighted = true;
                m_doorStateRenderer.sharedMaterial.SetTextureOffset( "_MainTex", new Vector2( 0, 0.25f ) );
                break;

            default:
                m_btnDoorsHighlighted = false;
                m_doorStateRenderer.sharedMaterial.SetTextureOffset( "_MainTex", new Vector2( 0, 0.75f ) );
                break;
        }
    }

    void UpdateKmMin()
    {
        // Only whole seconds of trip time are subtracted, so the display changes once per full
        // second.
        Global.secondsLeft = m_timeForLevelSec - (int)Global.tripTime;

        int secLeft = (int)Global.secondsLeft;

        // Integer division and remainder keep the sign of the dividend, hence the Abs calls: -75
        // seconds gives minutes 1 and seconds -15, shown as digits 1 and 5.
        string minStr = Mathf.Abs( secLeft / 60 ).ToString();
        int sec = secLeft % 60;
        m_tripTimeGuiText[2].text = Mathf.Abs( sec % 10 ).ToString();
        m_tripTimeGuiText[1].text = Mathf.Abs( sec / 10 ).ToString();
        m_tripTimeGuiText[0].text = minStr;

        if( secLeft < 0 )
        {
            m_tripTimeGuiText[3].text = "-";

            // Roughly five seconds of grace past zero before OUT_OF_TIME; the status check keeps
            // any other state from being overwritten.
            if( secLeft < -4 && Global.gameStatus == Global.eGameStatus.INGAME )
            {
                Global.gameStatus = Global.eGameStatus.OUT_OF_TIME;
            }
        }

        // Truncates the counter and pads it to four digits on the left, so 42 shows as 0042.
        string trip = ((int)Global.tripCounter).ToString();
        while( trip.Length < 4 )
        {
            trip = '0' + trip;
        }

        m_tripGuiText[0].text = trip[0].ToString();
        m_tripGuiText[1].text = trip[1].ToString();
        m_tripGuiText[2].text = trip[2].ToString();
        m_tripGuiText[3].text = trip[3].ToString();
    }

    void LateUpdate()
    {
        if( null != m_guimaster )
        {
            // Cleared before this frame's click is read, so the getters report a press only in a
            // frame where GUI3dMaster names that button.
            m_btnSifaDown = false;
            m_btnDoorsDown = false;

            string buttonName = m_guimaster.GetClickedButtonName();
            if( string.Empty != buttonName )
            {
                // Lever clicks are ignored while the automatic train stop is active.
                if( m_btnLever.name == buttonName && !Global.automaticTrainStop )
                {
                    m_highlightLeverBtn = false;
                    float inputY = Input.mousePosition.y / Screen.height;
                    // Maps the mouse height, as a fraction of the screen, from 0.08 to 0.25 onto 0
                    // to 1. For example, 0.165 gives 0.5.
                    float input = Mathf.Clamp01( (inputY - c_inputMin) / ( c_inputMax - c_inputMin ) );
                    SetLever( input );
                }
                else if( m_btnSifa.name == buttonName )
                {
                    m_btnSifaDown = true;
                }
                else if( m_btnDoors.name == buttonName )
                {
                    m_btnDoorsDown = true;
                }
            }

            // Material index: 1 for pressed plus 2 for highlighted, so a pressed and highlighted
            // SiFa button uses m_btnStates[3].
            int btnSifaState = ( m_btnSifaDown ? 1 : 0 ) + ( m_btnSifaHighlighted ? 2 : 0 );
            m_sifaRenderer.sharedMaterial = m_btnStates[ btnSifaState ];

            // While closing, the door button uses index 4 or 5 instead of 2 or 3, so m_btnStates
            // needs at least six entries.
            int btnDoorState = ( m_btnDoorsDown ? 1 : 0 ) + ( m_btnDoorsHighlighted ? ( m_doorState == 2 ? 4 : 2 ) : 0 );
            m_doorsRenderer.sharedMaterial = m_btnStates[ btnDoorState ];
        }
    }

    void SetLever( float a_input01 )
    {
        // Maps 0 to 1 onto -1 to 1; for example, 0.25 gives -0.5.
        m_leverInput = a_input01 * 2f - 1f;

        // position of the lever button
        Vector3 lpos = m_btnLever.transform.localPosition;
        // The button travels from -8.8 to -4.8, and an input of 0.5 puts it at -6.8, the lever
        // centre.
        lpos.y = c_btnLeverMin + a_input01 * Mathf.Abs( c_btnLeverMax - c_btnLeverMin );
        m_btnLever.transform.localPosition = lpos;

        // position of the lever stick
        lpos = m_lever.transform.localPosition;
        // The stick follows the button at 67% of its offset from the centre: a button at -4.8 puts
        // the stick at -6.8 + 2 * 0.67 = -5.46.
        lpos.y = c_leverCenter + (m_btnLever.transform.localPosition.y - c_leverCenter) * c_leverMovePercent;
        m_lever.transform.localPosition = lpos;
    }

    public void SetDoorState( int a_state )
    {
        m_doorState = a_state;
    }

    public float GetLeverInput()
    {
        return m_leverInput;
    }

    public bool GetSifaButton()
    {
        return m_btnSifaDown;
    }

    public bool GetDoorsButton()
    {
        return m_btnDoorsDown;
    }
}
