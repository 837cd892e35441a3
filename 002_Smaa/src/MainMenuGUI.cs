/*
 * Drives the whole menu and game-flow screen as a state machine over eActiveGuiWindow. Update
 * watches Global.gameStatus for the end of a run, builds the score text and starts a highscore
 * upload, and also handles the Escape and credits keys. OnGUI draws only the windows for the
 * current state, and each window callback moves to another state by writing m_curGuiWindow when a
 * button is pressed. Highscores are fetched and submitted with WWW coroutines against a script
 * under Application.dataPath. The weather slider drives the skybox blend and the fog.
 */
using System;
using UnityEngine;
using System.Collections;

public class MainMenuGUI : MonoBehaviour
{
    /// <summary>
    /// Each value selects which windows OnGUI draws; undefined and ingame have no case there, so
    /// nothing is drawn in those states.
    /// </summary>
    enum eActiveGuiWindow {
        undefined,
        login,
        mainMenu,
        options,
        tipps,
        description,
        trainselect,
        weather,
        energycompare,
        highscore,
        manual,
        credits,
        ingame,
        paused,
        scoreDisplay
    };

    public bool debug = true;
    public Material skyBoxMaterial;
    public GUIText debugGUIText;
    public GUISkin m_guiskin;
    public Texture m_energyCompageTex;
    /// <summary>
    /// Starts on login, but Start moves it straight to mainMenu when not running in the web player.
    /// </summary>
    private eActiveGuiWindow m_curGuiWindow = eActiveGuiWindow.login;
    /// <summary>
    /// Reference consumption that the run's energy is subtracted from. MenuGUI overwrites it from
    /// GetMaxEnergyWaste when a game starts.
    /// </summary>
    private float m_maxEnergyWaste = 450.0f;
    private string m_playername = "Berthold Bahn";
    private string m_scoreText = String.Empty;
    /// <summary>
    /// Thirty separators, so splitting on ';' gives 31 empty fields, enough for ten blank rows of
    /// three columns in HighscoreGUI. It is shown while a fetch is pending or after a failed one.
    /// </summary>
    private string m_emptyHighscoreText = ";;;;;;;;;;;;;;;;;;;;;;;;;;;;;;";
    private string m_highscoreText = String.Empty;
    private int m_buttonWidth = 64; 
    private Rect m_smallWindow;
    private Rect m_diagramWindow;
    private Rect m_trainsWindow;
    private Rect m_optionsWindow;
    private Rect m_leftSmallWindow;
    private Rect m_rightSmallWindow;
    private Rect m_bigWindow;
    private Rect m_scoreWindow;
    private Rect m_highscoreWindow;
    private Rect m_hardwareWarningWindow;
    /// <summary>
    /// Train whose table HighscoreGUI shows. It is kept apart from Global.trainType so browsing
    /// scores does not change the train that will be driven.
    /// </summary>
    private Global.eTrainType m_highscoreTrainType = Global.eTrainType.ICE;
    public Bedienkonsole m_HUD;
    private float m_weather = 0.0f;
    /// <summary>
    /// Seconds of smoothed frame time spent below 20 fps, summed over the whole session. Nothing in
    /// this class lowers it, so once it passes m_maxLowFpsTime the warning window stays visible.
    /// </summary>
    private float m_lowFpsTime = 0.0f;
    private float m_maxLowFpsTime = 3.0f;
    /// <summary>
    /// When set, LoginGUI shows only a message and no OK button, so the main menu cannot be reached
    /// from login.
    /// </summary>
    private bool m_isPirated = false;

    // connection to server
    private string m_highscoreScriptName = "/highscore.php";
    private string m_highscoreSALT = "HIGHSCORE_SALT_PLACEHOLDER";
    private string m_gameDataPath = "http://highscore.example/Energiesparsimulator/";

