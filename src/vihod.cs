/*
 * Owns globalgui, the menu state that every menu script reads and sets. Draws the quit button,
 * which sets state 1 and enables the gui component. Update disables that component outside state
 * 1. In state 1 it aims the camera at view 5 when within 5 units of it, and at view 1 otherwise.
 */
using UnityEngine;

public class vihod : MonoBehaviour {
	public GUIStyle style;
	private bool prav;
	public static float globalgui;
	void Start () 
	{
		// 0 matches none of the states the menu buttons set, so no submenu is active at start.
		globalgui = 0;
		prav = false;
	
	}
	
	// Update is called once per frame
	void Update () {
		style.fontSize = Screen.width / 34;
		
		if(Vector3.Distance(Camerago.trans.position,Camerago.cam5.transform.position) < 5f && prav)
		{
			Camerago.pos = Camerago.cam5;
		}
		if(Vector3.Distance(Camerago.trans.position,Camerago.cam5.transform.position) > 5f && prav)
						{
								Camerago.pos = Camerago.cam1;
						}
				
		if(globalgui != 1)
		{
			GetComponent<gui>().enabled = false;
			prav = false;
		}
		else
		{
			prav = true;
		}
	
		
	}
	void OnGUI()
	{
	GUI.color = guiTexture.color;
	if(GUI.Button(new Rect(Screen.width/2f + Screen.width/4.5f, Screen.height/8*6 ,Screen.width/4.5f,Screen.height/8), language.quit,style))
	{
		if(DisplayEF.Loading)
		{
			GUI.enabled = true;
			GetComponent<gui>().enabled = true;
			globalgui = 1f;
	}
	}
	GUI.color = guiTexture.color;
	
	}

}
