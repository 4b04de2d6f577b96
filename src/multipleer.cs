using UnityEngine;

public class multipleer : MonoBehaviour {
	public Texture T1;
	public Texture T2;
	public GUIStyle style;
	private bool prav;


	void Start () {
		prav = false;
	
	}
	
	// Update is called once per frame
	void Update () {
		style.fontSize = Screen.width / 36;
		// In the multiplayer state the camera glides to view 2 while it is within 5 units of view 5,
		// and to view 1 once it is further away.
		if(Vector3.Distance(Camerago.trans.position,Camerago.cam5.transform.position) < 5f && prav)
		{
			Camerago.pos = Camerago.cam2;
		}
		if(Vector3.Distance(Camerago.trans.position,Camerago.cam5.transform.position) > 5f && prav)
		{
				Camerago.pos = Camerago.cam1;
		}
		if(vihod.globalgui != 4f)
		{
			GetComponent<multwin>().enabled = false;
			prav = false;
		}
		else
		{
			// prav keeps the two-step camera route active only while the multiplayer state holds.
			prav = true;
		}
	
	}
	void OnGUI()
	{
		GUI.color = guiTexture.color;
		if(GUI.Button(new Rect(Screen.width/2f + Screen.width/4.5f, Screen.height/8*3 ,Screen.width/4.5f,Screen.height/8), language.multiplayer,style))
		{
			if(DisplayEF.Loading)
			{
			GetComponent<multwin>().enabled = true;
			vihod.globalgui = 4f;
			}
		}
	}
}