    /// <summary>
    /// LNG.Init runs before anything calls LNG.Get, and UpdateWeather applies the starting weather
    /// of 0 to the skybox and fog.
    /// </summary>
    void Start()
    {
        LNG.Init();
        UpdateWeather();
        // Seeds the blank table before the fetch starts, so the highscore window has rows to show
        // until the response arrives.
        m_highscoreText = m_emptyHighscoreText;

        // start coroutine to read the highscore and display it in the gui
        StartCoroutine(UpdateHighscores());

        // Outside the web player the login step is skipped, and the player name keeps its default.
        if (!Application.isWebPlayer)
        {
            m_curGuiWindow = eActiveGuiWindow.mainMenu;
        }

        // The window rectangles are centred on the screen size as it is at Start and are not
        // recomputed later. For a 1024x768 screen, m_smallWindow starts at (374, 320) with a size
        // of 276x128.
        float rightLeftWindowSize = 192.0f;

        m_smallWindow = new Rect(Screen.width * 0.5f - 138.0f, Screen.height * 0.5f - 64.0f, 276.0f, 128.0f);
        m_diagramWindow = new Rect(Screen.width * 0.5f - 254.0f, Screen.height * 0.5f - 211.0f, 508.0f, 312.0f);
        m_trainsWindow = new Rect(Screen.width * 0.5f - 138.0f, Screen.height * 0.5f - 77.0f, 276.0f, 154.0f);
        m_optionsWindow = new Rect(Screen.width * 0.5f - 138.0f, Screen.height * 0.5f - 92.0f, 276.0f, 184.0f);
        m_leftSmallWindow = new Rect(32.0f, Screen.height * 0.5f - 64.0f, rightLeftWindowSize, 154.0f);
        m_rightSmallWindow = new Rect(Screen.width - (32.0f + rightLeftWindowSize), Screen.height * 0.5f - 64.0f, rightLeftWindowSize, 154.0f);
        m_scoreWindow = new Rect(Screen.width * 0.5f - 190.0f, Screen.height * 0.5f - 64.0f, 380.0f, 128.0f);
        m_bigWindow = new Rect(Screen.width * 0.5f - 160.0f, Screen.height * 0.5f - 184.0f, 320.0f, 320.0f);
        m_highscoreWindow = new Rect(Screen.width * 0.5f - 160.0f, Screen.height * 0.5f - 184.0f, 320.0f, 320.0f);
        m_hardwareWarningWindow = new Rect(Screen.width * 0.5f - 150.0f, 80.0f, 300.0f, 120.0f);

        // do not allow pirated copies of the game
        if (Application.isWebPlayer)
        {
            if (Application.dataPath == m_gameDataPath)
            {
                m_isPirated = true;
            }
        }
        if (Application.isWebPlayer)
        {
            // Asks the hosting page for a language. The reply is not handled in this method.
            Application.ExternalCall("RequestLanguage");
        }
    }

    /// <summary>
    /// Sets the global language first, then re-runs LNG.Init, then passes the language to the HUD,
    /// so the menu and the console switch together.
    /// </summary>
    private void SetLanguage(string l)
    {
        Global.language = l;
        LNG.Init();
        m_HUD.SetLanguage(l);
    }

