using UnityEngine;

/// <summary>
/// Arcade mode, Survive's sibling: poryadok is the stage (7 is the last). GooFromMenu (the setup
/// screen's start, the in-fight menu's Next) brings the VS screen and loads the stage; Block holds
/// it back until the setup screen lets go. Stage k is fought in the k-th arena against the fighter
/// whose portrait and card Viborpers.NARefresh opens at "arcado" k+1, so each stage passed saves
/// "arcado" (what is open) and "arcad" (the stage to resume). After the last stage the fight loads
/// WinScene: the arcade is over, survival opens (arcado 10) and the congratulations lead back to
/// the menu.
/// </summary>
public class ArcadeManager : MonoBehaviour {

	public GameObject[] vs_boyci;			// portraits in the grid's order, 10 the VS sign
	public GameObject VSClick;
	public GUISkin skin;
	public static int poryadok;
	public static bool GooFromMenu;
	public static bool Block = true;
	string[] Maps = new string[8] {"123", "roof", "poedaa", "most", "nature", "ring", "stal", "graves"};
	string[] boyciAI = new string[10] {"salt", "ment", "secur", "br", "capo", "", "muay", "sold", "teck", ""};
	int[] Stage = new int[8] {0, 2, 7, 6, 3, 8, 1, 4};		// each stage's opponent, by grid cell
	int inst;
	bool kept;
	bool poneslas;
	bool win;

	void Start () {
		Block = true;
		kept = true;
		DontDestroyOnLoad(gameObject);						// kept until the arcade ends
		poryadok = PlayerPrefs.GetInt("arcad");
	}

	void Update () {
		if (!Block && GooFromMenu) {
			GooFromMenu = false;
			Viborpers.p2 = boyciAI[Stage[poryadok]];
			InvokeRepeating("Load", 0, 0.03f);
			create_VS();
		}
	}

	void Load () {
		DisplayEF.Zatemnenie(0.7f, true, false);
		if (DisplayEF.Zatemnenie() >= 0.7f) {
			if (inst == 0) {
				Instantiate(VSClick);
				inst++;
			}
			if (DisplayEF.Poyavlenie("PersVS", 0.7f) > 0.7f && DisplayEF.Poyavlenie("VS", 1) > 0.5f) {
				Application.LoadLevel(Maps[poryadok]);
			}
		}
	}

	void OnLevelWasLoaded () {
		CancelInvoke("Load");
		inst = 0;
		// A stage passed in this run (Next, or Quit after a win) is kept before anything else.
		if (poneslas && poryadok != PlayerPrefs.GetInt("arcad")) {
			PlayerPrefs.SetInt("arcad", poryadok);
			if (poryadok > PlayerPrefs.GetInt("arcado")) PlayerPrefs.SetInt("arcado", poryadok);
			PlayerPrefs.Save();
		}
		if (Application.loadedLevelName == "WinScene") {		// the arcade is passed
			PlayerPrefs.SetInt("arcado", 10);
			PlayerPrefs.SetInt("arcad", 0);
			PlayerPrefs.Save();
			poryadok = 0;
			win = true;
		}
		else if (Application.loadedLevelName != "Mainmenu2" && Viborpers.rejim != "arcad") Destroy(gameObject);
		else if (Application.loadedLevelName == "Mainmenu2" && kept) Destroy(gameObject);	// the menu has its own
		else if (Application.loadedLevelName != "Mainmenu2") poneslas = true;
	}

	void OnGUI () {
		if (win) {
			GUI.skin = skin;
			GUI.Window(21, new Rect(Screen.width / 25, Screen.width / 15, Screen.width / 1.5f, Screen.height / 1.2f), Win, language.congratulations);
		}
	}

	void Win (int windowID) {
		GUI.Label(new Rect(Screen.width / 5.5f, Screen.height / 1.85f, Screen.width / 3f, Screen.height / 4.3f), language.Win);
		if (GUI.Button(new Rect(Screen.width / 2.1f, Screen.height / 1.35f, Screen.width / 7f, Screen.height / 15f), language.mainmenu)) {
			InvokeRepeating("Quit", 0, 0.05f);
		}
	}

	void Quit () {
		DisplayEF.Zatemnenie(0.7f, true, false);
		if (DisplayEF.Zatemnenie() > 0.5f) Application.LoadLevel("mainmenu2");
	}

	void create_VS () {
		VS(vs_boyci[Viborpers.p1p1], new Rect(0, 0, Screen.width / 1.9f, Screen.width / 1.9f), "PersVS");
		// A negative width shows the opponent mirrored, from the right edge.
		VS(vs_boyci[Stage[poryadok]], new Rect(Screen.width, 0, Screen.width / -1.9f, Screen.width / 1.9f), "PersVS");
		Rect size = new Rect(0, 0, Screen.width / 1.35f, Screen.width / 1.35f);
		size.center = new Vector2(Screen.width / 2, Screen.height / 2);
		VS(vs_boyci[10], size, "VS");
	}

	void VS (GameObject prefab, Rect inset, string tag) {
		GameObject vs = Instantiate(prefab, new Vector3(0, 0, tag == "VS" ? 100.5f : 101), new Quaternion(0, 0, 0, 0)) as GameObject;
		vs.guiTexture.pixelInset = inset;
		vs.guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0);
		vs.tag = tag;
		DontDestroyOnLoad(vs);
	}
}
