/*
 * Draws the tutorial button, which sets menu state 11 and raises tutwin.Win. Update lowers that
 * flag in any other state and aims the camera at view 8 while in state 11.
 */
using UnityEngine;

public class tutorial : MonoBehaviour {
	public GUIStyle style;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		style.fontSize = Screen.width / 36;
		if(vihod.globalgui != 11f)
		{
			tutwin.Win = false;
		}
		else
		{
			Camerago.pos = Camerago.cam8;
		}
	
	}
	void OnGUI()
	{
		GUI.color = guiTexture.color;
		if(GUI.Button(new Rect(Screen.width/2f + Screen.width/4.5f, Screen.height/8*4 ,Screen.width/4.5f,Screen.height/8), language.tutorial,style))
		{
			if(DisplayEF.Loading)
			{
				vihod.globalgui = 11f;
				tutwin.Win = true;
			}
		}
	
	}
}