    void Update()
    {
        // Frame rate estimated from the smoothed delta. Below 20 fps means a frame took longer
        // than 0.05 s.
        float fps = (1.0f / Time.smoothDeltaTime);
        if (fps < 20.0f)
        {
            m_lowFpsTime += Time.smoothDeltaTime;
        }

        // Any of the three end states is handled once, because the block itself sets the status
        // back to MENU before the next frame.
        if (Global.gameStatus == Global.eGameStatus.FINISH || Global.gameStatus == Global.eGameStatus.OUT_OF_TIME || Global.gameStatus == Global.eGameStatus.FAILED_STATION_STOP)
        {
            if (Global.gameStatus == Global.eGameStatus.OUT_OF_TIME)
                m_scoreText = LNG.Get("MENU_OUT_OF_TIME");
            else if (Global.gameStatus == Global.eGameStatus.FAILED_STATION_STOP)
                m_scoreText = LNG.Get("MENU_FAILED_STATION_STOP");
            else
            {
                // Energy saved against the train's reference, rounded to two decimals. Example:
                // ICE reference 250 and consumption 180.456 give 69.544, which becomes 6954.4,
                // rounds to 6954, and ends as 69.54. If consumption exceeds the reference, the
                // result is negative.
                float savedEnergy = Mathf.Round((m_maxEnergyWaste - Global.energyConsumption) * 100.0f) * 0.01f; //round to two digits
                // Converts the saved energy with a factor of 0.59 and rounds to two decimals. For
                // 69.54 this gives 41.0286, which becomes 4102.86, rounds to 4103, and ends as
                // 41.03.
                float kgco2 = Mathf.Round(savedEnergy * 0.59f * 100.0f) * 0.01f;
                m_scoreText = LNG.Get("MENU_WIN1") + savedEnergy + LNG.Get("MENU_WIN2") + kgco2 + LNG.Get("MENU_WIN3");
                // Only a completed run is submitted. Runs that ran out of time or failed a station
                // stop only show their message.
                StartCoroutine(EnterHighscore(savedEnergy, kgco2));
            }
            Global.gameStatus = Global.eGameStatus.MENU;
            m_curGuiWindow = eActiveGuiWindow.scoreDisplay;
        }

        // Escape toggles between ingame and paused and keeps Global.gameStatus in step. In every
        // other window it does nothing.
        if( Input.GetKeyDown(KeyCode.Escape) )
        {
            if( m_curGuiWindow == eActiveGuiWindow.ingame)
            {
                m_curGuiWindow = eActiveGuiWindow.paused;
                Global.gameStatus = Global.eGameStatus.PAUSED;
            } else if( m_curGuiWindow == eActiveGuiWindow.paused)
            {
                m_curGuiWindow = eActiveGuiWindow.ingame;
                Global.gameStatus = Global.eGameStatus.INGAME;
            }
        }

        // The credits window is reachable only by pressing c on the main menu; no button leads
        // there.
        if( m_curGuiWindow == eActiveGuiWindow.mainMenu)
        {
            if( Input.GetKeyDown("c") )
            {
                m_curGuiWindow = eActiveGuiWindow.credits;
            }
        }
    }

    /// <summary>
    /// Submits one score as query parameters and waits for the request. The response is only
    /// inspected when debug is on, so errors otherwise pass silently.
    /// </summary>
    private IEnumerator EnterHighscore(float savedEnergy, float kgco2)
    {
        // The hash is computed from the saved-energy string plus m_highscoreSALT, so it must use
        // the same savedEnergy.ToString() text that is sent as the score parameter.
        string hash = Util.Md5(savedEnergy.ToString() + m_highscoreSALT);

        // The player name is URL-escaped because it is free text from the login field. The train
        // goes out as its integer enum value.
        string urlAppend = "?score=" + savedEnergy.ToString() + "&scorekg=" + kgco2.ToString() + "&hash=" + hash + "&name=" + WWW.EscapeURL(m_playername) + "&train=" + ((int)Global.trainType).ToString();

        if( debug)
        {
            debugGUIText.text = Application.dataPath + m_highscoreScriptName + "\n" + urlAppend;
        }

        // The script address is built from Application.dataPath, so scores go to the location the
        // game was loaded from.
        WWW www = new WWW(Application.dataPath + m_highscoreScriptName + urlAppend);
        yield return www;

        if (debug)
        {
            if (www.error != null)
            {
                debugGUIText.text = www.error;
            }
            else
            {
                debugGUIText.text = "maybe it worked: " + www.text;
            }
        }
    }

    /// <summary>
    /// Fetches the table for m_highscoreTrainType. It expects semicolon-separated name, kWh and CO2
    /// triples and falls back to the blank table on any error. If several fetches are in flight,
    /// whichever finishes last sets the text.
    /// </summary>
    private IEnumerator UpdateHighscores()
    {
        WWW www = new WWW(Application.dataPath + m_highscoreScriptName + "?train=" + ((int)m_highscoreTrainType).ToString());
        yield return www;

        if (www.error != null)
        {
            m_highscoreText = m_emptyHighscoreText;
        }
        else
        {
            m_highscoreText = www.text;
        }
    }

