/*
 * Runs the in-game pause menu and a multiplayer wait/quit log window with IMGUI. It pauses through
 * timeScale and uses DisplayEF's overlay alpha both to gate the pause button and to drive the
 * fade-out on quit. In multiplayer, pause and resume are mirrored to the other player through the
 * PAUSE RPC, and quit and rematch also go out as RPCs. The window shown depends on
 * Viborpers.rejim. Once cutscenes.poryadok reaches 10000, resume becomes rematch, or next after a
 * won arcade match.
 */
using UnityEngine;

public class INGAME_MENU : MonoBehaviour
{

    Rect rect;
    public GUISkin skin;
    public GUIStyle style;
    public GUIStyle button;
    /// <summary>
    /// Static, so it is shared by every instance; OnGUI draws the menu window only while it is
    /// true.
    /// </summary>
    public static bool menu_active = false;
    Rect menuWindow;
    Rect resume;
    Rect mainmenu;
    Rect exit;

    Rect log;
    public GUIStyle MultLOG;
    string LOGMessage;
    void Start()
    {
        // Square pause button of side Screen.width/20, centred horizontally at one seventh of the
        // screen height.
        rect = new Rect(Screen.width / 2 - Screen.width / 20 / 2, Screen.height / 7, Screen.width / 20, Screen.width / 20);
        menuWindow = new Rect(Screen.width / 2 - ((float)Screen.width / 4) / 2, (float)Screen.height / 5, (float)Screen.width / 4, (float)Screen.height / 2);
        // Positions are relative to the menu window; e.g. at width 1024, x = 256 − (256 + 128)/2 =
        // 64 and the width is about 146.
        resume = new Rect(((float)Screen.width / 4) - ((float)Screen.width / 4 + Screen.width / 8) / 2, (float)Screen.height / 10, (float)Screen.width / 7, (float)Screen.height / 10);
        exit = new Rect(((float)Screen.width / 4) - ((float)Screen.width / 4 + Screen.width / 8) / 2, (float)Screen.height / 10 + (float)Screen.height / 10, (float)Screen.width / 7, (float)Screen.height / 10);
        button.fontSize = Screen.width / 35;
        skin.button.fontSize = Screen.width / 60;
        skin.label.fontSize = Screen.width / 58;
        log = new Rect(Screen.width - Screen.width / 3, 0, Screen.width / 3, Screen.height / 3);
        quitRect = new Rect(Screen.width / 3 / 2 - ((float)Screen.width / 10) / 2, Screen.height / 4, (float)Screen.width / 10, (float)Screen.height / 14);
    }
    /// <summary>
    /// Received from the other player. true shows the wait message and opens the menu without a
    /// quit button. false resumes only if neither this player's button pause nor the application
    /// pause is active.
    /// </summary>
    [RPC]
    void PAUSE(bool paus)
    {

        PauseStatus = paus;

        if (paus == true)
        {
            LOGMessage = language.WaitOtherPlayer;
            menu_active = true;
            quit = false;
        }

        else if (myPause == false && myPause2 == false)
        {
            Time.fixedDeltaTime = 0.025f;
            menu_active = false;
            menu = true;
            Time.timeScale = 1;
        }
    }

    /// <summary>
    /// True while the pause button is offered; cleared when the menu opens and set again on resume.
    /// </summary>
    bool menu = true;

