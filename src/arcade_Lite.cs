/*
 * Draws an arcade button and keeps shared menu flags in step with vihod.globalgui. A click counts
 * only while DisplayEF.Loading is true, and it sets Viborpers.rejim to "arcad" and globalgui to 7.
 * Update then moves Camerago to cam1 and, for states 7 and 10, opens BuyMenu and clears the
 * Viborpers_Lite window flags.
 */
using UnityEngine;

public class arcade_Lite : MonoBehaviour
{
	public GUIStyle style;
	void Start ()
	{
	}
	
	void Update ()
	{		
		style.fontSize = Screen.width / 30;
		if(vihod.globalgui != 7 && vihod.globalgui != 5 && vihod.globalgui != 10)
		{
			Viborpers_Lite.w1 = false;
		}
		if(vihod.globalgui == 7)
		{
			Camerago.pos = Camerago.cam1;
		}
		
		if(vihod.globalgui == 7 || vihod.globalgui == 10)
		{
			BuyMenu.Win = true;
			Viborpers_Lite.w1 = false;
			Viborpers_Lite.w2 = false;
			Viborpers_Lite.w3 = false;
		}
		else
		{
			BuyMenu.Win = false;
		}
	}
	
	
	void OnGUI ()
	{
			GUI.color = guiTexture.color;
			if(GUI.Button( new Rect( Screen.width / 2f + Screen.width / 4.5f,Screen.height/8,Screen.width / 4.5f,Screen.height/8), language.arcade,style) && DisplayEF.Loading)
			{	
				Viborpers.rejim = "arcad";
				vihod.globalgui = 7;
				Viborpers.w1 = true;
			}
			GUI.color = guiTexture.color;
	}
}