    /// <summary>
    /// Maps the rain value 0..1 to the scene. At 0.5 the skybox blend is sin(pi/4), about 0.71. Fog
    /// switches on only above 0.1, and its density reaches 0.02 at 1.
    /// </summary>
    private void UpdateWeather()
    {
        skyBoxMaterial.SetFloat("_Blend", Mathf.Sin(m_weather * Mathf.PI * 0.5f));
        RenderSettings.fog = m_weather > 0.1f;
        RenderSettings.fogDensity = m_weather * 0.02f;
    }

    /// <summary>
    /// The returned rectangles are stored back so that windows keep their dragged position. Window
    /// IDs can repeat between cases because only one case is drawn per frame, but within a case
    /// each ID must be distinct.
    /// </summary>
    void OnGUI()
    {
        GUI.skin = m_guiskin;

        switch (m_curGuiWindow)
        {
            case eActiveGuiWindow.login:
                {
                    m_smallWindow = GUILayout.Window(1, m_smallWindow, LoginGUI, LNG.Get("MENU_BT_LOGIN"));
                    // The hardware warning is drawn only on the login and main-menu screens, once
                    // the low-fps time exceeds three seconds.
                    if( m_lowFpsTime > m_maxLowFpsTime)
                        m_hardwareWarningWindow = GUILayout.Window(2, m_hardwareWarningWindow, HardwareWarningGUI, LNG.Get("MENU_BT_WARNING"));
                }
                break;
            case eActiveGuiWindow.mainMenu:
                {
                    m_smallWindow = GUILayout.Window(1, m_smallWindow, MenuGUI, LNG.Get("MENU_BT_MAINMENU"));
                    m_leftSmallWindow = GUILayout.Window(2, m_leftSmallWindow, ControlsGUI, LNG.Get("MENU_BT_CONTROLS"));
                    m_rightSmallWindow = GUILayout.Window(3, m_rightSmallWindow, DescriptionGUI, LNG.Get("MENU_BT_DESCRIPTION"));
                    if( m_lowFpsTime > m_maxLowFpsTime)
                        m_hardwareWarningWindow = GUILayout.Window(4, m_hardwareWarningWindow, HardwareWarningGUI, LNG.Get("MENU_BT_WARNING"));
                }
                break;
            case eActiveGuiWindow.options:
                {
                    m_optionsWindow = GUILayout.Window(1, m_optionsWindow, OptionsGUI, LNG.Get("MENU_BT_OPTIONS"));
                }
                break;
            case eActiveGuiWindow.tipps:
                {
                    m_bigWindow = GUILayout.Window(1, m_bigWindow, TippsGUI, LNG.Get("MENU_BT_TIPPS"));
                }
                break;
            case eActiveGuiWindow.description:
                {
                    m_diagramWindow = GUILayout.Window(1, m_diagramWindow, LongDescriptionGUI, LNG.Get("MENU_BT_LONG_DESCRIPTION"));
                }
                break;
            case eActiveGuiWindow.trainselect:
                {
                    m_trainsWindow = GUILayout.Window(1, m_trainsWindow, TrainselectGUI, LNG.Get("MENU_BT_TRAINSELECT"));
                }
                break;
            case eActiveGuiWindow.weather:
                {
                    m_smallWindow = GUILayout.Window(1, m_smallWindow, WeatherGUI, LNG.Get("MENU_BT_WEATHER"));
                }
                break;
            case eActiveGuiWindow.energycompare:
                {
                    m_diagramWindow = GUILayout.Window(1, m_diagramWindow, CompareGUI, LNG.Get("MENU_BT_ENERGYCOMPARE"));
                }
                break;
            case eActiveGuiWindow.credits:
                {
                    m_smallWindow = GUILayout.Window(1, m_smallWindow, CreditsGUI, LNG.Get("MENU_CREDITS"));
                }
                break;
            case eActiveGuiWindow.highscore:
                {
                    m_highscoreWindow = GUILayout.Window(1, m_highscoreWindow, HighscoreGUI, LNG.Get("MENU_BT_HIGHSCORE"));
                }
                break;
            case eActiveGuiWindow.manual:
                {
                    m_bigWindow = GUILayout.Window(1, m_bigWindow, ManualGUI, LNG.Get("MENU_BT_MANUAL"));
                }
                break;
            case eActiveGuiWindow.paused:
                {
                    m_smallWindow = GUILayout.Window(1, m_smallWindow, PauseGUI, LNG.Get("MENU_PAUSE"));
                }
                break;
            case eActiveGuiWindow.scoreDisplay:
                {
                    m_scoreWindow = GUILayout.Window(1, m_scoreWindow, ScoreGUI, LNG.Get("MENU_BT_YOURSCORE"));
                }
                break;
        }
    }


