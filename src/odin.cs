/*
 * Draws the single-fight button, which sets menu state 5, the Viborpers mode "odin" and w1. It
 * sets Viborpers_Lite the same way when Quality_Control.isLite holds. Update clears all three
 * Viborpers window flags outside states 5, 7 and 10, and aims the camera at view 6 in state 5.
 */
using UnityEngine;

public class odin : MonoBehaviour {
	public GUIStyle style;
	// Use this for initialization
	void Start () 
	{
			
	}
	
	// Update is called once per frame
	void Update () {
		style.fontSize = Screen.width / 36;
		// States 7 and 10 are the arcade and survival states, which also use Viborpers.w1, so the
		// flags are left alone there.
		if((vihod.globalgui != 5f) && (vihod.globalgui != 7f) && (vihod.globalgui != 10f))
		{
		Viborpers.w1 = false;
		Viborpers.w3 = false;
		Viborpers.w2 = false;
		}
		else
		{
			if(vihod.globalgui == 5f)
			{
				Camerago.pos = Camerago.cam6;
			}
		}
		
		
	}
	void OnGUI()
	{
		GUI.color = guiTexture.color;
		if(GUI.Button(new Rect(Screen.width/2f + Screen.width/4.5f, Screen.height/8 *2 ,Screen.width/4.5f,Screen.height/8), language.single,style))
		{
			if(DisplayEF.Loading)
			{
				Viborpers.rejim = "odin";
				vihod.globalgui = 5f;
				Viborpers.w1 = true;
				if (Quality_Control.isLite) { Viborpers_Lite.rejim = "odin"; Viborpers_Lite.w1 = true; }
			}
		}
		GUI.color = guiTexture.color;
		
	}
}
