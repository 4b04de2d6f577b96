using UnityEngine;

public class avtoriii : MonoBehaviour {

	public GUISkin skin;
	Rect RepRect;
	bool press;
	float otstup;
	public Texture2D Rep;
	
	void OnGUI()
	{
		GUI.skin = skin;
		// Window contents are drawn after OnGUI returns, so otstup and RepRect set below are
		// already current when WindowFunction runs.
		GUI.Window(0, new Rect (Screen.width/25,Screen.width/15,Screen.width/1.5f,Screen.height/1.2f), WindowFunction, language.authors);
		otstup = Screen.width/40;
		RepRect = new Rect(Screen.width/2.4f,Screen.width/20 + otstup*4,Screen.width/6f,Screen.width/6f);
	}
	void WindowFunction(int windowID)
	{
		GUI.Label(new Rect (Screen.width/20,Screen.width/20, Screen.width, Screen.width), language.Av1);
		GUI.Label(new Rect (Screen.width/20,Screen.width/20 + otstup, Screen.width, Screen.width), language.Av2);
		GUI.Label(new Rect (Screen.width/20,Screen.width/20 + otstup*2, Screen.width, Screen.width), language.Av3);
		GUI.Label(new Rect (Screen.width/20,Screen.width/20 + otstup*4, Screen.width/2.8f, Screen.width), language.Av4);
		GUI.DrawTexture(RepRect, Rep);
		// press latches so a held touch opens the link only once; it is cleared again as soon as a
		// touch lies outside the image or no finger is down.
		for(var i =0;i<Input.touchCount;i++)
		{
			var touch = Input.touches[i];
			// Touches count from the screen's bottom left; RepRect is in the window's GUI space.
			var pos = GUIUtility.ScreenToGUIPoint(new Vector2(touch.position.x, Screen.height - touch.position.y));
			if(RepRect.Contains(pos) && !press)
			{
				Application.OpenURL("http://vk.com/examplestudio");
				press=true;
			}
			else if(!RepRect.Contains(pos))
			{
				press=false;
				
			}
			
		}
		if(Input.touchCount == 0) press=false;
	}
}