    /// <summary>
    /// Shows the low-frame-rate message. It has no button, so its visibility depends only on
    /// m_lowFpsTime.
    /// </summary>
    private void HardwareWarningGUI(int id)
    {
        GUILayout.Space(8);

        GUILayout.Label(LNG.Get("MENU_LOWFPS"));
    }

    /// <summary>
    /// Static credits text with one button back to the main menu.
    /// </summary>
    private void CreditsGUI(int id)
    {
        GUILayout.Space(8);

        GUILayout.Label(
            "Ein Spiel von:\n" +
            "Max Mustermann,\n" +
            "Beispiel Studio (www.studio.example)"
        );

        GUILayout.Space(8);

        if (GUILayout.Button(LNG.Get("MENU_BT_BACK")))
        {
            m_curGuiWindow = eActiveGuiWindow.mainMenu;
        }
    }
    /// <summary>
    /// Name entry. Leaving this window requires pressing OK, which is only offered when m_isPirated
    /// is false.
    /// </summary>
    private void LoginGUI(int id)
    {
        if (m_isPirated)
        {
            GUILayout.Space(8);

            GUILayout.Label(LNG.Get("MENU_PIRATED"));
        }
        else
        {
            GUILayout.Space(24);

            // The text field caps the name at Global.maxStringLen characters.
            m_playername = GUILayout.TextField(m_playername, Global.maxStringLen, GUILayout.Width(250.0f));

            GUILayout.Space(16);

            GUILayout.BeginHorizontal();
            GUILayout.FlexibleSpace();
            if (GUILayout.Button(LNG.Get("MENU_BT_OK"), GUILayout.Width(m_buttonWidth)))
            {
                // An empty name is replaced on OK, so the highscore upload never sends a blank
                // name.
                if (m_playername == string.Empty)
                {
                    m_playername = "player";
                }
                m_curGuiWindow = eActiveGuiWindow.mainMenu;
            }
            GUILayout.FlexibleSpace();
            GUILayout.EndHorizontal();
        }
    }
    /// <summary>
    /// Main menu with start, options and highscore buttons.
    /// </summary>
    private void MenuGUI(int id)
    {
        // The web player gets tighter spacing between buttons than standalone builds.
        int buttonSpace = Application.isWebPlayer ? 6 : 16;
        GUILayout.Space(buttonSpace);

        if (GUILayout.Button(LNG.Get("MENU_BT_STARTGAME")))
        {
            m_curGuiWindow = eActiveGuiWindow.ingame;
            Global.gameStatus = Global.eGameStatus.INGAME;
            // The reference is fixed at start from the currently selected train. Changing trains
            // later has no effect until the next start.
            m_maxEnergyWaste = GetMaxEnergyWaste(Global.trainType);
        }

        GUILayout.Space(buttonSpace);

        if (GUILayout.Button(LNG.Get("MENU_BT_OPTIONS")))
        {
            m_curGuiWindow = eActiveGuiWindow.options;
        }

        GUILayout.Space(buttonSpace);

        if (GUILayout.Button(LNG.Get("MENU_BT_HIGHSCORE")))
        {
            m_curGuiWindow = eActiveGuiWindow.highscore;
        }
    }
    private void ControlsGUI(int id)
    {
        GUILayout.Space(8);

        GUILayout.Label(LNG.Get("MENU_CONTROLS"));
    }
    private void DescriptionGUI(int id)
    {
        GUILayout.Space(8);

        GUILayout.Label(LNG.Get("MENU_DESCRIPTION"));
    }
    private void OptionsGUI(int id)
    {


        if (GUILayout.Button(LNG.Get("MENU_BT_TRAINSELECT")))
        {
            m_curGuiWindow = eActiveGuiWindow.trainselect;
        }

        if (GUILayout.Button(LNG.Get("MENU_BT_WEATHER")))
        {
            m_curGuiWindow = eActiveGuiWindow.weather;
        }

        if (GUILayout.Button(LNG.Get("MENU_BT_TIPPS")))
        {
            m_curGuiWindow = eActiveGuiWindow.tipps;
        }

        if (GUILayout.Button(LNG.Get("MENU_BT_LONG_DESCRIPTION")))
        {
            m_curGuiWindow = eActiveGuiWindow.description;
        }

        // The energy comparison button is offered only when the language is "de".
        if (Global.language == "de") {
            if (GUILayout.Button(LNG.Get("MENU_BT_ENERGYCOMPARE")))
            {
                m_curGuiWindow = eActiveGuiWindow.energycompare;
            }
        }

        GUILayout.Space(8);

        if (GUILayout.Button(LNG.Get("MENU_BT_BACK")))
        {
            m_curGuiWindow = eActiveGuiWindow.mainMenu;
        }
    }
    private void TippsGUI(int id)
    {
        int space = 8;
        GUILayout.Space(space);

        GUILayout.Label(LNG.Get("MENU_HINT_HEAD"));

        GUILayout.Space(space * 2);

        GUILayout.Label(LNG.Get("MENU_HINT1"));
        GUILayout.Space(space);
        GUILayout.Label(LNG.Get("MENU_HINT2"));
        GUILayout.Space(space);
        GUILayout.Label(LNG.Get("MENU_HINT3"));
        GUILayout.Space(space);
        GUILayout.Label(LNG.Get("MENU_HINT5"));
        GUILayout.Space(space);
        GUILayout.Label(LNG.Get("MENU_HINT6"));

        GUILayout.Space(space * 2);

        if (GUILayout.Button(LNG.Get("MENU_BT_BACK")))
        {
            m_curGuiWindow = eActiveGuiWindow.options;
        }
    }
    /// <summary>
    /// Selects the train to drive. The current choice is wrapped in brackets, so with ICE selected
    /// the first button reads "[ " + label + " ]". The change shows on the next OnGUI pass.
    /// </summary>
    private void TrainselectGUI(int id)
    {
        string selectionStart = "[ ";
        string selectionEnd = " ]";

        string selectICE = (Global.trainType == Global.eTrainType.ICE) ? selectionStart + LNG.Get("MENU_BT_TRAIN_ICE") + selectionEnd : LNG.Get("MENU_BT_TRAIN_ICE");
        string selectIC = (Global.trainType == Global.eTrainType.IC) ? selectionStart + LNG.Get("MENU_BT_TRAIN_IC") + selectionEnd : LNG.Get("MENU_BT_TRAIN_IC");
        string selectRE = (Global.trainType == Global.eTrainType.RE) ? selectionStart + LNG.Get("MENU_BT_TRAIN_RE") + selectionEnd : LNG.Get("MENU_BT_TRAIN_RE");
        string selectRB = (Global.trainType == Global.eTrainType.RB) ? selectionStart + LNG.Get("MENU_BT_TRAIN_RB") + selectionEnd : LNG.Get("MENU_BT_TRAIN_RB");

        if (GUILayout.Button(selectICE))
        {
            Global.trainType = Global.eTrainType.ICE;
        }

        if (GUILayout.Button(selectIC))
         {
            Global.trainType = Global.eTrainType.IC;
        }

        if (GUILayout.Button(selectRE))
        {
            Global.trainType = Global.eTrainType.RE;
        }

        if (GUILayout.Button(selectRB))
        {
            Global.trainType = Global.eTrainType.RB;
        }

        GUILayout.Space(8);

        if (GUILayout.Button(LNG.Get("MENU_BT_BACK")))
        {
            m_curGuiWindow = eActiveGuiWindow.options;
        }
    }

