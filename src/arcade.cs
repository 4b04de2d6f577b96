/*
 * Draws the arcade button, which enters menu state 7 and requests the arcade selection. Update
 * clears Viborpers.w1 outside states 5, 7 and 10, and aims the camera at view 1 in state 7.
 */
using UnityEngine;

public class arcade : MonoBehaviour {
	public GUIStyle style;
	// Use this for initialization
	void Start () 
	{
			
	}
	
	// Update is called once per frame
	void Update () 
	{
		style.fontSize = Screen.width / 30;
		if((vihod.globalgui != 7f) && (vihod.globalgui != 5f) && (vihod.globalgui != 10f))
		{
			Viborpers.w1 = false;
		}
		else
		{
			if(vihod.globalgui == 7f)
			{
				Camerago.pos = Camerago.cam1;
			}
		}
		
	
	}
	void OnGUI()
	{
		// The button tint follows this object's guiTexture colour, so the button fades with the
		// menu animation.
		GUI.color = guiTexture.color;
	if(GUI.Button(new Rect(Screen.width/2f + Screen.width/4.5f, Screen.height/8 ,Screen.width/4.5f,Screen.height/8), language.arcade,style))
	{
		if(DisplayEF.Loading)
		{
			Viborpers.rejim = "arcad";
			vihod.globalgui = 7f;
			Viborpers.w1 = true;
		}
	}
	GUI.color = guiTexture.color;
	
}

}
