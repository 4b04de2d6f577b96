/*
 * Shows the tutorial prompt while the static Win flag is set. Start fades the screen through
 * DisplayEF and loads the Tutorial scene, while Cancel only closes the prompt.
 */
using UnityEngine;

public class tutwin : MonoBehaviour {
	
	public GUISkin skin;
	public static bool Win;
	public GUIStyle box;
	public GUIStyle text;
	public Texture2D Tex;

	void Start()
	{
		// Scales the tutorial text to screen width, giving 40 px on a 1920-wide screen.
		text.fontSize = Screen.width/48;
	}
	void OnGUI()
	{
		GUI.skin = skin;
		if(Win)
		GUI.Window(21, new Rect (Screen.width/25,Screen.width/15,Screen.width/1.5f,Screen.height/1.2f), Tutorial,language.tutorial);
	}
	void Tutorial(int windowID)
	{
		if(GUI.Button(new Rect(Screen.width/13,Screen.height/1.35f,Screen.width/7f,Screen.height/15f),language.cancel))
			{
			Win = false;
			}
		if(GUI.Button(new Rect(Screen.width/2.1f,Screen.height/1.35f,Screen.width/7f,Screen.height/15f),language.start))
			{
			// Load repeats every 0.05 s, asking for the fade each time, and loads the Tutorial
			// scene once the fade value reaches 0.5. Win is cleared, so the prompt closes at once.
			InvokeRepeating("Load", 0, 0.05f);
			Win = false;
			}
		GUI.Label(new Rect(Screen.width/5.5f,Screen.height/1.85f,Screen.width/3f,Screen.height/5f),language.tuttextmenu,text);
		GUI.DrawTexture(new Rect(Screen.width/5.5f,Screen.height/8f,Screen.width/3f,Screen.height/2.2f),Tex);
		GUI.Box(new Rect(Screen.width/5.9f,Screen.height/8f,Screen.width/2.7f,Screen.height/2.2f),"",box);
	}
	void Load()
	{
		DisplayEF.Zatemnenie(1f, true, false);
		if(DisplayEF.Zatemnenie()>= 0.5f)
		{
			Application.LoadLevel("Tutorial");
		}
	}
}
