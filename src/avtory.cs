/*
 * Draws the credits button, which sets menu state 3 and enables the avtoriii component. Update
 * disables that component in any other state and keeps the camera at view 3 while in state 3.
 */
using UnityEngine;

public class avtory : MonoBehaviour {
	public GUIStyle style;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		style.fontSize = Screen.width / 34;
		if(vihod.globalgui != 3f)
		{
			GetComponent<avtoriii>().enabled = false;
		}
		else
		{
			Camerago.pos = Camerago.cam3;
		}
	
		
	
	}
	void OnGUI()
	{
		GUI.color = guiTexture.color;
		if(GUI.Button(new Rect(Screen.width/2f + Screen.width/4.5f, Screen.height/8*5 ,Screen.width/4.5f,Screen.height/8), language.credits,style))
		{
			if(DisplayEF.Loading)
			{
				vihod.globalgui = 3f;
				GetComponent<avtoriii>().enabled = true;
			}
		}
	
	}

}
