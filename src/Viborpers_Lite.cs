/*
 * Drives the Lite fight-setup menu with Unity's immediate-mode GUI: a fighter grid window, a
 * CPU-opponent window with a difficulty pop-up, and a scrolling map picker, each shown according
 * to the static flags w1, w2 and w3 and the mode string rejim. Choices flow into the statics p1,
 * p2 and Difficult and into the portrait indices p1vs and p2vs. Starting a fight repeatedly
 * invokes Load, which copies those values into Viborpers, spawns the versus portraits through
 * create_VS and loads the scene once DisplayEF reports its fade and reveal values past their
 * thresholds. In multiplayer the server sends the Levload RPC, after which the peers swap fighter
 * names and portrait indices through forserver and forclient. Timers refresh the localized names
 * and, in Lite mode, replace locked fighters and maps with the NA texture.
 */
using UnityEngine;
using System.Collections.Generic;

public class Viborpers_Lite : MonoBehaviour
{
	public GUISkin skin;
	public GUISkin skin1;
	public GUISkin skin13;
	public GUISkin skin2;
	public GUISkin skin3;
	public GUISkin skin4;
	public GUISkin skin5;
	public GUIStyle skin6;
	/// <summary>
	/// Window flags read by OnGUI: w1 shows the fighter grid, w2 the map picker and w3 the CPU
	/// opponent window.
	/// </summary>
	public static bool w1;
	public static bool w2;
	public static bool w3;
	
	/// <summary>
	/// Selected cell of the fighter grid; it also indexes names, whose entries 5 and 9 are the
	/// random choice.
	/// </summary>
	private int boycint;
	private Texture2D[] BoyciReal;
	/// <summary>
	/// boyci holds the grid textures; vs_boyci holds versus portraits indexed by fighter, and
	/// create_VS also reads its index 10.
	/// </summary>
	public Texture2D[] boyci = new Texture2D[0];
	public GameObject[] vs_boyci = new GameObject[0];
	public static GameObject arcade;
	public static GameObject avtori;
	public static GameObject mult;
	public static GameObject nastr;
	public static GameObject odin;
	public static GameObject vihod;
	public bool contin;
	/// <summary>
	/// 1 easy, 2 normal, 3 hard, as set by slojnost; starts at normal.
	/// </summary>
	public static int Difficult = 2;
	/// <summary>
	/// Mode string compared against "arcad", "odin", "surv" and "mult"; ResetDefaults clears it to
	/// empty.
	/// </summary>
	public static string rejim;
	private float scrl;
	private float scrl2;
	private bool scrlbool;
	public GUIStyle box;
	public GUIStyle button;
	public GUIStyle button2;
	public GUIStyle info;
	private string inf;
	private string locatname;
	/// <summary>
	/// Index of the map shown in the picker; Update turns it into the scene name locationn and the
	/// label locatname.
	/// </summary>
	private int kartinom;
	private string locationn;
	public static bool multgo;
	/// <summary>
	/// Portrait indices for the left and right versus images that create_VS builds.
	/// </summary>
	private int p1vs;
	private int p2vs;
	public static int p1p1;
	public bool slojwin;
	public static string p1;
	public static string p2;
	public string spis;
	private bool stopSpis;
	private string multlevel;
	private string[] names;
	public GameObject[] massiv = new GameObject[]{arcade, avtori, mult, nastr, odin, vihod};
	public GameObject VSClick;
	/// <summary>
	/// Counts VSClick spawns, so Load, which repeats every 0.03 s, instantiates it only once.
	/// </summary>
	private int inst;
	/// <summary>
	/// Portrait index the server receives in forserver; Load copies it into p2vs while running on
	/// the server.
	/// </summary>
	private int Inject;
	private int BC;
	/// <summary>
	/// Fighter index last resolved by ChooseFi, random picks included.
	/// </summary>
	private int CheckVS;
	public Texture2D NA;
	private static bool init=false;

	public Vector2 scrollPosition = Vector2.zero;


	public List<Texture> karti = new List<Texture>();
	private List<Texture> kartiReal = new List<Texture>();


