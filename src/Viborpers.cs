/*
 * Drives the menu flow for picking the player's fighter, a CPU opponent, a map and a difficulty,
 * through IMGUI windows that the static flags w1, w2 and w3 switch on, with rejim deciding where
 * Next and Start lead. The choices go into the statics p1 and p2 and the portrait indices p1vs and
 * p2vs, which create_VS and other scripts read. NARefresh swaps locked fighters and maps to the NA
 * texture from saved progress once a second, and ChooseFi and Update turn those locks into contin,
 * which gates the Next and Start buttons. Starting a match runs Load repeatedly to fade the
 * screen, show the versus pictures and load the scene. In multiplayer the host first waits for
 * multwin.ready, then the Levload, forserver and forclient RPCs exchange the scene and both
 * fighters.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

public class Viborpers : MonoBehaviour {
 
/// <summary>
/// Set by the slojnost window: 1 easy, 2 normal, 3 hard; starts at 2.
/// </summary>
public static int Difficult=2;
 
 public  GUISkin skin;
 public GUISkin skin1;
 public  GUISkin skin13;
 public  GUISkin skin2;
 public  GUISkin skin3;
 public  GUISkin skin4;
 public  GUISkin skin5;
 public  GUIStyle skin6;
 /// <summary>
 /// Fighter grid pictures, indexed by the grid slot boycint; NARefresh puts NA into locked slots,
 /// and slots 5 and 9 are random picks in ChooseFi.
 /// </summary>
 public Texture2D[] boyci = new Texture2D[0];
 private Texture2D[] BoyciReal;
 /// <summary>
 /// Which window OnGUI shows: w1 the player's fighter, w2 the map, w3 the CPU opponent.
 /// </summary>
 public static bool w1;
 public static bool w2;
 public static bool w3;
 private int boycint;
	public static GameObject arcade;
 public static GameObject avtori;
 public static GameObject mult;
 public static GameObject nastr;
 public static GameObject odin;
 public static GameObject vihod;
 public bool contin;  
 /// <summary>
 /// Game mode; the code tests "mult", "odin", "arcad" and "surv", and ResetDefaults empties it.
 /// </summary>
 public static string rejim = string.Empty;
 /// <summary>
 /// scrl is the scroll width of one map card, scrl2 the target offset that Update eases toward
 /// while scrlbool is set.
 /// </summary>
 private float scrl;
 private float scrl2;
 private bool scrlbool;
 /// <summary>
 /// Versus portraits indexed by a fighter's CheckVS value; create_VS also uses index 10 for the
 /// central picture, so at least 11 entries are needed.
 /// </summary>
 public GameObject[] vs_boyci = new GameObject[0];
 
 public Vector2 scrollPosition = Vector2.zero;
 /// <summary>
 /// Map cards in the order of the kartinom table in Update; Location draws indices 0 to 8.
 /// </summary>
 public List<Texture> karti = new List<Texture>();
 private List<Texture> kartiReal = new List<Texture>();
 
 public GUIStyle box;
 public GUIStyle button;
 public GUIStyle button2;
 public GUIStyle info;
 private string inf;
 private string locatname;
 /// <summary>
 /// Map card in view; moves by one per arrow click in Location, in step with scrl2.
 /// </summary>
 private int kartinom;
 private string locationn;
 public static bool multgo;
 /// <summary>
 /// Portrait indices of player and opponent, set from CheckVS on Next or Start, or from the RPCs.
 /// </summary>
 private int p1vs;
 private int p2vs;
	public static int p1vsStat;
	public static int p1p1;
 public bool slojwin;
 public string spis;
 private bool stopSpis;
 public static string p1;
 public static string p2;
 private string multlevel;
 private string[] names;
 public GameObject VSClick;
 private int inst;
 /// <summary>
 /// The client's portrait index as received by forserver on the host; Load copies it into p2vs.
 /// </summary>
 private int Inject;
	public GameObject [] massiv =new GameObject[6] {arcade,avtori,mult,nastr,odin,vihod};
 private int BC;
 private int CheckVS;
	public Texture2D NA;
 private static bool init;
 
 void Start () {
	 if (init == false) {
		 
		 init = true;
	}
 
 // Copies, not references, so writing NA into boyci or karti leaves the real pictures on the
 // "Real" side for NARefresh to put back.
 BoyciReal = (Texture2D[])boyci.Clone();
 kartiReal = new List<Texture>(karti);
 multgo = false;
 arcade = GameObject.Find("arcade");
	avtori = GameObject.Find("avtori");
 mult = GameObject.Find("multipleer");
 nastr = GameObject.Find("nastroyki");
 odin = GameObject.Find("odin");
 vihod = GameObject.Find("vihod");
		
		// Font sizes follow screen width with integer division, e.g. 1280 pixels wide gives a
		// window font of 58 and a button font of 17.
		skin.window.fontSize=Screen.width/22;
		skin.button.fontSize=Screen.width/72;
		skin.label.fontSize=Screen.width/28;
		
			skin13.window.fontSize=Screen.width/22;
		skin13.button.fontSize=Screen.width/72;
		skin13.label.fontSize=Screen.width/28;
		
		skin1.window.fontSize=Screen.width/22;
		skin1.button.fontSize=Screen.width/72;
		skin1.label.fontSize=Screen.width/28;
		
		
		skin2.label.fontSize=Screen.width/57;
		skin2.window.fontSize=Screen.width/38;
		
		skin3.button.fontSize=Screen.width/72;
		skin3.window.fontSize=Screen.width/46;
		skin3.label.fontSize=Screen.width/57;
		skin4.window.fontSize=Screen.width/57;
	 skin5.button.fontSize=Screen.width/144;
		skin5.label.fontSize=Screen.width/57;
		skin5.window.fontSize=Screen.width/48;
		skin6.padding.left=Screen.width/250;
		skin6.padding.right=Screen.width/250;
		skin6.padding.top=Screen.width/250;
		skin6.padding.bottom=Screen.width/250;
		
		info.fontSize=Screen.width/50;
		// Integer division before the float store, e.g. 1280 gives 426, so every scroll step is a
		// whole number of pixels.
		scrl=Screen.width/3;
		
		ResetDefaults();
		
	// Both run at once and then repeat, names every half second and locks every second, so a
	// language or progress change shows without reopening the menu.
	InvokeRepeating("Names",0f,0.5f);
	InvokeRepeating("NARefresh",0f,1f);
	 
	 // Every window starts closed; another script has to set a flag to open one.
	 w1=false;
	 w2=false;
	 w3=false;
	 p1vsStat=0;
 }
 
 /// <summary>
 /// Compares saved arcade progress with a threshold per item. Fighter slot 2 and map 1 need 2, slot
 /// 7 and map 2 need 3, slot 6 and map 3 need 4, map 4 needs 5, slot 8 and map 5 need 6, slot 1 and
 /// map 6 need 7, slot 4 and map 7 need 8. E.g. with "arcado" at 4, slots 2, 7, 6 and maps 1 to 3
 /// show their real pictures, while slots 1, 4, 8 and maps 4 to 7 show NA.
 /// </summary>
 void NARefresh () {
 
 inf = string.Empty;
 
	 if ((PlayerPrefs.HasKey("arcado") == false) || (PlayerPrefs.GetInt("arcado")<7)) {
		boyci[1] = NA;
		karti[6] = NA;
	 } else {
		boyci[1] = BoyciReal[1];
		karti[6] = kartiReal[6];
	 }
	 if ((PlayerPrefs.HasKey("arcado") == false) || (PlayerPrefs.GetInt("arcado")<2)) {
		boyci[2] = NA;
		karti[1] = NA;
	 } else {
		boyci[2] = BoyciReal[2];
		karti[1] = kartiReal[1];
	 }
	 if ((PlayerPrefs.HasKey("arcado") == false) || (PlayerPrefs.GetInt("arcado")<8)) {
		boyci[4] = NA;
		karti[7] = NA;
	 } else {
	  boyci[4] = BoyciReal[4];
	  karti[7]= kartiReal[7];
	 }
	 if ((PlayerPrefs.HasKey("arcado") == false) || (PlayerPrefs.GetInt("arcado")<4)) {
	  boyci[6] = NA;
	  karti[3] = NA;
	 } else {
		boyci[6] = BoyciReal[6];
	 	karti[3] = kartiReal[3];
	 }
	 if ((PlayerPrefs.HasKey("arcado") == false) || (PlayerPrefs.GetInt("arcado")<3)) {
		boyci[7] = NA;
		karti[2] = NA;
	 } else {
		boyci[7] = BoyciReal[7];
	  karti[2] = kartiReal[2];
	 }
	 	 if ((PlayerPrefs.HasKey("arcado") == false) || (PlayerPrefs.GetInt("arcado")<6)) {
		boyci[8] = NA;
		karti[5] = NA;
	 } else {
		boyci[8] = BoyciReal[8];
		karti[5] = kartiReal[5];
	 }
	 if ((PlayerPrefs.HasKey("arcado") == false) || (PlayerPrefs.GetInt("arcado")<5)) {
		karti[4] = NA;
	 } else {
		karti[4] = kartiReal[4];
	 }
	 // Map 8 opens with either a survival count of 8 or an FN value of 150; a missing key reads as
	 // 0, so it stays locked until one is saved.
	 if (PlayerPrefs.GetInt("SurvCount")<8 && PlayerPrefs.GetInt("FN")<150) {
	 karti[8] = NA;
	} else {
	 karti[8] = kartiReal[8];
	}
 }
 
 /// <summary>
 /// Turns the grid slot boycint into a fighter id. Along the way it sets contin (false when the
 /// fighter is locked), inf (the unlock hint) and CheckVS (the portrait index). Each window call
 /// runs it, so the values used when Next or Start is clicked come from that same call.
 /// </summary>
 string ChooseFi () {                                                                     //Выбор чела <3
 inf = string.Empty;
 string fi = string.Empty;
 contin = true;
	if (boycint == 5 || boycint == 9) {
		// The integer Random.Range excludes its upper bound, so BC spans every grid slot.
		BC = Random.Range(0,boyci.Length);

				if (BC == 0) {
		fi = "salt";
		contin = true;
		}
		if (BC == 1) {
		if ((PlayerPrefs.HasKey("arcado") == false) || (PlayerPrefs.GetInt("arcado")<7)) {
			contin = false;
		}
		fi = "ment";
		}
		if (BC == 2) {
			     if ((PlayerPrefs.HasKey("arcado") == false) || (PlayerPrefs.GetInt("arcado")<2)) {
					contin = false;
			}
		fi = "secur";
		}
		if (BC == 3) {
		contin = true;
		fi = "br";
		}
		if (BC == 4) {
			    if ((PlayerPrefs.HasKey("arcado") == false) || (PlayerPrefs.GetInt("arcado")<8)) {
					contin = false;
			}
		fi = "capo";
		}
		if (BC == 5) {
		contin = true;
		}
		if (BC == 6) {
		if ((PlayerPrefs.HasKey("arcado") == false) || (PlayerPrefs.GetInt("arcado")<4)) {
			contin = false;
			}
		fi = "muay";
		}
		if (BC == 7) {
			    if ((PlayerPrefs.HasKey("arcado") == false) || (PlayerPrefs.GetInt("arcado")<3)) {
					contin = false;
			}
		fi = "sold";
		}
		if (BC == 8) {
			    if ((PlayerPrefs.HasKey("arcado") == false) || (PlayerPrefs.GetInt("arcado")<6)) {
					contin = false;
			}
		fi = "teck";
		}
		if (BC == 9) {
		contin = true;
		}
		// Draws again whenever the pick is locked or is a random slot, so only an open fighter
		// comes back. CheckVS then holds the fighter actually drawn, not slot 5 or 9.
		if (contin == false || BC == 5 || BC == 9) {
		return ChooseFi();
		} else {
		CheckVS = BC;
		return fi;
		}
	}
	// Slots 0 and 3 have no lock; the other fixed slots use the same thresholds as NARefresh.
	if (boycint == 0) {
		fi = "salt";
		contin = true;
	}
	if (boycint == 1) {
    if ((PlayerPrefs.HasKey("arcado") == false) || (PlayerPrefs.GetInt("arcado")<7)) {
		contin = false;
		inf = language.openPersArcade;
	}
	fi = "ment";
	}
	if (boycint == 2) {
					if ((PlayerPrefs.HasKey("arcado") == false) || (PlayerPrefs.GetInt("arcado")<2)) {
		contin = false;
		inf = language.openPersArcade;
					}
	fi = "secur";
	}
	if (boycint == 3) {
	fi = "br";
	contin = true;
	}
	if (boycint == 4) {
					if ((PlayerPrefs.HasKey("arcado") == false) || (PlayerPrefs.GetInt("arcado")<8)) {
		contin = false;
		inf = language.openPersArcade;
					}
	fi = "capo";
	}
	if (boycint == 6) {
					if ((PlayerPrefs.HasKey("arcado") == false) || (PlayerPrefs.GetInt("arcado")<4)) {
		contin = false;
		inf = language.openPersArcade;
					}
	fi = "muay";
	}
	if (boycint == 7) {
					if ((PlayerPrefs.HasKey("arcado") == false) || (PlayerPrefs.GetInt("arcado")<3)) {
		contin = false;
		inf = language.openPersArcade;
					}
	fi = "sold";
	}
	if (boycint == 8) {
					if ((PlayerPrefs.HasKey("arcado") == false) || (PlayerPrefs.GetInt("arcado")<6)) {
		contin = false;		
		inf = language.openPersArcade;
					}
	fi = "teck";
	}
	// For a fixed slot the portrait index equals the grid slot.
	CheckVS = boycint;					
 return fi;
 }

 /// <summary>
 /// Static reset of match state held by other scripts, plus closing the legacy network and
 /// Bluetooth sessions; runs each time this menu starts.
 /// </summary>
 static public void ResetDefaults () {
         cutscenes.poryadok= 0;
	      multwin.ready = false;
	      playersclam.clamp = true;
	      rejim = string.Empty;
	      gamemanage_Lite.Lock = false;
	      Timer.time = 180;
	      Timer.start = false;
         Network.Disconnect();
	      BluetoothMultiplayerAndroid.Disconnect();
	      BluetoothMultiplayerAndroid.StopListen();
	      CCamera.Reset = false;
	      multgo = false;
 }
 
 
 void Names () {  
	// Order matches the grid slots, so names[boycint] labels the selected picture; slots 5 and 9
	// read as random.
	names=  new string []{language.martin,language.ralph,language.calaps,language.jeff,language.apollon,language.random,language.edmond,language.valter,language.leeway,language.random};
 }
 
 
 
 void Update () {
 // Mirrors the private p1vs into a static for other scripts.
 p1vsStat=p1vs;
 
	// Keeps the difficulty button showing the generic caption until slojnost stores a chosen
	// level.
	if (stopSpis == false) {
	 spis = language.diff;
	}
 // In the map window a card showing NA counts as locked and hides Start.
 if (w2 == true) {
  if (karti[kartinom] == NA)  {
  contin = false;
  } else {
  contin = true;
  }
 }

  // Delete marks the other side as ready and sets the opponent to "salt".
  if (Input.GetKeyDown(KeyCode.Delete)) {
  multwin.ready = true;
  p2 = "salt";
  }
  // Host side after Start in the map window: keeps multwin.pr3 set until the client is ready, then
  // sends Levload to everyone once.
  if (multgo == true) {
		if (multwin.ready == true) {
   multwin.pr3 = false;
   networkView.RPC("Levload", RPCMode.AllBuffered, locationn);
   multgo = false;
   } else {
   multwin.pr3 = true;
   }
  }

 
 
  // Eases the scroll view toward scrl2 at a rate of three times the frame time; the flag clears
  // only on the frame whose x equals scrl2 exactly.
  if (scrlbool == true) {
 if (scrollPosition.x == scrl2) {
 scrlbool = false;
 }
 scrollPosition.x = Mathf.Lerp(scrollPosition.x,scrl2,Time.deltaTime*3);

 } 
 
 //номера карт равно номеру локации только если игрок их выбирает
 if (kartinom == 0) {
 // Maps the card index to a scene name for LoadLevel and a label; the nine names are the ones
 // IsLocation accepts.
 locationn = "123";
 locatname = language.ruins;
 }
  if (kartinom == 1) {
 locationn = "roof";
 locatname = language.roof;
 }

 if (kartinom == 2) {
  locationn = "poedaa";
  locatname = language.foothills;
 }

 if (kartinom == 3) {
 locationn = "most";
 locatname = language.bridge;
 }
	
 if (kartinom == 4) {
 locationn = "nature";
 locatname = language.nature;
 }
 
  if (kartinom == 5) {
 locationn = "ring";
 locatname = language.tatami;
 }
 
	if (kartinom == 6) {
 locationn = "stal";
 locatname = language.stal;
 }
 	if (kartinom == 7) {
 locationn = "graves";
 locatname = language.graves;
 }
 
 	if (kartinom == 8) {
 locationn = "8stars";
 locatname = language.Estars;
 }
 

 }


 static public void  menuoff() {                                                   //выключение  технологиеских объектов
  
  // Only for a mode other than arcade, single, survival or empty, e.g. "mult"; mult itself is left
  // shown.
  if(rejim != "arcad" && rejim != string.Empty && rejim != "odin" && rejim != "surv") {
  arcade.SetActive(false);
  avtori.SetActive(false);
  nastr.SetActive(false);
  odin.SetActive(false);
  vihod.SetActive(false);
  }
 }
	void OnGUI () {
		
		
		GUI.skin = skin;
		
		if (w1 == true) {
		if (rejim != "arcad") {
		GUI.skin = skin;
	    // Arcade uses skin13 for the fighter window; every other mode uses skin.
	    GUI.Window(10, new Rect(Screen.width/25, Screen.width/15, Screen.width/1.5f, Screen.height/1.2f),Boecmult, language.choosefi);
		} else {
		GUI.skin = skin13;
	    GUI.Window(10, new Rect(Screen.width/25, Screen.width/15, Screen.width/1.5f, Screen.height/1.2f), Boecmult, language.choosefi);
		}
		}
		if (w2 == true) {
		GUI.Window(11, new Rect(Screen.width/25, Screen.width/15, Screen.width/1.5f, Screen.height/1.2f),Location, language.choosemap);
		}
		// Shares window ID 11 with the map window and shows only while the fighter window is
		// closed, outside arcade.
		if (w3 == true && !( rejim.Equals("arcad") )&& w1 == false) {
		GUI.skin = skin1;
		GUI.Window(11, new Rect(Screen.width/25, Screen.width/15, Screen.width/1.5f, Screen.height/1.2f),BoecCPU, language.chooseficpu);
		}

		// Clearing slojwin whenever the CPU window closes keeps the difficulty popup from
		// reappearing when it reopens.
		if (slojwin == true &&  w3 == true) {
		GUI.skin = skin;
		GUI.Window(0, new Rect(Screen.width/3.4f, Screen.height/1.4f, Screen.width/5, Screen.height/4.5f),slojnost,string.Empty);
		}
		if (w3 == false) {
		slojwin = false;
		}
	}
	
	
	void Boecmult (int windowID) {                                                             //ВЫБОР БОЙЦА
		
		GUILayout.BeginVertical();
		GUILayout.Space(Screen.width/20);
		GUILayout.BeginHorizontal();
		GUILayout.Space(Screen.width/10);
		// Five columns; the chosen slot feeds ChooseFi right after.
		boycint = GUILayout.SelectionGrid(boycint,boyci,5,skin6,GUILayout.MaxWidth(Screen.width/2.1f),GUILayout.MinWidth(Screen.width/2.1f),GUILayout.MaxHeight(Screen.width/5.1f),GUILayout.MinHeight(Screen.width/5.1f));
				 // A client's choice goes into p2 and the host's or offline player's into p1, so
				 // each side keeps its own fighter apart.
				 if (Network.isClient == false) {
				 p1 = ChooseFi ();
				 } else if (Network.isClient) {
				 p2 = ChooseFi();
				 }
		
		if (inf != string.Empty) {
		GUI.Label(new Rect(Screen.width/5.5f, Screen.height/2, Screen.width/3, Screen.height/4.3f), inf,info);
		}
		
		GUILayout.EndHorizontal();
		GUILayout.EndVertical();
		if (GUI.Button(new Rect(Screen.width/13, Screen.height/1.5f, Screen.width/7, Screen.height/15), language.cancel)) {
				if (Network.isClient == false) {
				w1 = false;
				multwin.pr1 = true;
				// Brings back the menu objects that menuoff hid, under the same mode test.
				if(rejim != "arcad" && rejim != string.Empty && rejim != "odin" && rejim != "surv") {
				avtori.SetActive(true);
				mult.SetActive(true);
				nastr.SetActive(true);
				vihod.SetActive(true);
				}
				} else if (Network.isClient) {
				w1 = false;
				multwin.pr1 = true; 
				}
		}
		// Outside arcade and survival, Next leads to the map window on a host, to multwin.pr3 on a
		// client, or to the CPU window in single mode.
		if (contin == true) {
			if (rejim != "arcad" && rejim != "surv") {
        if (GUI.Button(new Rect(Screen.width/2.1f, Screen.height/1.5f, Screen.width/7, Screen.height/15), language.next)) {
        w1 = false;
					if (rejim.Equals("mult") && Network.isServer == true) {
							w2 = true;
        } else if (rejim.Equals("mult") && Network.isClient == true) {
							multwin.pr3 = true;
						}
						if (rejim.Equals("odin")) {
						w3 = true;
						}
        contin = false;
								p1vs = CheckVS;
        }
			}
		}
			    GUI.Label(new Rect(Screen.width/5.5f, Screen.height/1.5f, Screen.width/3, Screen.height/15), names[boycint]);
						// Static copy of the grid slot for other scripts.
						p1p1 = boycint;
		// A saved "arcad" value of 0 shows Start, any other value Resume; both hand control to
		// ArcadeManager the same way.
		if (PlayerPrefs.GetInt("arcad")==0) {
		if (contin == true && rejim.Equals("arcad") == true) {
        if (GUI.Button(new Rect(Screen.width/2.1f, Screen.height/1.5f, Screen.width/7, Screen.height/15), language.start)) {
				p1vs = CheckVS;
        contin = false;
        ArcadeManager.Block = false;
        ArcadeManager.GooFromMenu = true;
        w1 = false;
				}
		}
		} else {
       		if (contin == true && rejim.Equals("arcad") == true) {
        if (GUI.Button(new Rect(Screen.width/2.1f, Screen.height/1.5f, Screen.width/7, Screen.height/15), language.resume)) {
				p1vs = CheckVS;
        contin = false;
        ArcadeManager.Block = false;
        ArcadeManager.GooFromMenu = true;
        w1 = false;
				}
		}
		}
		// Survival start hands control to Survive with the same pattern as arcade.
		if (contin == true && rejim.Equals("surv") == true) {
        if (GUI.Button(new Rect(Screen.width/2.1f, Screen.height/1.5f, Screen.width/7, Screen.height/15), language.start)) {
				p1vs = CheckVS;
        contin = false;
        Survive.Block = false;
        Survive.GooFromMenu = true;
        w1 = false;
				}
		}
	}
	
	
	/// <summary>
	/// Map window: back returns to the previous window of the mode, and arrows scroll one card at a
	/// time.
	/// </summary>
	void Location (int windowID) { 
	 if (GUI.Button(new Rect(Screen.width/13, Screen.height/1.35f, Screen.width/7, Screen.height/15), language.back)) {
             if (rejim.Equals("mult"))  {
             w2 = false;
             w1 = true;
             }
             if (rejim.Equals("odin"))  {
             w2 = false;
             w3 = true;
             }
             } 
	 // Offline, Start begins the fade loop and creates the versus pictures at once. In multiplayer
	 // it only sets multgo, and Update sends Levload when the client is ready.
	 if (contin == true) {
         if (GUI.Button(new Rect(Screen.width/2.1f, Screen.height/1.35f, Screen.width/7, Screen.height/15), language.start)) {
                w1 = false;
                   if (rejim.Equals("mult") == false) {
                   contin = false;
                   w2 = false;
                   InvokeRepeating("Load",0F,0.03F);
                   create_VS();
                   } else {
                   multgo = true;
                   w2 = false;
                  }
             }
     }
	      // Left arrow works only when a full card lies to the left.
	      if (GUI.Button(new Rect(Screen.width/12, Screen.height/9, Screen.width/10, Screen.height/2.2f), string.Empty, button)) {
              if (scrl2 >= scrl) {
              kartinom--;
              scrlbool = true;
              scrl2 -=scrl;
              }
             }
         if (GUI.Button(new Rect(Screen.width/1.9f, Screen.height/9, Screen.width/10, Screen.height/2.2f), string.Empty, button2)) {
              // Right arrow stops at the last card, e.g. with 9 cards and scrl 426 it works while
              // scrl2 is at most 2982, so scrl2 tops out at 3408 on card 8.
              if (scrl2 <= scrl*(karti.Count-2)) {
              kartinom++;
              scrlbool = true;
              scrl2 +=scrl;
              }
             }
		inf = string.Empty;
	 // Locked map hint; map 8 gets its own text because it opens through survival.
	 if (contin == false) {
	 inf = language.openLocatArcade; 
   if (kartinom == 8) {
   	inf = language.openLocat8Stars;
   }
	 }
		GUI.Label(new Rect(Screen.width/10, Screen.height/1.85f, Screen.width/2, Screen.height/4.3f), inf,info);
		GUI.Label(new Rect(Screen.width/5.5f, Screen.height/1.35f, Screen.width/3, Screen.height/15), locatname);
		
	  // The view is one card wide (a third of the screen) and the content holds every card side by
	  // side.
	  scrollPosition = GUI.BeginScrollView(new Rect(Screen.width/5.5f, Screen.height/8, Screen.width/3, Screen.height/2.2f), scrollPosition, new Rect(0,0,Screen.width/3f*karti.Count ,Screen.height/4.5f));
    
		float ScreenPointer1 = Screen.width/3f;
		// Offset is half the gap between a card page and a width of Screen.width/3.6, e.g. at 1200
		// pixels (400 - 333.3)/2 = 33.3.
		float ScreenPointer2 = ((Screen.width/3f) - Screen.width/3.6f ) /2;

    GUI.DrawTexture(new Rect(ScreenPointer2,Screen.height/30f, Screen.width/3.4f, Screen.height/2.6f),karti[0]);
    GUI.DrawTexture(new Rect(ScreenPointer2+ScreenPointer1,Screen.height/30f, Screen.width/3.4f, Screen.height/2.6f),karti[1]);
    GUI.DrawTexture(new Rect(ScreenPointer2+ScreenPointer1*2,Screen.height/30f, Screen.width/3.4f, Screen.height/2.6f),karti[2]);
    GUI.DrawTexture(new Rect(ScreenPointer2+ScreenPointer1*3,Screen.height/30f, Screen.width/3.4f, Screen.height/2.6f),karti[3]);
    GUI.DrawTexture(new Rect(ScreenPointer2+ScreenPointer1*4,Screen.height/30f, Screen.width/3.4f, Screen.height/2.6f),karti[4]);
    GUI.DrawTexture(new Rect(ScreenPointer2+ScreenPointer1*5,Screen.height/30f, Screen.width/3.4f, Screen.height/2.6f),karti[5]);
    GUI.DrawTexture(new Rect( ScreenPointer2+ScreenPointer1*6,Screen.height/30f, Screen.width/3.4f, Screen.height/2.6f),karti[6]);
    GUI.DrawTexture(new Rect(ScreenPointer2+ScreenPointer1*7,Screen.height/30f, Screen.width/3.4f, Screen.height/2.6f),karti[7]);
    GUI.DrawTexture(new Rect(ScreenPointer2+ScreenPointer1*8,Screen.height/30f, Screen.width/3.4f, Screen.height/2.6f),karti[8]);
		GUI.EndScrollView();
		
	   	// Drawn after the scroll view so the frame lies over the cards.
	   	GUI.Box(new Rect(Screen.width/5.9f, Screen.height/8, Screen.width/2.7f, Screen.height/2.2f),string.Empty, box);
}
    
    
    
    /// <summary>
    /// Opponent choice for single mode; the result goes into p2 and p2vs, while p1 is left as
    /// chosen in Boecmult.
    /// </summary>
    void BoecCPU (int windowID) {                                                                 //ВЫбор бойцов cpu
		GUILayout.BeginVertical();
		GUILayout.Space(Screen.width/20);
		GUILayout.BeginHorizontal();
		GUILayout.Space(Screen.width/10);
		boycint = GUILayout.SelectionGrid(boycint,boyci,5,skin6,GUILayout.MaxWidth(Screen.width/2.1f),GUILayout.MinWidth(Screen.width/2.1f),GUILayout.MaxHeight(Screen.width/5.1f),GUILayout.MinHeight(Screen.width/5.1f));
		 p2 = ChooseFi ();
		 
		GUILayout.EndHorizontal();
		GUILayout.EndVertical();
		if (GUI.Button(new Rect(Screen.width/13, Screen.height/1.5f, Screen.width/7, Screen.height/15), language.back)) {
        w3 = false;
         w1 = true;
        }
        if (contin == true) {
        if (GUI.Button(new Rect(Screen.width/2.1f, Screen.height/1.5f, Screen.width/7, Screen.height/15), language.next)) {
         w3 = false;
         w2 = true;
         contin = false;
				 	p2vs = CheckVS;
        }
        // The name shows only while the chosen opponent is open.
        GUI.Label(new Rect(Screen.width/5.5f, Screen.height/1.5f, Screen.width/3, Screen.height/15), names[boycint]);
        }

        // Toggles the difficulty popup that OnGUI draws beside this window.
        if (GUI.Button(new Rect(Screen.width/4, Screen.height/1.9f, Screen.width/5, Screen.height/15), spis)) {
         if (slojwin == false) {
          slojwin = true;
           } else {
            slojwin = false;
         }
        }

	}
	
	/// <summary>
	/// Each button stores the level, shows it on the toggle button and sets stopSpis so Update
	/// stops overwriting the caption.
	/// </summary>
	void slojnost (int windowID) {
	 if (GUI.Button(new Rect(Screen.width/25, Screen.height/30, Screen.width/8, Screen.height/20), language.easy)) {
	 slojwin = false;
	 spis = language.easy;
	 Difficult = 1;
	 stopSpis = true;
	 }
	 if (GUI.Button(new Rect(Screen.width/25, Screen.height/11, Screen.width/8, Screen.height/20), language.normal)) {
	 slojwin = false;
	 spis = language.normal;
	 Difficult = 2;
	 stopSpis = true;	 
	 }
	 if (GUI.Button(new Rect(Screen.width/25, Screen.height/6.8f, Screen.width/8, Screen.height/20), language.hard)) {
	 slojwin = false;
	 spis = language.hard;
	 Difficult = 3;
	 stopSpis = true;
	 }
	}
	
	/// <summary>
	/// Runs every 0.03 seconds once a match starts.
	/// </summary>
	void Load () {
	 DisplayEF.Zatemnenie(0.7f,true,false);
	 if (DisplayEF.Zatemnenie() >= 0.7f) {
	  // The click object is created only once across repeated calls.
	  if (inst == 0) {
	   Instantiate(this.VSClick);
	   inst++;
	  }
	  // Loads once both tagged picture groups have faded in past their thresholds; multiplayer
	  // uses the scene received by RPC.
	  if (DisplayEF.Poyavlenie("PersVS",0.7f) > 0.7f && DisplayEF.Poyavlenie("VS",1f) > 0.5f ) {
	   if (rejim != "mult") { 
	   Application.LoadLevel(locationn);
	   } else {
	   Application.LoadLevel(multlevel);
	   }
	  }
	 }
	 
	 // Multiplayer starts Load from Levload without create_VS, so the pictures are made here once
	 // the fade reaches 0.4, unless a copy already exists.
	 if (DisplayEF.Zatemnenie() >= 0.4f && rejim == "mult" && !GameObject.Find("VS(Clone)")) {
	  create_VS();
	 }
	 
	 // AllBuffered also runs forclient on the host itself, which writes the host's own index into
	 // p2vs; this copy puts the client's index back each call.
	 if (Network.isServer) {
	  p2vs = Inject;
	 }
	} 
	
	 [RPC]    
	 void Levload (string level) { 
		if (!IsLocation(level)) {
		 return;
		}
		locationn = level;
    InvokeRepeating("Load",0F,0.03F);
	  multwin.pr3 = false;
	   if (Network.isClient) {
	    networkView.RPC("forserver",RPCMode.AllBuffered, p2, p1vs);
	    multlevel = level; 
	   }
	   if (Network.isServer) {
	    multlevel = level;
	    networkView.RPC("forclient",RPCMode.AllBuffered, p1, multlevel ,p1vs);
	   } 	   
	 } 

	 
	 [RPC]    
	 void forserver (string pers, int vs) {     
	  p2 = pers;
	  if (vs >= 0 && vs < vs_boyci.Length) {
	   Inject = vs;
	  }
	 }
	 
	 [RPC]    
	 void forclient (string pers, string Level, int vs) {     
	 if (IsLocation(Level)) {
	  multlevel = Level;
	 }
	 p1 = pers;
	 if (vs >= 0 && vs < vs_boyci.Length) {
	  p2vs = vs;
	 }
	 }
	 
	 private static bool IsLocation (string level) {
	  switch (level) {
	   case "123": case "roof": case "poedaa": case "most": case "nature":
	   case "ring": case "stal": case "graves": case "8stars":
	    return true;
	   default:
	    return false;
	  }
	 }
	 
	 /// <summary>
	 /// Builds the three versus pictures fully transparent, to be faded in by tag, and keeps them
	 /// through the scene load.
	 /// </summary>
	 void create_VS () {
	 
	 GameObject P1 = (GameObject)Instantiate(vs_boyci[p1vs],new Vector3(0,0,101),new Quaternion());
	 Rect R1 = new Rect(0,0,Screen.width/1.9f,Screen.width/1.9f);
	 P1.guiTexture.pixelInset = R1;
	
	 P1.guiTexture.color = new Color(0.5f,0.5f,0.5f,0);
	 P1.tag = "PersVS";
	 DontDestroyOnLoad(P1);
	 GameObject P2 = (GameObject)Instantiate(vs_boyci[p2vs],new Vector3(0,0,101),new Quaternion());
	 // Negative width makes the opponent's square run leftward from the right screen edge.
	 Rect R2 = new Rect(Screen.width,0,Screen.width/-1.9f,Screen.width/1.9f);
	 P2.guiTexture.pixelInset = R2;
	 
	 P2.guiTexture.color = new Color(0.5f,0.5f,0.5f,0);
	 P2.tag = "PersVS";
	 DontDestroyOnLoad(P2);
     GameObject P3 = (GameObject)Instantiate(vs_boyci[10],new Vector3(0,0,100.5f),new Quaternion());
     // Centered square, e.g. on 1280 by 720 about 948 pixels wide around (640, 360).
     Rect R3 = new Rect(Screen.width/2,Screen.height/2,Screen.width/1.35f,Screen.width/1.35f);
     P3.guiTexture.color = new Color(0.5f,0.5f,0.5f,0);
     R3.center = new Vector2(Screen.width/2,Screen.height/2);
	 P3.guiTexture.pixelInset = R3;
	 P3.tag = "VS";
	 DontDestroyOnLoad(P3);
	} 
	 
}
