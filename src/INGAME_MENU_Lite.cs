/*
 * Draws an in-game pause menu with Unity's immediate-mode GUI and keeps pause state in step with
 * the other player over the network. OnGUI shows a pause button once cutscenes.poryadok passes 3,
 * then opens a window whose buttons depend on Viborpers_Lite.rejim ("mult", "surv" or any other
 * mode). In multiplayer, pausing and resuming send the PAUSE RPC to the other side, which shows a
 * waiting message through LOG. Quitting calls Quit repeatedly until the DisplayEF fade passes 0.5
 * and then loads the main menu scene. Most changes to menu_active are also copied into
 * INGAME_MENU.menu_active.
 */
using UnityEngine;

public class INGAME_MENU_Lite : MonoBehaviour
{
		private Rect rect;
		public GUISkin skin;
		public GUIStyle style;
		public GUIStyle button;
		public static bool  menu_active;
		private Rect menuWindow;
		private Rect resume;
		private Rect mainmenu;
		private Rect exit;


		private bool  menu=true;
		private Rect log;
		public GUIStyle MultLOG;
		private string LOGMessage;
		private bool quit;
		private Rect quitRect;
		private bool PauseStatus;
		private bool myPause;
		private bool myPause2;

		void Start ()
		{
				// Square pause button with side width/20, centred horizontally. On a 1920x1080
				// screen the side is 96, x is 960-48=912 and y is 1080/7=154 (integer division).
				rect = new Rect (Screen.width / 2 - Screen.width / 20 / 2, Screen.height / 7, Screen.width / 20, Screen.width / 20);
		
				menuWindow = new Rect (Screen.width / 2 - Screen.width / 4f / 2f, Screen.height / 5f, Screen.width / 4f, Screen.height / 2f);
		
		
				// Inside the window this works out to x = width/4 - 3width/16 = width/16. At a
				// width of 1920 that gives x=120 and a button width of about 274.
				resume = new Rect (Screen.width / 4f - (Screen.width / 4f + Screen.width / 8f) / 2f, Screen.height / 10f, Screen.width / 7f, Screen.height / 10f);
		
		
		
				// Same column as resume, one button height (height/10) further down.
				exit = new Rect (Screen.width / 4f - (Screen.width / 4f + Screen.width / 8f) / 2f, Screen.height / 10f + Screen.height / 10f, Screen.width / 7f, Screen.height / 10f);
				button.fontSize = Screen.width / 35;
				skin.button.fontSize = Screen.width / 60;
				skin.label.fontSize = Screen.width / 58;
		
				// Log window fills the top-right third of the screen.
				log = new Rect (Screen.width - Screen.width / 3, 0, Screen.width / 3, Screen.height / 3);


				// Centres the quit button inside the log window, which is width/3 wide: x =
				// width/6 - width/20.
				quitRect = new Rect (Screen.width / 3 / 2 - Screen.width / 10f / 2f, Screen.height / 4, Screen.width / 10f, Screen.height / 14f);
		}


		[RPC]
		void PAUSE (bool paus)
		{
				PauseStatus = paus;
				// When the other player pauses, the menu is forced open here too, and quit=false
				// hides LOG's quit button.
				if (paus) {
						LOGMessage = language.WaitOtherPlayer;
						menu_active = true;
						INGAME_MENU.menu_active = menu_active;
						quit = false;
				} else if (!myPause && !myPause2) {
						Time.fixedDeltaTime = 0.025f;
						menu_active = false;
						INGAME_MENU.menu_active = menu_active;
						menu = true;
						Time.timeScale = 1;

				}
		}