    /// <summary>
    /// Per-train energy reference used for scoring and shown under the highscore table. Example: IC
    /// returns 400, so a run using 350 saves 50.
    /// </summary>
    private float GetMaxEnergyWaste(Global.eTrainType traintype)
    {
        if (traintype == Global.eTrainType.ICE)
            return 250;
        if (traintype == Global.eTrainType.IC)
            return 400;
        if (traintype == Global.eTrainType.RE)
            return 190;
        if (traintype == Global.eTrainType.RB)
            return 100;
        // Any train type not listed falls back to the ICE value of 250.
        return 250;
    }
    private void TrackGUI(int id)
    {
        if (GUILayout.Button(LNG.Get("MENU_BT_BACK")))
        {
            m_curGuiWindow = eActiveGuiWindow.options;
        }
    }
    private void LongDescriptionGUI(int id)
    {
        GUILayout.Space(16);

        GUILayout.Label(LNG.Get("MENU_LONG_DESCRIPTION"));

        GUILayout.Space(12);

        if (GUILayout.Button(LNG.Get("MENU_BT_BACK")))
        {
            m_curGuiWindow = eActiveGuiWindow.options;
        }
    }
    private void CompareGUI(int id)
    {
        GUILayout.Label(m_energyCompageTex, GUILayout.MaxWidth(512.0f));

        if (GUILayout.Button(LNG.Get("MENU_BT_BACK")))
        {
            m_curGuiWindow = eActiveGuiWindow.options;
        }
    }
    /// <summary>
    /// Rain setting. UpdateWeather runs on every GUI pass while this window is open, so the sky and
    /// fog follow the slider live.
    /// </summary>
    private void WeatherGUI(int id)
    {
        const float space = 16.0f;
        GUILayout.Space(space);

        GUILayout.BeginHorizontal();
        GUILayout.Label(LNG.Get("MENU_BT_RAIN"), GUILayout.Width(100.0f));
        m_weather = GUILayout.HorizontalSlider(m_weather, 0.0f, 1.0f, GUILayout.Width(150.0f));
        UpdateWeather();
        GUILayout.EndHorizontal();

        GUILayout.Space(space * 2.0f);

        if (GUILayout.Button(LNG.Get("MENU_BT_BACK")))
        {
            m_curGuiWindow = eActiveGuiWindow.options;
        }
    }

