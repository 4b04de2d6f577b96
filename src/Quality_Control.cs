/*
 * Runs the loading screen and shows localized text; on Windows it loads the menu straight from
 * Start. Once time passes 3, Update forces a quality level if the QUAL key is missing and sets
 * GraphLevel to 4. It then loads the menu, or shows a license window until its "do not show"
 * choice is saved. The Lite build goes to Mainmenu2_Lite instead. The statics are shared with
 * other scripts, e.g. PartQual reads GraphLevel.
 */
using UnityEngine;

public class Quality_Control : MonoBehaviour {
	
	public GameObject obj1;
	public GameObject obj2;
	public GameObject obj3;
	public GameObject obj4;
	public GameObject obj5;
	
	
	float time = 0.0f;
	float Delta = 0.0f;
	int frames = 0;
	float fps = 0.0f;
	
	/// <summary>
	/// Starts at infinity so the first sample in LateUpdate becomes the minimum.
	/// </summary>
	public static float minfps = Mathf.Infinity;
	public static float maxfps ;
	public static bool Movie=true;
	public static bool LowPers;
	public static int GraphLevel = 4;
	public static int lang;
	GameObject TextLoad;
	public bool LiteVersion;
	public static bool isLite;
	bool Switch;
	public GUISkin skin;
	public GUIStyle box;
	public GUIStyle text;
	public GUIStyle galka;
	bool bolsheNePokaz;
	bool close;
	
	
	void Awake(){
		
	}
	
	void Start () {
		box.fontSize = Screen.width/36;
		text.fontSize = Screen.width/48;
		isLite = LiteVersion;
		DisplayEF.Zatemnenie(1f,true,true);
		TextLoad = GameObject.Find("load");
		if(Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian){
			TextLoad.guiText.text = "Загрузка...";
			lang=0;
		}else{
			TextLoad.guiText.text = "Loading...";
			lang=1;
		}
		TextLoad.guiText.fontSize = Screen.width/16;
		
		TextLoad.guiText.pixelOffset = new Vector2(Screen.width /26, Screen.height/16*15);
		
		if(SystemInfo.operatingSystem.Contains("Windows")==true){
			if(isLite==false){
				Application.LoadLevel("Mainmenu2");
			}else{
				Application.LoadLevel("Mainmenu2_Lite");
			}
		}
	}
	
	bool pr = true;
	bool pr2 = true;
	
	void Update () {
		DisplayEF.Zatemnenie(1f,true,true);
		if(Switch==false){
			// With Movie false, time jumps to 5, past every threshold below, so the screen is left
			// on this frame.
			if(Movie==false){
				time =5;
			}
			if(time != 0 && pr2){
				TextLoad.guiText.enabled=true;
				pr2=false;
			}
			if(time > 1){
				TextLoad.guiText.fontSize = Screen.width/16;
				
				TextLoad.guiText.pixelOffset = new Vector2(Screen.width /26, Screen.height/16*15);
				Delta += Time.deltaTime;
				frames += 1;
				
				
				if (time > 2 && pr==false ) {
					
					// Midpoint of the extreme per-frame rates, e.g. min 10 and max 30 give 20,
					// which is tier 3; on iPhone a value under 20 leaves GraphLevel as it is.
					fps = (maxfps+minfps)/2;
					
					if(fps <= 13 && Application.platform != RuntimePlatform.IPhonePlayer){
						LowPers=true;
						GraphLevel = 1;
					}else if(fps > 13  && fps < 20 && Application.platform != RuntimePlatform.IPhonePlayer){
						LowPers=true;
						GraphLevel = 2;
					}else if(fps >= 20 && fps < 28){
						GraphLevel = 3;
					}else if(fps >= 28){
						GraphLevel = 4;
					}
					
				
					// The QUAL key records that a level was already forced once, so later launches
					// keep the player's setting.
					if(PlayerPrefs.HasKey("QUAL")==false){
						QualitySettings.SetQualityLevel(3,true);
						PlayerPrefs.SetInt("QUAL",1);
					}
					pr=false;
				}
			}
			if(time > 3){
				
				
				
				if(PlayerPrefs.HasKey("QUAL")==false){
					QualitySettings.SetQualityLevel(2,true);
					PlayerPrefs.SetInt("QUAL",1);
				}
				GraphLevel = 4;
				if(isLite==false){
					Destroy(GameObject.Find("LOGO"));
					// The license window is skipped once its box was ticked, and always on iPhone.
					if(PlayerPrefs.HasKey("bolsheNePokaz")==true ||Application.platform == RuntimePlatform.IPhonePlayer){
						Application.LoadLevel("Mainmenu2");
					}else{
						// Switch stops this block from running again and makes OnGUI draw the
						// license window.
						Switch=true;
						TextLoad.guiText.enabled=false;
					}
				}else{
					Application.LoadLevel("Mainmenu2_Lite");
				}
			}
		}
	}
	