    void Update()
    {
    }
    /// <summary>
    /// Whether the log window shows a quit button.
    /// </summary>
    bool quit;
    Rect quitRect;
    bool PauseStatus;
    /// <summary>
    /// Set when this player paused by the button in multiplayer; only then does gamMult offer
    /// resume.
    /// </summary>
    bool myPause;
    /// <summary>
    /// Application pause state, which keeps a remote PAUSE(false) from resuming play.
    /// </summary>
    bool myPause2;
    void OnGUI()
    {
        if (PauseStatus == true)
        {
            if (Viborpers.rejim == "mult")
            {
                if (DisplayEF.Loading == true)
                {
                    log = GUI.Window(1, log, LOG, "", MultLOG);
                    menu_active = true;
                }
            }
        }
        // Menu and pause button appear only after cutscene step 3.
        if (cutscenes.poryadok > 3)
        {
            GUI.skin = skin;
            if (menu == true)
            {
                // Pause button is drawn only while the overlay alpha is below 0.3.
                if (DisplayEF.Zatemnenie() < 0.3f)
                {

                    bool active = GUI.Button(rect, "", style);
                    // A menu_active set elsewhere, for example by the PAUSE RPC, opens the menu
                    // the same way a click does.
                    if (active || menu_active == true)
                    {
                        menu = false;
                        if (DisplayEF.Zatemnenie() < 0.35f)
                        {
                            if (DisplayEF.Loading == true)
                            {
                                // While DisplayEF.Loading is set, time is slowed to 0.001 rather
                                // than left running.
                                Time.timeScale = 0.001f;
                                Time.fixedDeltaTime = 0.025f;
                            }
                            else
                            {
                                Time.fixedDeltaTime = 0.025f;
                            }
                        }

                        menu_active = true;

                    }
                    // Only a local click is broadcast; OthersBuffered also delivers the pause to
                    // players who connect later.
                    if (active && Viborpers.rejim == "mult")
                    {
                        networkView.RPC("PAUSE", RPCMode.OthersBuffered, true);
                        myPause = true;
                    }
                }
            }




            if (Viborpers.rejim == "mult")
            {
                if (menu_active == true)
                {
                    menuWindow = GUI.Window(0, menuWindow, gamMult, language.gamemenu);
                }
            }
            else if (Viborpers.rejim != "surv")
            {
                if (menu_active == true)
                {
                    menuWindow = GUI.Window(0, menuWindow, gam, language.gamemenu);
                }
            }
            else
            {
                if (menu_active == true)
                {

                    // Survival mode titles the window with the current score.
                    menuWindow = GUI.Window(0, menuWindow, gam, language.score + Survive.SurvCount);
                }
            }
        
        }
        // A negative step shows the wait log together with a quit button.
        if (cutscenes.poryadok < 0)
        {
            
            GUI.skin = skin;
            	LOGMessage = language.WaitOtherPlayer;
                quit = true;
                log = GUI.Window(1, log, LOG, "", MultLOG);
        }

        // F4 sets step 15 and player2's hp to 0 from the keyboard, once player2 is out (the intro
        // keeps it hidden).
        if (Input.GetKeyDown(KeyCode.F4) && GameObject.Find("player2") != null)
        {
            cutscenes.poryadok = 15;
            GameObject.Find("player2").GetComponent<Animator>().SetFloat("hp", 0);
        }
    }
    void LOG(int windowID)
    {
        
        GUI.skin = skin;
        GUI.Label(new Rect(Screen.width / 20, Screen.height / 20, Screen.width / 5, Screen.height / 3), LOGMessage);
        if (quit == true)
        {
            if (GUI.Button(quitRect, language.quit))
            {
                InvokeRepeating("Quit", 0, 0.03f);
            }
        }
    }
    /// <summary>
    /// Each call darkens the overlay one step. After the read alpha passes 0.35, timeScale is
    /// restored to 1. After it passes 0.5, shared game state is reset and the main menu scene is
    /// loaded, the Lite one when Quality_Control.isLite is set.
    /// </summary>
    void Quit()
    {
        // t is the alpha before this call's darkening step.
        float t = DisplayEF.Zatemnenie();
        Time.fixedDeltaTime = 0.025f;
        DisplayEF.Zatemnenie(0.7f, true, false);
        if (t > 0.35)
        {
            Time.timeScale = 1;
        }
        if (t > 0.5)
        {
            menu_active = false;
            Timer.Restart();
            gamemanage_Lite.Lock = false;
            Time.timeScale = 1;
            if (!Quality_Control.isLite)
            {
                Application.LoadLevel("mainmenu2");
            }
            else
            {
                Application.LoadLevel("mainmenu2_Lite");
            }
            Time.fixedDeltaTime = 0.025f;
        }
        if (Application.loadedLevelName == "Tutorial")
        {
            TutorialManager.Alpha = t;
        }
    }
    [RPC]
    void quitToMain()
    {
        // The repeat interval scales with timeScale, e.g. 1/15 ≈ 0.067 s at normal speed.
        InvokeRepeating("Quit", 0, Time.timeScale / 15);
        menu_active = false;
    }
    /// <summary>
    /// Multiplayer menu window: resume only for the player who paused, rematch or a wait message
    /// after the match, and quit for both.
    /// </summary>
    void gamMult(int windowID)
    {
        if (cutscenes.poryadok < 10000)
        {
            if (myPause == true)
            {
                if (GUI.Button(resume, language.resume, button))
                {
                    menu_active = false;
                    menu = true;
                    Time.timeScale = 1;
                    PauseStatus = false;
                    // Tells the other side to resume as well.
                    networkView.RPC("PAUSE", RPCMode.OthersBuffered, false);
                    myPause = false;
                }
            }
        }
        else
        {
            if (gamemanage_Lite.win != 1)
            {
                if (GUI.Button(resume, language.rematch, button))
                {
                    // AllBuffered runs Rematch on both sides, including this one.
                    networkView.RPC("Rematch", RPCMode.AllBuffered);
                }
            }
            else
            {
                LOGMessage = language.WaitOtherPlayerSolution;
                log = GUI.Window(1, log, LOG, "", MultLOG);
            }
        }
        if (GUI.Button(exit, language.quit, button))
        {
            InvokeRepeating("Quit", 0, Time.timeScale / 15);
            networkView.RPC("quitToMain", RPCMode.OthersBuffered);
        }
    }

