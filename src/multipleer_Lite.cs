/*
 * Draws the multiplayer button and ties the multwin_Lite panel and camera target to
 * vihod.globalgui state 4. A click, accepted only while DisplayEF.Loading is true, enables the
 * panel and enters state 4. In that state the camera targets cam2 within 5 units of cam5,
 * otherwise cam1, and leaving the state disables the panel.
 */
using UnityEngine;

public class multipleer_Lite : MonoBehaviour
{
	public Texture T1;
	public Texture T2;
	public GUIStyle style;
	bool prav;
	
	void Start () 
	{
		prav = false;
	}
	
	void Update ()
	{
		style.fontSize = Screen.width / 36;
		if(Vector3.Distance(Camerago.trans.position,Camerago.cam5.transform.position) < 5f && prav == true)
		{
			Camerago.pos = Camerago.cam2;
		}
		
		
		if(Vector3.Distance(Camerago.trans.position,Camerago.cam5.transform.position) > 5f && prav == true)
		{
			Camerago.pos = Camerago.cam1;
		}
		
		if(vihod.globalgui != 4)
		{
			GetComponent<multwin_Lite>().enabled = false;
			multwin_Lite.serverListBool = false;
			prav = false;
		}
		else
		{
			prav = true;
		}
	}
	
	void OnGUI ()
	{

			GUI.color = guiTexture.color;
			if(GUI.Button ( new Rect(Screen.width / 2f + Screen.width / 4.5f,Screen.height/8 * 3,Screen.width / 4.5f,Screen.height/8), language.multiplayer,style) && DisplayEF.Loading)
			{
				GetComponent<multwin_Lite>().enabled = true;
				vihod.globalgui = 4;
			}
	}
}
