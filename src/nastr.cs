/*
 * Draws the settings button, which sets menu state 2 and enables the nastoykigui component. Update
 * disables that component in any other state and aims the camera at view 4 while in state 2.
 */
using UnityEngine;

public class nastr : MonoBehaviour {
	public GUIStyle style;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		style.fontSize = Screen.width / 36;
		if(vihod.globalgui != 2f)
		{
			GetComponent<nastoykigui>().enabled = false;
		}
		else
		{
			Camerago.pos = Camerago.cam4;
		}

		
		}
	void OnGUI()
	{
		GUI.color = guiTexture.color;
		if(GUI.Button(new Rect(Screen.width/2f + Screen.width/4.5f, Screen.height/8*4 ,Screen.width/4.5f,Screen.height/8), language.setting,style))
		{
			if(DisplayEF.Loading)
			{
				GetComponent<nastoykigui>().enabled = true;
				vihod.globalgui = 2f;
			}
		}
		
	}
}