	void OnGUI () {
		
		// close hides the window as soon as its button is pressed.
		if(Switch==true && close==false){
			if(lang==0){
				GUI.Window(21 ,new Rect(Screen.width/6 ,Screen.width/15 ,Screen.width/1.5f ,Screen.height/1.2f) ,Soglashenie ,"ЛИЦЕНЗИОННОЕ СОГЛАШЕНИЕ" ,box);
			}else{
				GUI.Window(21 ,new Rect(Screen.width/6 ,Screen.width/15 ,Screen.width/1.5f ,Screen.height/1.2f) ,License ,"LICENSE AGREEMENT" ,box);
			}
		}
		
	}
	
	
	void License(int id){
		GUI.Label(new Rect(Screen.width/14f,Screen.height/7f,Screen.width/1.9f,Screen.height/5f),"Attention! This product is not free. Any distribution of copies of the application without author's permission is a violation of copyright law, and use it without licensed purchase. If you own an illegal copy, please buy it on Google Play.",text);
		GUI.Label(new Rect(-Screen.width/30f,Screen.height/2.3f,Screen.width/1.9f,Screen.height/5f),"Do not show again",text);
		// The toggle's state is stored only when the button is pressed.
		bolsheNePokaz = GUI.Toggle(new Rect(Screen.width/2.4f ,Screen.height/2.1f ,Screen.width/30 ,Screen.width/30) ,bolsheNePokaz ,string.Empty ,galka);
		
		if(GUI.Button(new Rect(Screen.width/2.1f ,Screen.height/1.35f ,Screen.width/7f ,Screen.height/15f),"Start",text)){
			TextLoad.guiText.enabled=true;
			close=true;
			Application.LoadLevel("Mainmenu2");
			// Only the key's presence matters; Update checks it with HasKey.
			if(bolsheNePokaz==true){
				PlayerPrefs.SetInt("bolsheNePokaz",1);
				PlayerPrefs.Save();
			}
		}
	}
	
	void Soglashenie(int id){
		GUI.Label(new Rect(Screen.width/14f,Screen.height/7f,Screen.width/1.9f,Screen.height/5f),"Внимание! Данная продукция не является бесплатной. Любое распространение копий данного приложения без разрешения автора, является нарушением закона об авторском праве, а также использование без лицензированного приобретения. В случае                     если вы владеете нелегальной копией, просим вас приобрести ее в Google Play.",text);
		GUI.Label(new Rect(-Screen.width/30f,Screen.height/2.3f,Screen.width/1.9f,Screen.height/5f),"Больше не показывать",text);
		bolsheNePokaz = GUI.Toggle(new Rect(Screen.width/2.4f ,Screen.height/2.1f ,Screen.width/30 ,Screen.width/30) ,bolsheNePokaz ,string.Empty ,galka);
		
		if(GUI.Button(new Rect(Screen.width/2.1f ,Screen.height/1.35f ,Screen.width/7f ,Screen.height/15f),"Начать",text)){
			TextLoad.guiText.enabled=true;
			close=true;
			Application.LoadLevel("Mainmenu2");
			if(bolsheNePokaz==true){
				PlayerPrefs.SetInt("bolsheNePokaz",1);
				PlayerPrefs.Save();
			}
		}
	}
	
	
	
	void LateUpdate () {
	 	if (time > 1 && pr==true ) {
		 	// 1/deltaTime is this frame's rate, e.g. 0.05 s gives 20 fps.
		 	if (minfps > 1/Time.deltaTime) {
				minfps = 1/Time.deltaTime;
		 	}
		 	if (maxfps < 1/Time.deltaTime) {
				maxfps = 1/Time.deltaTime;
		 	}
	 	}
	}
	
	
}
