/*
 * Draws the settings screen as three windows on every GUI pass: controls, sound and graphics, and
 * general options. The chosen values live in public static fields that other scripts read; zvuk,
 * for example, reads sounds and allsounds. They are written to PlayerPrefs as they change. Awake
 * loads the language, and Start loads the remaining settings from PlayerPrefs, first storing a
 * default for any missing key.
 */
using UnityEngine;


public class nastoykigui : MonoBehaviour {
	
	public GUISkin skin;
	
	
	private int toolbarInt;
	/// <summary>
	/// The language index: 0 selects the QualitySettings names, and any other value selects the
	/// English list below.
	/// </summary>
	public static int langint = 0;
	private int toolbar ;
	private int lang;
	public static int upravlenie;
	 string[] upravStrings;
	public static bool AI = false;
	private string[] names;
	public static bool prav;
	public static bool risunki;
	public static bool VibroBool;
	public static bool InterCam;
	public static float music = 1f;
	public static float sounds = 1f;
	public static float allsounds = 1f;
	/// <summary>
	/// Used as quality labels when langint is not 0. The code reads indexes 0 to 5, so six entries
	/// are needed.
	/// </summary>
	private string[] enNamesOfQual = {"Fastest","Fast","Simple","Good","Beautiful","Fantastic"};
	void Awake()
	{
		if(PlayerPrefs.HasKey("lang"))
		{
			langint = PlayerPrefs.GetInt("lang");
		}
		else
		{
			// On first run the default language is taken from Quality_Control.lang and stored, so
			// later runs read it back.
			PlayerPrefs.SetInt("lang", Quality_Control.lang);
			langint = PlayerPrefs.GetInt("lang");
		}
	}
	
	void Start ()
	{
		skin.label.fontSize = Screen.width/44;
		skin.button.fontSize = Screen.width/80;
		// toolbar holds the last applied quality level, so zvuk calls SetQualityLevel only when
		// the selection changes.
		toolbarInt = QualitySettings.GetQualityLevel();
		toolbar = toolbarInt;
				if(!PlayerPrefs.HasKey("InterCam3"))
				{
					// InterCam3 is stored as the int 1 or 0.
					PlayerPrefs.SetInt("InterCam3", 0);
					InterCam = false;
				}
				else
				{
					if(PlayerPrefs.GetInt("InterCam3") == 1) InterCam = true;
					else InterCam = false;
				}

				if(PlayerPrefs.HasKey("uprav"))
				{
					upravlenie = PlayerPrefs.GetInt("uprav");
				}
				else
				{
					// On first run upravlenie keeps its current static value, 0 unless something
					// set it earlier.
					PlayerPrefs.SetInt("uprav",0);
				}

				if(!PlayerPrefs.HasKey("sens_bord"))
				{
					// sens_bord is stored as the float 1 or 0, and risunki is mirrored into
					// borders_sens.sens.
					PlayerPrefs.SetFloat("sens_bord",1f);
					risunki = true;
					borders_sens.sens = risunki;
				}
				else
				{
					if(PlayerPrefs.GetFloat("sens_bord") == 1)
					{
						risunki = true;
						borders_sens.sens = risunki;					}
					else
					{
						risunki = false;
						borders_sens.sens = risunki;					}
				}

				if(!PlayerPrefs.HasKey("music"))
				{
					PlayerPrefs.SetFloat("music", 0.3f);
					music = PlayerPrefs.GetFloat("music");
				}
				else
					{music = PlayerPrefs.GetFloat("music");}
		PlayerPrefs.Save();
		if(!PlayerPrefs.HasKey("sounds"))
			{PlayerPrefs.SetFloat("sounds", 1f);}
		else
		{sounds = PlayerPrefs.GetFloat("sounds");}
		PlayerPrefs.Save();
		if(!PlayerPrefs.HasKey("allsound"))
		{PlayerPrefs.SetFloat("allsound", 1f);}
		else
		{allsounds = PlayerPrefs.GetFloat("allsound");}

		if(!PlayerPrefs.HasKey("VibroBool"))
		{PlayerPrefs.SetFloat("VibroBool", 1f);
		VibroBool = true;}
		else
		{
			if(PlayerPrefs.GetFloat("VibroBool") == 1)
			VibroBool = true;
			else VibroBool = false;
		}
		PlayerPrefs.Save();
				// MUSICALREADY makes this block run only once per install. It sets the music level
				// for the current session and stores the default.
				if(!PlayerPrefs.HasKey("MUSICALREADY"))
				{PlayerPrefs.SetInt("MUSICALREADY", 1);
					music = 0.35f;
					PlayerPrefs.SetFloat("music", 0.3f);
				}
	}
	void Update()
	{
		// Rebuilt every frame so the control-mode labels follow a language switch.
		upravStrings = new string[] {language.swipes, language.buttons};
		}
	
	void OnGUI()
	{
		GUI.skin = skin;
		GUI.Window(5, new Rect (Screen.width/25,Screen.height/2.8f,Screen.width/1.5f,Screen.height/3.5f), graf, language.Control);
		GUI.Window(6, new Rect (Screen.width/25,Screen.height/4 +Screen.height/2.4f,Screen.width/1.5f,Screen.height/3.5f),zvuk, language.graphZvuk);
		GUI.Window(7, new Rect (Screen.width/25,Screen.height/20,Screen.width/1.5f,Screen.height/3.5f),obsh, language.comsetting);
	}
	
