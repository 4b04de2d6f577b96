/*
 * Shows a rating window once the saved session count exceeds five, unless "NeverShow" is stored.
 * RateCount rises at most once per run, and only if this object starts after 300 seconds of real
 * time.
 */
using UnityEngine;

public class RateUs : MonoBehaviour {
	
	public GUISkin skin;
	public static bool Win;
	
	public GUIStyle wind;
	public GUIStyle text;
	public Texture2D Tex;
	public GUIStyle text2;
	
	/// <summary>
	/// Static, so it persists across scene loads and limits the increment to one per run.
	/// </summary>
	public static int Count;
	
	public GUIStyle Toggle;
	bool Nshow;
	
	void Start () 
	{
		text.fontSize = Screen.width/48;
		wind.fontSize = Screen.width/26;
		text2.fontSize = text.fontSize;
		text2.font = text.font;
		
		if(!PlayerPrefs.HasKey("RateCount"))
		{
		PlayerPrefs.SetInt("RateCount", 0);
		}
		
		// Checked before this run's increment, so a count of 6 only takes effect the next time
		// Start runs.
		if(PlayerPrefs.GetInt("RateCount")>5)
		{
		Win = true;
		}
		
		if(PlayerPrefs.HasKey("NeverShow"))
		{
		Destroy(gameObject);	
		}
		
		if(Time.realtimeSinceStartup > 300 && Count == 0)
		{
		Count++;
		PlayerPrefs.SetInt("RateCount", PlayerPrefs.GetInt("RateCount") + 1);
		}
	}
	
	void Update () 
	{
		// Hides the window whenever vihod.globalgui is between 1 and 4.
		if (vihod.globalgui == 1 || vihod.globalgui == 3 || vihod.globalgui == 2 ||  vihod.globalgui == 4) 
		{
    	    Win = false;
    	}
	}
	
	void OnGUI () 
	{
		GUI.skin = skin;
		if(Win)
		{
		GUI.Window (21,new Rect (Screen.width/25, Screen.width/15 ,Screen.width/1.5f, Screen.height/1.2f),Rate,language.ThankYou,wind);
		}
	}
	
	void Rate ( int windowID) 
	{
		
		if(GUI.Button (new Rect (Screen.width/13, Screen.height/1.35f, Screen.width/7f, Screen.height/15f),language.cancel)) 
		{
		Win = false;
		vihod.globalgui = 0;
			// Cancel stores NeverShow only if the toggle is ticked; Rate below always stores it.
			if(Nshow)
			{
		    PlayerPrefs.SetInt("NeverShow", 1);
			}
		}
		
		if(GUI.Button (new Rect (Screen.width/2.1f, Screen.height/1.35f, Screen.width/7f, Screen.height/15f), language.Rate)) 
		{
		
		vihod.globalgui = 15;
		Application.OpenURL("https://play.google.com/store/apps/details?id=YOUR_APP_ID");
		Win = false;
		PlayerPrefs.SetInt("NeverShow", 1);
		
		}
		
		GUI.Label(new Rect(Screen.width/8f, Screen.height/6f, Screen.width/2.4f, Screen.height/5f),language.ThanksToBuyAndRate,text);
		GUI.Label(new Rect(Screen.width/8f, Screen.height/3.2f + Screen.height/20*4, Screen.width/2.4f, Screen.height/5f),language.NeverShowAgain,text);
		Nshow = GUI.Toggle (new Rect(Screen.width/2f, Screen.height/1.75f, Screen.width/30f, Screen.width/30f), Nshow, string.Empty, Toggle);
		GUI.DrawTexture (new Rect(Screen.width/5.5f, Screen.height/8f, Screen.width/3f, Screen.height/2.2f), Tex);
	}
}