		void OnGUI ()
		{
				// This runs every frame, so menu_active is held true for as long as the remote
				// pause lasts.
				if (PauseStatus && Viborpers_Lite.rejim == "mult" && DisplayEF.Loading) {
						log = GUI.Window (1, log, LOG, string.Empty, MultLOG);
						menu_active = true;
						INGAME_MENU.menu_active = menu_active;
				}

				if (cutscenes.poryadok > 3) { //II если уже можно ставить на паузу
		
						GUI.skin = skin;
						// A true value for menu means the menu is closed. The pause button is only
						// drawn while the fade is below 0.3.
						if (menu && DisplayEF.Zatemnenie () < 0.3f) {
								//IV если надо открыть меню
								bool pressed = GUI.Button (rect, string.Empty, style);
			
								// A menu_active value set elsewhere, for example by the PAUSE RPC,
								// opens the menu the same way a click does.
								if (pressed || menu_active == true) {
				
										menu = false;
										if (DisplayEF.Zatemnenie () < 0.35f) {
												if (DisplayEF.Loading) {
														// While loading, time is slowed to 0.001 rather than
														// stopped completely.
														Time.timeScale = 0.001f;
														Time.fixedDeltaTime = 0.025f;
												} else {
														Time.fixedDeltaTime = 0.025f;
												}
										}

					
										menu_active = true;
										INGAME_MENU.menu_active = menu_active;
								}
				//\\если надо открыть меню
			
								if (pressed && Viborpers_Lite.rejim == "mult") {

										// Buffered RPCs are also delivered to players who connect
										// later. myPause enables the resume button in gamMult and
										// blocks remote unpausing in PAUSE.
										networkView.RPC ("PAUSE", RPCMode.OthersBuffered, true);

										myPause = true;
								}
						}

						if (Viborpers_Lite.rejim == "mult") {
								if (menu_active == true) {
										menuWindow = GUI.Window (0, menuWindow, gamMult, language.gamemenu);
								}
						} else if (Viborpers_Lite.rejim != "surv") { //IV

								if (menu_active == true) {
										menuWindow = GUI.Window (0, menuWindow, gam, language.gamemenu);
								}
						} else {
								if (menu_active == true) {
										// In survival mode the window title shows the score in
										// place of the menu name.
										menuWindow = GUI.Window (0, menuWindow, gam, language.score + Survive.SurvCount);
								}				
						}
						//\\если надо открыть меню
				}
				//\\если уже можно ставить на паузу
		
		
				if (cutscenes.poryadok < 0) {
						// A negative poryadok shows the waiting message with a quit button.
						GUI.skin = skin;
						LOGMessage = language.WaitOtherPlayer;
						quit = true;
						log = GUI.Window (1, log, LOG, string.Empty, MultLOG);
				}
		
		
				if (Input.GetKeyDown (KeyCode.F4) && GameObject.Find ("player2") != null) {
						cutscenes.poryadok = 15;
						GameObject.Find ("player2").GetComponent<Animator> ().SetFloat ("hp", 0);
				}
		
		}
		
		
		void LOG (int windowID)
		{
				GUI.skin = skin;
				GUI.Label (new Rect (Screen.width / 20, Screen.height / 20, Screen.width / 5, Screen.height / 3), LOGMessage);
		
				if (quit && GUI.Button (quitRect, language.quit)) {
						// Repeats every 0.03 s, and Quit performs the scene change once the fade
						// is far enough along.
						InvokeRepeating ("Quit", 0, 0.03f);
				}
		
		
		}
		
		
		void Quit ()
		{
				Time.fixedDeltaTime = 0.025f;
				DisplayEF.Zatemnenie (0.7f, true, false);
				// Time resumes once the fade passes 0.35. Past 0.5 the shared flags are reset and
				// the main menu scene is loaded.
				if (DisplayEF.Zatemnenie () > 0.35) {
						Time.timeScale = 1;
				}
				if (DisplayEF.Zatemnenie () > 0.5) {
						menu_active = false;
						Timer.Restart();
						gamemanage_Lite.Lock = false;
						Time.timeScale = 1f;
						Application.LoadLevel ("mainmenu2_Lite");
						Time.fixedDeltaTime = 0.025f;
				}
		
		
		}
		