	void graf(int windowID)
	{
		GUI.Label(new Rect (Screen.width/20,Screen.height/10,Screen.width/2,Screen.width/30),language.sens);
		risunki = GUI.Toggle(new Rect(Screen.width/1.9f,Screen.height/9f,Screen.width/28,Screen.width/28),risunki,"");
		// Mirrored to borders_sens and stored as 1 or 0 on every GUI pass.
		borders_sens.sens = risunki;
		if(risunki)
		{PlayerPrefs.SetFloat("sens_bord",1);}
		else
		{PlayerPrefs.SetFloat("sens_bord",0);}
		GUI.Label(new Rect (Screen.width/20,Screen.height/6.5f,Screen.width/4,Screen.width/30),language.ControlMode);
		upravlenie = GUI.Toolbar(new Rect (Screen.width/4,Screen.height/5,Screen.width/5,Screen.width/18),upravlenie,upravStrings);
		// Writes to PlayerPrefs only when the choice differs from the stored value.
		if (!upravlenie.Equals (PlayerPrefs.GetInt ("uprav"))) 
		{
		PlayerPrefs.SetInt("uprav",upravlenie);
		}
		GUI.Label(new Rect (Screen.width/20,Screen.height/19,Screen.width/2,Screen.width/30),language.Vibration);
		VibroBool = GUI.Toggle(new Rect(Screen.width/1.9f,Screen.height/22f,Screen.width/28,Screen.width/28),VibroBool,"");
		if(VibroBool)
		{PlayerPrefs.SetFloat("VibroBool",1);}
		else
		{PlayerPrefs.SetFloat("VibroBool",0);}
	}
	void zvuk(int windowID)
	{
		GUI.Label(new Rect (Screen.width/20,Screen.width/40,Screen.width/3,Screen.width/30),language.music);
		// The slider has a fixed pixel size of 200 by 25, unlike the screen-scaled labels around
		// it.
		music = GUI.HorizontalSlider(new Rect(Screen.width/3f,Screen.width/32,200,25), music,0.0f, 1.0f);
		PlayerPrefs.SetFloat("music",music);
		GUI.Label(new Rect (Screen.width/20,Screen.width/22,Screen.width/3,Screen.width/30),language.comsound);
		allsounds = GUI.HorizontalSlider(new Rect(Screen.width/3f,Screen.width/18,200,25), allsounds,0.0f, 1.0f);
		PlayerPrefs.SetFloat("allsound",allsounds);
		GUI.Label(new Rect (Screen.width/5,Screen.height/7,Screen.width/2,Screen.width/30),new GUIContent(language.qual,language.qual2));
		GUILayout.BeginVertical();
		GUILayout.Space(Screen.height/5.5f);
		// langint 0 shows the quality names defined in the project's QualitySettings; any other
		// value shows enNamesOfQual.
		if(langint==0)
		{
			names = QualitySettings.names;

		}
		else
		{
			names = enNamesOfQual;
		}
		GUILayout.BeginHorizontal();
		GUILayout.Space(Screen.width/16);
		// Takes the first six names, so at least six entries must exist.
		string[] qualNames = new string[]{names[0],names[1],names[2],names[3],names[4],names[5]};
		// The loop runs names.Length minus 5 times, so with six names the toolbar is drawn once.
		// SetQualityLevel, with expensive changes applied, runs only when the pick differs from
		// toolbar.
		for(int i = 5; i<names.Length; i++)
		{
			toolbarInt = GUILayout.Toolbar(toolbarInt, qualNames);
			if (toolbar != toolbarInt)
			{
				QualitySettings.SetQualityLevel(toolbarInt,true);
				toolbar=toolbarInt;
			}
		}
		GUILayout.Space(Screen.width/8);
		GUILayout.EndHorizontal();
		GUILayout.EndVertical();
	}
	void obsh(int windowID)
	{
		GUI.Label(new Rect (Screen.width/20,Screen.width/25,Screen.width/3,Screen.width/30),"Язык/Language:");
		GUILayout.BeginVertical();
		GUILayout.Space(Screen.width/40);
		GUILayout.BeginHorizontal();
		GUILayout.Space(Screen.width/4);
		string[] yaz = new string[]{"Русский","English"};
		// The loop runs yaz.Length minus 1 times, which is once. The pick is written to "lang" on
		// every pass and kept in the public static langint.
		for(int i = 1; i <yaz.Length; i ++)
		{
			langint = GUILayout.Toolbar(langint, yaz);
			PlayerPrefs.SetInt("lang",langint);
			if (lang != langint)
			{
				lang=langint;
			}
		}
		GUILayout.Space(Screen.width/3.5f);
		GUILayout.EndHorizontal();
		GUILayout.EndVertical();
		GUI.Label(new Rect (Screen.width/20,Screen.height/8,Screen.width/2,Screen.width/30),language.InterCamera);
		InterCam = GUI.Toggle(new Rect(Screen.width/1.9f,Screen.height/8f,Screen.width/28,Screen.width/28),InterCam,"");
		if(InterCam)
		{PlayerPrefs.SetInt("InterCam3",1);}
		else
		{PlayerPrefs.SetInt("InterCam3",0);}
	}
}
