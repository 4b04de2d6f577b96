/*
 * Runs the back transition of the menu. Clicking its button sets menu state 9. Update then fades
 * the five submenu items out while activating the five main items and fading them in. Once this
 * object's own alpha drops below 0.05, it deactivates the submenu items. This is the reverse of
 * the transition in singlePlayer.
 */
using UnityEngine;

public class backMenu : MonoBehaviour {
	
	public GUIStyle style;
	private Color startColor;
	private Color empty = new Color();
	public static GameObject Arcade;
	public static GameObject Avtori;
	public static GameObject Mult;
	public static GameObject Nastr;
	public static GameObject Odin;
	public static GameObject Vihod;
	public static GameObject Sp;
	public static GameObject Tutorial;
	public static GameObject Survival;
	private GameObject[] anim1;
	private GameObject[] anim2;
	
	void Awake()
	{
		// Awake runs before any Start, so this reads the colour before singlePlayer's Start
		// doubles it. The doubled value becomes the fade-in target for the main items.
		startColor = gameObject.guiTexture.color*2;
		empty.a = 0;
		Arcade = GameObject.Find("arcade");
		Avtori = GameObject.Find("avtori");
		Mult =  GameObject.Find("multipleer");
		Nastr =  GameObject.Find("nastroyki");
		Odin = GameObject.Find("odin");
		Vihod = GameObject.Find("vihod");
		Sp = GameObject.Find("singlePlayer");
		Tutorial = GameObject.Find("tutorial");
		Survival = GameObject.Find("survival");
		anim1 = new GameObject[]{Arcade, Odin, this.gameObject, Tutorial, Survival};
		anim2 = new GameObject[]{Sp, Vihod, Avtori, Mult, Nastr};
		
	}
	

	// Update is called once per frame
	void Update ()
	{
		style.fontSize = Screen.width / 40;
		if(vihod.globalgui == 9f)
		{
			// This object is in anim1, so its own alpha shows how far the fade-out has gone. Once
			// the alpha is nearly zero, the items are snapped fully transparent and hidden.
			if(this.gameObject.guiTexture.color.a < 0.05f){
				for (int i = 0;i < 5; i++)
				{
					anim1[i].guiTexture.color = empty;
					anim1[i].SetActive(false);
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
					anim2[i].SetActive(true);
				anim2[i].guiTexture.color = Color.Lerp(anim2[i].guiTexture.color, startColor, Time.deltaTime * 5);
				}
				// Loading is cleared on every fading frame, so the buttons' click checks fail
				// while the fade runs.
				DisplayEF.Loading = false;	
			}
			}
	}
	void OnGUI()
	{
		GUI.color = guiTexture.color;
		if(GUI.Button(new Rect(Screen.width/2f + Screen.width/4.5f, Screen.height/8*5 ,Screen.width/4.5f,Screen.height/8), language.back,style))
		{
			if(DisplayEF.Loading)
			{
				vihod.globalgui = 9f;
			}
		}
		
	}

}