		[RPC]
		void quitToMain ()
		{
				// With timeScale 1 the repeat interval is 1/15 ≈ 0.067 s. At the paused scale of
				// 0.001 it becomes about 0.000067 s.
				InvokeRepeating ("Quit", 0, Time.timeScale / 15);
				menu_active = false;
				INGAME_MENU.menu_active = menu_active;
		}
		
		
		void gamMult (int windowID)
		{
				// A poryadok below 10000 means the match is still running. Only the player who
				// started the pause gets a resume button.
				if (cutscenes.poryadok < 10000) {
						if (myPause == true && GUI.Button (resume, language.resume, button)) {
								menu_active = false;
								INGAME_MENU.menu_active = menu_active;
								menu = true;
								Time.timeScale = 1;
								PauseStatus = false;

								networkView.RPC ("PAUSE", RPCMode.OthersBuffered, false);
								myPause = false;
						}
				} else {
						// Without a win==1 result, either player can trigger a rematch on all
						// peers. Otherwise a waiting message is shown.
						if (gamemanage_Lite.win != 1) {
								if (GUI.Button (resume, language.rematch, button)) {
										networkView.RPC ("Rematch", RPCMode.AllBuffered);
					
					
								}
						} else {
								LOGMessage = language.WaitOtherPlayerSolution;
								log = GUI.Window (1, log, LOG, string.Empty, MultLOG);
						}
				}
		
				if (GUI.Button (exit, language.quit, button)) {
						InvokeRepeating ("Quit", 0, Time.timeScale / 15);
						networkView.RPC ("quitToMain", RPCMode.OthersBuffered);
			
				}
		
		
		}
		
		
		/// <summary>
		/// Resets the shared match state and reloads the current scene on every peer that receives
		/// it.
		/// </summary>
		[RPC]
		void Rematch ()
		{
		
				menu_active = false;
				INGAME_MENU.menu_active = menu_active;
				cutscenes.poryadok = 0;
				playersclam.clamp = true;
				gamemanage_Lite.Lock = false;
				Timer.time = 180;
				Timer.start = false;
				CCamera.Reset = false;
				menu = true;
				Time.timeScale = 1;	
				Application.LoadLevel (Application.loadedLevel);
		}
		
		void gam (int windowID)
		{
		
				if (cutscenes.poryadok < 10000) {
						if (GUI.Button (resume, language.resume, button)) {
								menu_active = false;
								INGAME_MENU.menu_active = menu_active;
								menu = true;
								Time.timeScale = 1;
			
						}
				} else {
						// An arcade win replaces rematch with "next". That branch advances
						// ArcadeManager.poryadok and sets GooFromMenu instead of reloading the
						// scene here.
						if (!(Viborpers_Lite.rejim == "arcad" && gamemanage_Lite.win == 1)) {
								if (GUI.Button (resume, language.rematch, button)) {
										menu_active = false;
										INGAME_MENU.menu_active = menu_active;
										cutscenes.poryadok = 0;
										playersclam.clamp = true;
										gamemanage_Lite.Lock = false;
										Timer.time = 180;
										Timer.start = false;
										CCamera.Reset = false;
										menu = true;
										Time.timeScale = 1;	
										Application.LoadLevel (Application.loadedLevel);
					
					
								}
						} else {
								if (Viborpers_Lite.rejim == "arcad" && gamemanage_Lite.win == 1) {
										if (GUI.Button (resume, language.next, button)) {
												menu_active = false;
												INGAME_MENU.menu_active = menu_active;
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
		
	
				if (GUI.Button (exit, language.quit, button)) {
						InvokeRepeating ("Quit", 0, Time.timeScale / 15);
						// Quitting after an arcade win still counts the stage as passed.
						if (Viborpers_Lite.rejim == "arcad" && gamemanage_Lite.win == 1) {
								ArcadeManager.poryadok++;
						}
			
			
			
				}
		
		}


		void OnPlayerDisconnected (NetworkPlayer Nplayer)
		{  
				// Sets PauseStatus so OnGUI can show the connection-trouble message in the log
				// window.
				PauseStatus = true;
				LOGMessage = language.OnConnectionTrubble;
		}

		void OnDisconnectedFromServer (NetworkDisconnection Ndisconnection)
		{
				PauseStatus = true;
				LOGMessage = language.OnConnectionTrubble;
		}
		void OnApplicationPause (bool pauseStatus2)
		{  
				// Sends this application's pause state to the other side, and myPause2 stops
				// remote resumes while the application is paused.
				networkView.RPC ("PAUSE", RPCMode.OthersBuffered, pauseStatus2);
				myPause2 = pauseStatus2;
		}
		
}