	/// <summary>
	/// Resets shared menu state, finds the main menu buttons by name, scales fonts to the screen
	/// width and starts the refresh timers. Font sizes use integer division, so a 1280-pixel-wide
	/// screen gives skin a window size of 58, a button size of 17 and a label size of 45.
	/// </summary>
	void Start()
	{

		INGAME_MENU.menu_active = false;
		INGAME_MENU_Lite.menu_active = false;
		if (init == false) {
			init = true;
		}
		// NARefresh reads slots from BoyciReal and kartiReal when Lite mode is off.
		BoyciReal = boyci;
		kartiReal = karti;
		multgo = false;
		arcade = GameObject.Find("arcade");
		avtori = GameObject.Find("avtori");
		mult = GameObject.Find("multipleer");
		nastr = GameObject.Find("nastroyki");
		odin = GameObject.Find("odin");
		vihod = GameObject.Find("vihod");
		skin.window.fontSize = Screen.width / 22;
		skin.button.fontSize = Screen.width /72;
		skin.label.fontSize = Screen.width / 28;
		skin13.window.fontSize = Screen.width / 22;
		skin13.button.fontSize = Screen.width / 72;
		skin13.label.fontSize = Screen.width / 28;
		skin1.window.fontSize = Screen.width / 22;
		skin1.button.fontSize = Screen.width / 72;
		skin1.label.fontSize = Screen.width / 28;
		skin2.label.fontSize = Screen.width / 57;
		skin2.window.fontSize = Screen.width / 38;
		skin3.button.fontSize = Screen.width / 72;
		skin3.window.fontSize = Screen.width / 46;
		skin3.label.fontSize = Screen.width / 57;
		skin4.window.fontSize = Screen.width / 57;
		skin5.button.fontSize = Screen.width / 144;
		skin5.label.fontSize = Screen.width / 57;
		skin5.window.fontSize = Screen.width / 48;
		skin6.padding.left = Screen.width / 250;
		skin6.padding.right = Screen.width / 250;
		skin6.padding.top = Screen.width / 250;
		skin6.padding.bottom = Screen.width / 250;
		info.fontSize = Screen.width / 50;
		// Width of one map page in the scroll view; a 1200-pixel screen gives 400.
		scrl = Screen.width / 3;
		ResetDefaults();
		// Names reruns every 0.5 s and NARefresh every second, so language and Lite-state changes
		// reach the GUI without restarting the scene.
		InvokeRepeating("Names", 0f, 0.5f);
		InvokeRepeating("NARefresh", 0f, 1f);
	}
	/// <summary>
	/// In Lite mode this puts NA into fighter slots 1, 2, 4, 6, 7 and 8 and into map slots 1 to 8,
	/// leaving fighters 0 and 3 and map 0 usable; otherwise it reads those slots from BoyciReal and
	/// kartiReal. Update compares map textures against NA to block the map Start button.
	/// </summary>
	void NARefresh(){
		inf = string.Empty;
		if (Quality_Control.isLite) {
			boyci[1]=NA;
			karti[6]=NA;
		}
		else {
			boyci[1]=BoyciReal[1];
			karti[6]=kartiReal[6];
		}
		if (Quality_Control.isLite) {
			boyci[2]=NA;
			karti[1]=NA;
		}
		else {
			boyci[2]=BoyciReal[2];
			karti[1]=kartiReal[1];
		}
		if (Quality_Control.isLite) {
			boyci[4]=NA;
			karti[7]=NA;
		}
		else {
			boyci[4]=BoyciReal[4];
			karti[7]=kartiReal[7];
		}
		if (Quality_Control.isLite) {
			boyci[6]=NA;
			karti[3]=NA;
		}
		else {
			boyci[6]=BoyciReal[6];
			karti[3]=kartiReal[3];
		}
		if (Quality_Control.isLite) {
			boyci[7]=NA;
			karti[2]=NA;
		}
		else {
			boyci[7]=BoyciReal[7];
			karti[2]=kartiReal[2];
		}
		if (Quality_Control.isLite) {
			boyci[8]=NA;
			karti[5]=NA;
		}
		else {
			boyci[8]=BoyciReal[8];
			karti[5]=kartiReal[5];
		}
		if (Quality_Control.isLite) {
			karti[4]=NA;
		}
		else {
			karti[4]=kartiReal[4];
		}
		if (Quality_Control.isLite) {
			karti[8]=NA;
		}
		else {
			karti[8]=kartiReal[8];
		}
	}
	/// <summary>
	/// Maps the grid selection to a fighter name, sets contin to whether the choice may go on, and
	/// records the index in CheckVS. Cells 5 and 9 draw a random index and recurse until they get a
	/// non-random, unlocked fighter; in Lite mode only 0 and 3 qualify, so a random pick ends as
	/// "salt" or "br". A locked direct pick still returns its name, but with contin false and the
	/// full-version message in inf.
	/// </summary>
	string ChooseFi()
	{
		inf = string.Empty;
		string g = string.Empty;
		contin = true;
		if ( boycint == 5 || boycint == 9){
			// The integer overload of Random.Range excludes the upper bound, so BC covers every
			// grid index.
			BC = Random.Range(0, boyci.Length);
			if (BC == 0) {
				g = "salt";
				contin = true;}
			if (BC == 1) {
				if (Quality_Control.isLite == true) {
					contin = false;}
				g = "ment";}
			if (BC == 2) {
				if (Quality_Control.isLite == true) {
					contin = false;}
				g = "secur";}
			if (BC == 3) {
				contin = true;
				g = "br";}
			if (BC == 4) {
				if (Quality_Control.isLite == true) {
					contin = false;}
				g = "capo";}
			if ( BC == 5){
				contin = true;}
			if (BC == 6) {
				if (Quality_Control.isLite == true) {
					contin = false;}
				g = "muay";}
			if (BC == 7) {
				if (Quality_Control.isLite == true) {
					contin = false;}
				g = "sold";}
			if (BC == 8) {
				if (Quality_Control.isLite == true) {
					contin = false;}
				g = "teck";}
			if (BC == 9) {
				contin = true;}
			// Retries on a locked fighter or on another random cell; each call draws afresh.
			if (contin == false || BC == 5 || BC == 9){
				return ChooseFi();}
			CheckVS = BC;
			return g;}
		else{
			if (boycint == 0) {
				g = "salt";
				contin = true;}
			if (boycint == 1) {
				if (Quality_Control.isLite == true) {
					contin = false;
					inf = language.foropenFullVers;}
				g = "ment";}
			if (boycint == 2) {
				if (Quality_Control.isLite == true) {
					contin = false;
					inf = language.foropenFullVers;}
				g = "secur";}
			if (boycint == 3) {
				g = "br";
				contin = true;}
			if (boycint == 4) {
				if (Quality_Control.isLite == true) {
					contin = false;
					inf = language.foropenFullVers;}
				g = "capo";}
			if (boycint == 6) {
				if (Quality_Control.isLite == true) {
					contin = false;
					inf = language.foropenFullVers;}
				g = "muay";}
			if (boycint == 7) {
				if (Quality_Control.isLite == true) {
					contin = false;
					inf = language.foropenFullVers;}
				g = "sold";}
			if (boycint == 8) {
				if (Quality_Control.isLite == true) {
					contin = false;
					inf = language.foropenFullVers;}
				g = "teck";}
			CheckVS = boycint;
			return g;}
	}
	/// <summary>
	/// Returns shared match state to menu defaults: the cutscene order, the ready flags, a
	/// 180-second timer that is not running and an empty mode. It also disconnects both the network
	/// and the Bluetooth sessions. It is static so other code can call it; Start calls it on
	/// entering the menu.
	/// </summary>
	public static void ResetDefaults()
	{
		cutscenes.poryadok=0;
		multwin_Lite.ready = false;
		playersclam.clamp = true;
		rejim = string.Empty;
		gamemanage_Lite.Lock = false;
		Timer.time = 180f;
		Timer.start = false;
		Network.Disconnect();
		BluetoothMultiplayerAndroid.Disconnect();
		BluetoothMultiplayerAndroid.StopListen();
		CCamera.Reset = false;
		multgo = false;
	}
	void Names ()
	{
		// The order must match the grid cells in boyci, because names[boycint] labels the current
		// selection.
		names = new string[] {language.martin,language.ralph,language.calaps,language.jeff,language.apollon,language.random,language.edmond,language.valter,language.leeway,language.random};
	}
	void Update()
	{
		// Keeps the difficulty button showing the localized default until slojnost picks a level.
		if (stopSpis == false) {
			spis = language.diff;
		}
		// While the map picker is open, a map whose texture is NA disables Start.
		if (Viborpers_Lite.w2) {
				if (karti [kartinom] == NA) {
					contin = false;
				} 
				else {
					contin = true;
				}
		}
		// Delete forces the ready flag and sets player two to "salt", which lets the multiplayer
		// launch proceed without the peer.
		if (Input.GetKeyDown (KeyCode.Delete)) {
			multwin_Lite.ready = true;
			p2 = "salt";
		}
		// The map picker sets multgo in multiplayer. This waits for multwin_Lite.ready, then sends
		// Levload to all peers, buffered so later joiners also run it, and clears the flag so the
		// RPC goes out once.
		if (multgo == true) {
			if (multwin_Lite.ready == true) {
				multwin_Lite.pr3=false;
				networkView.RPC("Levload", RPCMode.AllBuffered, locationn);
				multgo = false;}
			else{
				multwin_Lite.pr3=true;}}
		// Eases the scroll view toward the target page; at 60 fps each step covers about 5 percent
		// of the remaining distance.
		if (scrlbool == true) {
			if (scrollPosition.x == scrl2) {
				scrlbool = false;}
			scrollPosition.x = Mathf.Lerp (scrollPosition.x, scrl2, Time.deltaTime *3.0f);}
		// Turns the map index into the scene to load and its localized label; index 0 is the Lite
		// ruins scene.
		if (kartinom == 0) {
			locationn = "123_Lite";
			locatname = language.ruins;}
		if (kartinom == 1) {
			locationn = "roof";
			locatname = language.roof;}
		if (kartinom == 2) {
			locationn = "poedaa";
			locatname = language.foothills;}
		if (kartinom == 3) {
			locationn = "most";
			locatname = language.bridge;}
		if (kartinom == 4) {
			locationn = "nature";
			locatname = language.nature;}
		if (kartinom == 5) {
			locationn = "ring";
			locatname = language.tatami;}
		if (kartinom == 6) {
			locationn = "stal";
			locatname = language.stal;}
		if (kartinom == 7) {
			locationn = "graves";
			locatname = language.graves;}
		if (kartinom == 8) {
			locationn = "8stars";
			locatname = language.Estars;}
	}
	/// <summary>
	/// Hides the main menu buttons for any mode other than arcade, single, survival or none; the
	/// mult button itself stays visible.
	/// </summary>
	public static void menuoff()
	{
		if (rejim != "arcad" && rejim != string.Empty && rejim != "odin" && rejim != "surv"){
			arcade.SetActive(false);
			avtori.SetActive(false);
			nastr.SetActive(false);
			odin.SetActive(false);
			vihod.SetActive(false);}
	}
	/// <summary>
	/// Draws each window whose flag is set. The arcade fighter window uses skin13 instead of skin.
	/// The CPU window is skipped while the fighter window is open or in arcade mode, and the
	/// difficulty pop-up shows only alongside the CPU window.
	/// </summary>
	void OnGUI()
	{
		GUI.skin = skin;
		if (Viborpers_Lite.w1 == true) {
				if (rejim != "arcad") {
					GUI.skin = skin;
						GUI.Window (10, new Rect (Screen.width / 25, Screen.width / 15, Screen.width / 1.5f, Screen.height / 1.2f), Boecmult, 
					language.choosefi);}
				else{
					GUI.skin = skin13;
						GUI.Window (10, new Rect (Screen.width / 25, Screen.width / 15, Screen.width / 1.5f, Screen.height / 1.2f), Boecmult, 
					language.choosefi);}
		}
		if (Viborpers_Lite.w2 == true) {
			GUI.Window (11, new Rect (Screen.width / 25, Screen.width / 15, Screen.width / 1.5f, Screen.height / 1.2f), Location, 
					language.choosemap);}
		if (Viborpers_Lite.w3 == true && rejim.Equals("arcad") == false && Viborpers_Lite.w1 == false) {
			GUI.skin = skin1;
			GUI.Window (11, new Rect (Screen.width / 25, Screen.width / 15, Screen.width / 1.5f, Screen.height / 1.2f), BoecCPU, 
					language.chooseficpu);}
		if (slojwin == true && w3 == true){
			GUI.skin = skin;
			GUI.Window(0, new Rect(Screen.width / 3.4f, Screen.height / 1.4f, Screen.width / 5f, Screen.height / 4.5f), slojnost, string.Empty);}
		// Closing the CPU window also closes the difficulty pop-up.
		if (Viborpers_Lite.w3 == false) {
			slojwin = false;}
	}
	/// <summary>
	/// Fighter-choice window. Each redraw runs ChooseFi on the grid selection and stores the result
	/// as p1 on a host or offline, or as p2 on a client. The forward button depends on rejim: a
	/// multiplayer server goes on to maps, a client waits with pr3, and single mode opens the CPU
	/// window. Arcade and survival instead get Start or Resume buttons that release ArcadeManager
	/// or Survive.
	/// </summary>
	void Boecmult(int windowID)
	{
		GUILayout.BeginVertical(); GUILayout.Space(Screen.width / 20);
		GUILayout.BeginHorizontal(); GUILayout.Space(Screen.width / 10);
		boycint = GUILayout.SelectionGrid(boycint, boyci, 5, skin6, GUILayout.MaxWidth(Screen.width / 2.1f),GUILayout.MinWidth(Screen.width / 2.1f),GUILayout.MaxHeight(Screen.width / 5.1f),GUILayout.MinHeight(Screen.width / 5.1f));
		if (Network.isClient == false)
			p1 = ChooseFi();
		else if (Network.isClient == true)
			p2 = ChooseFi();
		if (inf != string.Empty) {
			GUI.Label(new Rect(Screen.width / 5.5f,Screen.height / 2f , Screen.width / 3f, Screen.height / 4.3f), inf, info);
		}

		GUILayout.EndHorizontal();
		GUILayout.EndVertical();

		if (GUI.Button(new Rect(Screen.width / 13, Screen.height / 1.5f, Screen.width / 7f, Screen.height / 15f), language.cancel)){
			if (Network.isClient == false){
				Viborpers_Lite.w1 = false; multwin_Lite.pr1 = true;
				// Restores the main menu buttons that menuoff hid, using the same mode test.
				if (rejim != "arcad" && rejim != string.Empty && rejim != "odin" && rejim != "surv"){
				avtori.SetActive (true);
				mult.SetActive (true);
				nastr.SetActive (true);
				vihod.SetActive (true);}
			}else if(Network.isClient == true){
				Viborpers_Lite.w1 = false;
				multwin_Lite.pr1 = true;
			}
		}
		if (contin){
			if (rejim != "arcad" && rejim != "surv"){
			if (GUI.Button(new Rect(Screen.width / 2.1f, Screen.height / 1.5f, Screen.width / 7f, Screen.height / 15f), language.next)){

			Viborpers_Lite.w1 = false;
			if (rejim == "mult" && Network.isServer == true){
				Viborpers_Lite.w2 = true;
			}
			else if (rejim == "mult" && Network.isClient == true){
				multwin_Lite.pr3 = true;
			}
			if (rejim == "odin" )
				Viborpers_Lite.w3 = true;
			contin = false;
			// Fixes the left portrait index at the moment the player confirms.
			p1vs = CheckVS;
			}
			}
		}
		GUI.Label(new Rect(Screen.width / 5.5f, Screen.height / 1.5f, Screen.width / 3f, Screen.height / 15f), names[boycint]);
		p1p1 = boycint;
		// A zero value for the "arcad" preference shows Start and any other value shows Resume;
		// both buttons act the same here.
		if (PlayerPrefs.GetInt("arcad")==0){
		if (rejim == "arcad"){
			if (contin){
			if (GUI.Button(new Rect(Screen.width / 2.1f, Screen.height / 1.5f, Screen.width / 7f, Screen.height / 15f), language.start)){
			p1vs = CheckVS;
			contin = false;
			ArcadeManager.Block = false;
			ArcadeManager.GooFromMenu = true;
			Viborpers_Lite.w1 = false;
			}
			}
		}}else{
			if (contin == true && rejim == "arcad"){
				if (GUI.Button(new Rect(Screen.width / 2.1f, Screen.height / 1.5f, Screen.width / 7f, Screen.height / 15f), language.resume)){
				p1vs = CheckVS;
				contin = false;
				ArcadeManager.Block = false;
				ArcadeManager.GooFromMenu = true;
				Viborpers_Lite.w1 = false;
				}
			}
		}
		if (rejim == "surv"){
			if (contin){
				if (GUI.Button(new Rect(Screen.width / 2.1f, Screen.height / 1.5f, Screen.width / 7f, Screen.height / 15f), language.start)){
				p1vs = CheckVS;
				contin = false;
				Survive.Block = false;
				Survive.GooFromMenu = true;
				Viborpers_Lite.w1 = false;
				}
			}
		}
	}
	/// <summary>
	/// Map picker. The scroll view lays the karti textures side by side, one page of Screen.width/3
	/// per map, and the arrow buttons move kartinom and the target offset scrl2 together. Start
	/// either begins loading at once or, in multiplayer, sets multgo so that Update sends the level
	/// to all peers.
	/// </summary>
	void Location(int windowID)
	{
		if (GUI.Button(new Rect(Screen.width / 13, Screen.height / 1.35f, Screen.width / 7f, Screen.height / 15f), language.back)){
			if (rejim == "mult"){
				w2 = false;
				w1 = true;
			}
			if (rejim == "odin" ) {
				Viborpers_Lite.w2 = false;
				Viborpers_Lite.w3 = true;
			}
		}
		if (contin == true){
		if (GUI.Button(new Rect(Screen.width / 2.1f, Screen.height / 1.35f, Screen.width / 7f, Screen.height / 15f),language.start)){
			Viborpers_Lite.w1 = false;
			if (rejim != "mult"){

			contin = false;
			Viborpers_Lite.w2 = false;
			// Load repeats every 0.03 s until the scene changes; create_VS spawns the portraits
			// that Load reveals.
			InvokeRepeating("Load",0f,0.03f);
				create_VS();
			}
			else{
				multgo = true;
				w2 = false;}
		}}
		if (GUI.Button(new Rect(Screen.width / 12, Screen.height / 9f, Screen.width / 10f, Screen.height / 2.2f),
						string.Empty, button)
		   ){
			// Steps left only while scrl2 is at least one page, which keeps kartinom at or above
			// 0.
			if (scrl2 >= scrl) {kartinom -= 1;
				scrlbool = true;
				scrl2 = scrl2 - scrl;}}
		if (GUI.Button(new Rect(Screen.width / 1.9f, Screen.height / 9f, Screen.width / 10f, Screen.height / 2.2f),
		               string.Empty, button2)
		    ){
			// With nine maps and scrl at 400 the limit is 2800, so the last step takes scrl2 to
			// 3200 and kartinom to 8.
			if (scrl2 <= scrl*(karti.Count-2)) {kartinom += 1;
				scrlbool = true;
				scrl2 = scrl2 + scrl;}}
		inf = string.Empty;
		// Update sets contin from whether the current map shows NA.
		if (contin == false){
			inf = language.foropenFullVers;
			if (kartinom == 8){
				inf = language.foropenFullVers;}
		}
		GUI.Label(new Rect(Screen.width / 10f, Screen.height / 1.85f , Screen.width / 2f, Screen.height / 4.3f), inf, info);
		
		GUI.Label(new Rect(Screen.width / 5.5f, Screen.height / 1.35f, Screen.width / 3f, Screen.height / 15f), locatname);
		scrollPosition = GUI.BeginScrollView (new Rect (Screen.width / 5.5f, Screen.height / 8f, Screen.width / 3f,Screen.height / 2.2f), scrollPosition, new Rect (0, 0, Screen.width / 3f * karti.Count, Screen.height / 4.5f));
			float page = Screen.width / 3f;
			// Horizontal inset inside each page; on a 1200-pixel screen it is (400 - 333.3) / 2,
			// about 33 pixels.
			float offset = (Screen.width / 3f - (Screen.width / 3.6f)) / 2f;
		// Draws one texture per map at its page offset, so karti needs at least nine entries.
		GUI.DrawTexture (new Rect (offset, Screen.height / 30f, Screen.width /3.4f, Screen.height / 2.6f), karti[0]);
		GUI.DrawTexture (new Rect (offset+page, Screen.height / 30f, Screen.width /3.4f, Screen.height / 2.6f), karti[1]);
		GUI.DrawTexture (new Rect (offset+(page*2), Screen.height / 30f, Screen.width /3.4f, Screen.height / 2.6f), karti[2]);
		GUI.DrawTexture (new Rect (offset+(page*3), Screen.height / 30f, Screen.width /3.4f, Screen.height / 2.6f), karti[3]);
		GUI.DrawTexture (new Rect (offset+(page*4), Screen.height / 30f, Screen.width /3.4f, Screen.height / 2.6f), karti[4]);
		GUI.DrawTexture (new Rect (offset+(page*5), Screen.height / 30f, Screen.width /3.4f, Screen.height / 2.6f), karti[5]);
		GUI.DrawTexture (new Rect (offset+(page*6), Screen.height / 30f, Screen.width /3.4f, Screen.height / 2.6f), karti[6]);
		GUI.DrawTexture (new Rect (offset+(page*7), Screen.height / 30f, Screen.width /3.4f, Screen.height / 2.6f), karti[7]);
		GUI.DrawTexture (new Rect (offset+(page*8), Screen.height / 30f, Screen.width /3.4f, Screen.height / 2.6f), karti[8]);
		
		GUI.EndScrollView ();
		// The frame box is drawn after the scroll view so that it sits on top of it.
		GUI.Box(new Rect (Screen.width / 5.9f, Screen.height / 8f, Screen.width / 2.7f, Screen.height / 2.2f), string.Empty,box);
	}
	/// <summary>
	/// CPU opponent window: the same grid, but the pick always goes to p2. Next moves on to the map
	/// picker and fixes p2vs; the difficulty button toggles the slojnost pop-up.
	/// </summary>
	void BoecCPU(int windowID)
	{
		GUILayout.BeginVertical(); GUILayout.Space(Screen.width / 20);
		GUILayout.BeginHorizontal(); GUILayout.Space(Screen.width / 10);
		boycint = GUILayout.SelectionGrid(boycint, boyci, 5, skin6, GUILayout.MaxWidth(Screen.width / 2.1f),GUILayout.MinWidth(Screen.width / 2.1f),GUILayout.MaxHeight(Screen.width / 5.1f),GUILayout.MinHeight(Screen.width / 5.1f));
		p2 = ChooseFi();
		GUILayout.EndHorizontal();
		GUILayout.EndVertical();

		if (GUI.Button(new Rect(Screen.width / 13, Screen.height / 1.5f, Screen.width / 7f, Screen.height / 15f), language.back))
		{
			w3 = false;
			w1 = true;
		}
		if (contin == true){
		if (GUI.Button(new Rect(Screen.width / 2.1f, Screen.height / 1.5f, Screen.width / 7f, Screen.height / 15f), language.next)){
		w3 = false;
		Viborpers_Lite.w2 = true; 
			contin = false;
			p2vs = CheckVS;
		}
		GUI.Label(new Rect(Screen.width / 5.5f, Screen.height / 1.5f, Screen.width / 3f, Screen.height / 15f), names[boycint]);}
		if (GUI.Button(new Rect(Screen.width / 4f, Screen.height / 1.9f, Screen.width / 5f, Screen.height / 15f), spis)){
			if (slojwin == false) {slojwin = true;}
			else{slojwin = false;}
		}
	}
	/// <summary>
	/// Each button sets Difficult to 1, 2 or 3, shows its label on the toggle button and stops
	/// Update from resetting that label.
	/// </summary>
	void slojnost(int windowID)
	{
		if (GUI.Button(new Rect(Screen.width / 25f, Screen.height / 30f , Screen.width / 8f, Screen.height / 20f), language.easy)){
			slojwin = false;
			spis = language.easy;
			Difficult = 1;
			stopSpis = true;}
		
		if (GUI.Button(new Rect(Screen.width / 25f, Screen.height / 11f , Screen.width / 8f, Screen.height / 20f), language.normal)){
			slojwin = false;
			spis = language.normal;
			Difficult = 2;
			stopSpis = true;}
		
		if (GUI.Button(new Rect(Screen.width / 25f, Screen.height / 6.8f , Screen.width / 8f, Screen.height / 20f), language.hard)){
			slojwin = false;
			spis = language.hard;
			Difficult = 3;
			stopSpis = true;}
	}
	   /// <summary>
	   /// Runs every 0.03 s after a start. It copies the selections into the Viborpers statics and
	   /// calls DisplayEF.Zatemnenie. Once that value reaches 0.7, it spawns VSClick once and loads
	   /// the scene when both tagged reveals pass their thresholds. Multiplayer loads multlevel,
	   /// received over RPC, rather than locationn.
	   /// </summary>
	   void Load ()
	{
		Viborpers.rejim = rejim;
		Viborpers.Difficult = Difficult;
		Viborpers.p1 = p1;
		Viborpers.p2 = p2;
		DisplayEF.Zatemnenie(0.7f, true,false);
		if (DisplayEF.Zatemnenie() >= 0.7f) {
			if (inst == 0) {Instantiate(VSClick); inst += 1;}
			if (DisplayEF.Poyavlenie("PersVS", 0.7f) > 0.7f && DisplayEF.Poyavlenie("VS", 1f) > 0.5f) {
				if (rejim != "mult") {
					Application.LoadLevel (locationn);} 
				else {
					Application.LoadLevel (multlevel);}
			}
		}
		if (DisplayEF.Zatemnenie() >= 0.4f){
			if (rejim == "mult") {
				// GameObject.Find gives null when nothing matches, and null converts to false, so
				// in multiplayer the portraits are created only while no VS object exists.
				if (GameObject.Find("VS(Clone)") == false) {
					create_VS();}
			}
		}
		// The server keeps taking the client's portrait index from Inject, which forserver may set
		// after Load has started.
		if (Network.isServer == true){
			p2vs = Inject;
		}
	}
	/// <summary>
	/// Runs on every peer through the server's buffered call. It starts Load, then each side sends
	/// its own fighter name and portrait index: the client through forserver, and the server
	/// through forclient together with the level name.
	/// </summary>
	[RPC]
	void Levload (string level)
	{
		locationn = level;
		InvokeRepeating("Load", 0f, 0.03f);
		multwin_Lite.pr3 = false;
		if (Network.isClient == true) {
			networkView.RPC("forserver", RPCMode.AllBuffered, p2, p1vs);
			multlevel = level;
		}
		if (Network.isServer == true) {
			multlevel = level;
			networkView.RPC ("forclient", RPCMode.AllBuffered, p1, multlevel, p1vs);}
	}
	/// <summary>
	/// Server side of the exchange: stores the client's fighter as p2 and its portrait index in
	/// Inject, ignoring indices outside vs_boyci.
	/// </summary>
	[RPC]
	void forserver (string pers, int vs)
	{
		p2 = pers;
		if (vs >= 0 && vs < vs_boyci.Length) {
			Inject = vs;
		}
	}
	/// <summary>
	/// Client side of the exchange: takes the server's level and fighter, as p1, and uses the
	/// server's portrait index for the right-hand image.
	/// </summary>
	[RPC]
	void forclient (string pers, string Level, int vs)
	{
		multlevel = Level;
		p1 = pers;
		if (vs >= 0 && vs < vs_boyci.Length) {
			p2vs = vs;
		}
	}
	/// <summary>
	/// Builds the versus screen from three images: the left portrait from p1vs, the right portrait
	/// from p2vs, and the VS emblem from vs_boyci[10] centred on screen. The right portrait is
	/// mirrored by a negative inset width anchored at the screen's right edge. All three start
	/// transparent, carry the tags that Load passes to DisplayEF.Poyavlenie, and survive the scene
	/// load through DontDestroyOnLoad.
	/// </summary>
	void create_VS (){
		GameObject G = (GameObject)Instantiate (vs_boyci [p1vs],
		                                       new Vector3 (0F, 0F, 101F),
		                                       new Quaternion ());
		G.guiTexture.pixelInset = new Rect (0, 0, Screen.width / 1.9f, Screen.width / 1.9f);
		G.guiTexture.color = new Color (0.5F, 0.5F, 0.5F, 0.0F);
		G.tag = "PersVS";
		DontDestroyOnLoad (G);
		GameObject V = (GameObject)Instantiate (vs_boyci [p2vs], 
		                                       new Vector3 (0F, 0F, 101F),
		                                       new Quaternion ());
		// Starts at x = Screen.width with a width of -Screen.width/1.9, so on a 1200-pixel screen
		// it spans x 568 to 1200, flipped horizontally.
		V.guiTexture.pixelInset = new Rect (Screen.width, 0, Screen.width / -1.9f, Screen.width / 1.9f);
		V.guiTexture.color = new Color (0.5F, 0.5F, 0.5F, 0.0F);
		V.tag = "PersVS";
		DontDestroyOnLoad (V);
		GameObject N = (GameObject)Instantiate (vs_boyci [10], 
		                                       new Vector3 (0F, 0F, 100.5F),
		                                       new Quaternion ());
		Rect P = new Rect (Screen.width / 2, Screen.height / 2, Screen.width / 1.35f, Screen.width / 1.35f);
		N.guiTexture.color = new Color (0.5F, 0.5F, 0.5F, 0.0F);
		// Setting center after construction moves the square so it sits in the middle of the
		// screen instead of starting there.
		P.center = new Vector2 (Screen.width / 2, Screen.height / 2);
		N.guiTexture.pixelInset = P;
		N.tag = "VS";
		DontDestroyOnLoad (N);
	}
}