    /// <summary>
    /// Highscore table with its own train selector. Each selector click clears the table to blanks
    /// and starts a new fetch for that train.
    /// </summary>
    private void HighscoreGUI(int id)
    {
        string selectionStart = "[ ";
        string selectionEnd = " ]";

        string selectICE = (m_highscoreTrainType == Global.eTrainType.ICE) ? selectionStart + LNG.Get("MENU_BT_TRAIN_ICE") + selectionEnd : LNG.Get("MENU_BT_TRAIN_ICE");
        string selectIC = (m_highscoreTrainType == Global.eTrainType.IC) ? selectionStart + LNG.Get("MENU_BT_TRAIN_IC") + selectionEnd : LNG.Get("MENU_BT_TRAIN_IC");
        string selectRE = (m_highscoreTrainType == Global.eTrainType.RE) ? selectionStart + LNG.Get("MENU_BT_TRAIN_RE") + selectionEnd : LNG.Get("MENU_BT_TRAIN_RE");
        string selectRB = (m_highscoreTrainType == Global.eTrainType.RB) ? selectionStart + LNG.Get("MENU_BT_TRAIN_RB") + selectionEnd : LNG.Get("MENU_BT_TRAIN_RB");

        float space = 10.0f;
        float trainbuttonwidth = 72.0f;

        GUILayout.Space(space);

        // trainselection
        GUILayout.BeginHorizontal();
        if (GUILayout.Button(selectICE, GUILayout.Width(trainbuttonwidth)))
        {
            m_highscoreTrainType = Global.eTrainType.ICE;
            m_highscoreText = m_emptyHighscoreText;
            StartCoroutine(UpdateHighscores());
        }
        if (GUILayout.Button(selectIC, GUILayout.Width(trainbuttonwidth)))
        {
            m_highscoreTrainType = Global.eTrainType.IC;
            m_highscoreText = m_emptyHighscoreText;
            StartCoroutine(UpdateHighscores());
        }
        if (GUILayout.Button(selectRE, GUILayout.Width(trainbuttonwidth)))
        {
            m_highscoreTrainType = Global.eTrainType.RE;
            m_highscoreText = m_emptyHighscoreText;
            StartCoroutine(UpdateHighscores());
        }
        if (GUILayout.Button(selectRB, GUILayout.Width(trainbuttonwidth)))
        {
            m_highscoreTrainType = Global.eTrainType.RB;
            m_highscoreText = m_emptyHighscoreText;
            StartCoroutine(UpdateHighscores());
        }
        GUILayout.EndHorizontal(); // trainselection

        // Each entry takes three consecutive fields: name, saved kWh and saved CO2.
        string[] highscores = m_highscoreText.Split(';');

        GUILayout.Space(space);

        GUILayout.BeginHorizontal();
        GUILayout.Space(20.0f);
        GUILayout.Label(LNG.Get("MENU_BT_LOGIN"), GUILayout.Width(110.0f));
        GUILayout.Label(LNG.Get("MENU_HIGHSCORE_SAVEDKWH"), GUILayout.Width(80.0f));
        GUILayout.Label(LNG.Get("MENU_HIGHSCORE_SAVEDCO"), GUILayout.Width(80.0f));
        GUILayout.EndHorizontal();

        GUILayout.Space(space);

        // The i + 2 bound skips a trailing incomplete triple. For the 31-field blank text, i runs
        // 0, 3, ..., 27, giving ten rows numbered 1 to 10.
        for (int i = 0; i + 2 < highscores.Length; i += 3)
        {
            GUILayout.BeginHorizontal();
            GUILayout.Space(10.0f);
            GUILayout.Label((i/3 + 1).ToString() + ". ", GUILayout.Width(20.0f));
            GUILayout.Label(highscores[i+0], GUILayout.Width(110.0f));
            GUILayout.Label(highscores[i+1], GUILayout.Width(80.0f));
            GUILayout.Label(highscores[i+2], GUILayout.Width(60.0f));
            GUILayout.EndHorizontal();
        }

        GUILayout.Space(space*2.0f);

        GUILayout.BeginHorizontal();
        GUILayout.Space(20.0f);
        GUILayout.Label(LNG.Get("MENU_HIGHSCORE_MAXKWH"), GUILayout.Width(100.0f));
        // Shows the reference for the train being browsed, not for the one selected to drive.
        GUILayout.Label(GetMaxEnergyWaste(m_highscoreTrainType).ToString() + " kWh", GUILayout.Width(100.0f));
        GUILayout.EndHorizontal();

        GUILayout.Space(space);

        if (GUILayout.Button(LNG.Get("MENU_BT_BACK")))
        {
            m_curGuiWindow = eActiveGuiWindow.mainMenu;
        }
    }

