/*
 * Shows the survival window while the static Win flag is set. The window always offers a cancel
 * button. It offers a start button only when the saved arcado value is at least 10, and that
 * button puts Viborpers into survival mode.
 */
using UnityEngine;

public class SurvWindow : MonoBehaviour {
	
	public GUISkin skin;
	public static bool Win;
	public GUIStyle box;
	public GUIStyle text;
	public Texture2D Tex;
	// Use this for initialization
	void Start () {
		// Font size scales with screen width: a 960-pixel-wide screen gives size 20.
		text.fontSize = Screen.width / 48;
	}
	
	void OnGUI () {
		GUI.skin = skin;
		if(Win)
		{
			GUI.Window(21,new Rect(Screen.width / 25, Screen.width / 15, Screen.width / 1.5f, Screen.height / 1.2f), Survive, language.survival);
		}
	}
	void Survive(int windowID)
	{
		// The flag is cleared each time the window draws. The start button sets it again and
		// closes the window in the same step, so it stays set after the window is gone.
		Viborpers.w1 = false;
		if(GUI.Button(new Rect(Screen.width / 13, Screen.height / 1.35f, Screen.width /7f, Screen.height / 15f),language.cancel))
		{
			Win = false;
		}
		// A missing key and a value below 10 both show the locked text: 9 locks, 10 unlocks.
		if(!PlayerPrefs.HasKey("arcado") || PlayerPrefs.GetInt("arcado") < 10)
		{
			GUI.Label(new Rect(Screen.width / 5.5f, Screen.height / 1.85f, Screen.width / 3f, Screen.height / 4.3f),language.CantLoadSurv, text);
		}
		else
		{
			GUI.Label(new Rect(Screen.width / 5.5f, Screen.height / 1.85f, Screen.width / 3f, Screen.height / 4.3f),language.LoadSurv, text);
			if(GUI.Button(new Rect(Screen.width / 2.1f, Screen.height / 1.35f, Screen.width /7f, Screen.height / 15f), language.next))
			{
				Win = false;
				Viborpers.rejim = "surv";
				Viborpers.w1 = true;

			}
		}
		GUI.DrawTexture(new Rect(Screen.width / 5.4f, Screen.height / 8f, Screen.width / 3f, Screen.height / 2.2f), Tex);
		GUI.Box(new Rect(Screen.width / 5.9f, Screen.height / 8f, Screen.width / 2.7f, Screen.height / 2.2f), string.Empty, box);
		
	}
}
