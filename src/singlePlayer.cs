/*
 * Runs the forward transition from the main menu to the single-player submenu. Start doubles the
 * colour of every menuitem-tagged object, keeps this object's colour as the fade-in target, and
 * hides the five submenu items. The button sets menu state 8. Update then fades the main items out
 * and the submenu items in until this object's alpha falls below 0.05, and after that deactivates
 * the main items. The static load flag is true while the fade runs and false once it has finished.
 */
using UnityEngine;

public class singlePlayer : MonoBehaviour {
	public GUIStyle style;
	public static GameObject Arcade;
	public static GameObject Avtori;
	public static GameObject Mult;
	public static GameObject Nastr;
	public static GameObject Odin;
	public static GameObject Vihod;
	public static GameObject Back;
	public static GameObject Tutorial;
	public static GameObject Survival;
	private Color startColor;
	private Color empty = new Color();
	private GameObject[] anim1;
	private GameObject[] anim2;
	public static bool load;
	// Use this for initialization
	void Start () {
		foreach (GameObject co in GameObject.FindGameObjectsWithTag("menuitem")) {
			co.guiTexture.color = co.guiTexture.color*2;
		}
		// This is read after the doubling loop, so if this object is tagged menuitem, the target
		// is its doubled colour.
		startColor = gameObject.guiTexture.color;
		empty.a = 0;
		Arcade = GameObject.Find("arcade");
		Avtori = GameObject.Find("avtori");
		Mult =  GameObject.Find("multipleer");
		Nastr =  GameObject.Find("nastroyki");
		Odin = GameObject.Find("odin");
		Vihod = GameObject.Find("vihod");
		Back = GameObject.Find("back");
		Tutorial = GameObject.Find("tutorial");
		Survival = GameObject.Find("survival");
		anim1 = new GameObject[]{this.gameObject, Vihod, Avtori, Mult, Nastr};
		anim2 = new GameObject[]{Arcade, Odin, Back, Tutorial, Survival};
		// Submenu items start transparent and inactive, so only the main menu shows until state 8.
		for (int i = 0; i < 5; i++)
		{
			anim2[i].guiTexture.color = empty;
			anim2[i].SetActive(false);
		}
	
	}
	
	// Update is called once per frame
	void Update () {
		style.fontSize = Screen.width / 40;
		if(vihod.globalgui == 8f)
		{
			if(this.gameObject.guiTexture.color.a < 0.05f){
				
				for (int i = 0;i < 5; i++)
				{
					anim1[i].guiTexture.color = empty;
					anim1[i].SetActive(false);
					load = false;

				}
				}
			else
			{
				for (int i = 0; i < 5 ;i++)
				{
					anim1[i].guiTexture.color = Color.Lerp(anim1[i].guiTexture.color, empty, Time.deltaTime * 5);
				}
				for(int i = 0; i < 5;i++)
				{
					// Activation is checked first, so SetActive is called only on the first fading
					// frame for each item.
					if(!anim2[i].activeSelf){
						anim2[i].SetActive(true);
					}
					anim2[i].guiTexture.color = Color.Lerp(anim2[i].guiTexture.color, startColor, Time.deltaTime * 5);
				}
				// Clearing Loading blocks every menu button's click action while the fade is in
				// progress.
				DisplayEF.Loading = false;	
				load = true;
			}
			}
	}
	void OnGUI()
	{
		GUI.color = guiTexture.color;
		if(GUI.Button(new Rect(Screen.width/2f + Screen.width/4.5f, Screen.height/8*2 ,Screen.width/4.5f,Screen.height/8), language.singleplayer,style))
		{
			if(DisplayEF.Loading)
			{
				vihod.globalgui = 8f;
			}
		}
		
	}
}