    private void ManualGUI(int id)
    {
        if (GUILayout.Button(LNG.Get("MENU_BT_BACK")))
        {
            m_curGuiWindow = eActiveGuiWindow.mainMenu;
        }
    }
    /// <summary>
    /// Pause window. Resuming is done only with Escape, handled in Update; the button restarts
    /// instead.
    /// </summary>
    private void PauseGUI(int id)
    {
        GUILayout.Space(16);

        GUILayout.Label(LNG.Get("MENU_PAUSE_DESC"));

        GUILayout.Space(16);

        // restart button
        if (GUILayout.Button(LNG.Get("MENU_BT_RESTART")))
        {
            // Reloads the scene at build index 0 instead of resetting fields, so this component
            // starts again from Start.
            UnityEngine.SceneManagement.SceneManager.LoadScene(0);
        }
    }
    /// <summary>
    /// Shows the message prepared in Update for how the run ended.
    /// </summary>
    private void ScoreGUI(int id)
    {
        GUILayout.Space(16);

        GUILayout.Label(m_scoreText);

        GUILayout.Space(16);
        

        // restart/play again button
        if (GUILayout.Button(LNG.Get("MENU_BT_PLAYAGAIN")))
        {
            // Playing again reloads the first scene, just as the pause restart does.
            UnityEngine.SceneManagement.SceneManager.LoadScene(0);
        }
    }
}
