/*
 * Shows the fight count stored under the FN preference in a GUIText tinted from the object's
 * GUITexture, and deactivates the object while the count is 0. It also draws a survival label when
 * SurvCount exists and is nonzero.
 */
using UnityEngine;

public class FightNum : MonoBehaviour {
    GUIText tex;
    GUITexture textur;
    public GUIStyle text;
	Rect rect;
	// Use this for initialization
	void Start () 
    {
		tex = guiText;
        textur = guiTexture;
        // Seeds FN with 0 on first run, which makes Update deactivate the object.
        if(!PlayerPrefs.HasKey("FN"))
        {
        PlayerPrefs.SetInt("FN", 0);
        }
        text.fontSize = Screen.width/40;
        rect = new Rect(Screen.width - Screen.width/5f, 0 + Screen.height/45, Screen.width/10, Screen.width/10);
	}
	
	// Update is called once per frame
	void Update () 
    {
        tex.color = textur.color*2;
        if(PlayerPrefs.GetInt("FN")==0)
        {
            tex.enabled = false;
            gameObject.SetActive(false);
        }
        tex.text = language.fightsnum + PlayerPrefs.GetInt("FN");
        tex.fontSize = Screen.width/48;
        tex.pixelOffset = new Vector2(Screen.width/3.3f, Screen.height / 2.38f);
	}
    void OnGUI()
    {
        if(PlayerPrefs.HasKey("SurvCount")&&PlayerPrefs.GetInt("SurvCount")!=0)
        {
            GUI.color = textur.color;

            GUI.Label(rect, language.survival + ": " + PlayerPrefs.GetInt("SurvCount"), text);
        }
    }
}