    /// <summary>
    /// Resets the cutscene step, sets the timer to 180 and clears related static flags, then
    /// reloads the current level.
    /// </summary>
    [RPC]
    void Rematch()
    {
        menu_active = false;
        cutscenes.poryadok = 0;
        playersclam.clamp = true;
        gamemanage_Lite.Lock = false;
        Timer.time = 180;
        Timer.start = false;
        CCamera.Reset = false;
        menu = true;
        Time.timeScale = 1;
        Application.LoadLevel(Application.loadedLevel);
    }
    void gam(int windowID)
    {
        if (cutscenes.poryadok < 10000)
        {
            if (GUI.Button(resume, language.resume, button))
            {
                menu_active = false;
                menu = true;
                Time.timeScale = 1;
            }
        }
        else
        {

            // Rematch is offered unless this is a won arcade match.
            if (Viborpers.rejim != "arcad" || gamemanage_Lite.win != 1)
            {
                if (GUI.Button(resume, language.rematch, button))
                {
                    menu_active = false;
                    cutscenes.poryadok = 0;
                    playersclam.clamp = true;
                    gamemanage_Lite.Lock = false;
                    Timer.time = 180;
                    Timer.start = false;
                    CCamera.Reset = false;
                    menu = true;
                    Time.timeScale = 1;
                    Application.LoadLevel(Application.loadedLevel);
                }
            }
            else
            {
                // Next advances ArcadeManager.poryadok and sets GooFromMenu without loading a
                // level here.
                if (Viborpers.rejim == "arcad" && gamemanage_Lite.win == 1)
                {
                    if (GUI.Button(resume, language.next, button))
                    {
                        menu_active = false;
                        cutscenes.poryadok = 0;
                        playersclam.clamp = true;
                        gamemanage_Lite.Lock = false;
                        Timer.time = 180;
                        Timer.start = false;
                        CCamera.Reset = false;
                        menu = true;
                        Time.timeScale = 1;
                        ArcadeManager.poryadok++;
                        ArcadeManager.GooFromMenu = true;
                    }
                }
            }
        }
        // Quitting after an arcade win still advances to the next arcade step.
        if (GUI.Button(exit, language.quit, button))
        {
            InvokeRepeating("Quit", 0, Time.timeScale / 15);
            if (Viborpers.rejim == "arcad")
            {
                if (gamemanage_Lite.win == 1)
                {
                    ArcadeManager.poryadok++;
                }
            }
        }

    }

    /// <summary>
    /// The log window with this message appears in multiplayer while DisplayEF.Loading is set.
    /// </summary>
    void OnPlayerDisconnected(NetworkPlayer Nplayer)
    {
        PauseStatus = true;
        LOGMessage = language.OnConnectionTrubble;
    }


    void OnDisconnectedFromServer(NetworkDisconnection Ndisconnection)
    {
        PauseStatus = true;
        LOGMessage = language.OnConnectionTrubble;
    }
    /// <summary>
    /// Mirrors application pause and resume to the other player.
    /// </summary>
    void OnApplicationPause(bool pauseStatus2)
    {
        networkView.RPC("PAUSE", RPCMode.OthersBuffered, pauseStatus2);
        myPause2 = pauseStatus2;
    }
}
