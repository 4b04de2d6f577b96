/*
 * Draws the survival button, which sets menu state 10 and opens SurvWindow through its static Win
 * flag. Update closes that window in any other state and aims the camera at view 7.
 */
using UnityEngine;

public class survi : MonoBehaviour {
	public GUIStyle style;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		style.fontSize = Screen.width / 36;
		if(vihod.globalgui != 10f)
		{
			SurvWindow.Win = false;
		}
		else
		{
			Camerago.pos = Camerago.cam7;
		}
		
	
		
	}
	void OnGUI()
	{
		GUI.color = guiTexture.color;
		if(GUI.Button(new Rect(Screen.width/2f + Screen.width/4.5f, Screen.height/8*3 ,Screen.width/4.5f,Screen.height/8), language.survival,style))
		{
			if(DisplayEF.Loading)
			{
				SurvWindow.Win = true;
				vihod.globalgui = 10f;
			}
		}
	
	}

}
