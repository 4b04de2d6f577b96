/*
 * While VideoTexture_Lite.OBBAllow is false, each GUI pass mutes all audio, sets this object's
 * GUITexture to TT and draws a notice with a quit button. The text is in Russian when the system
 * language is Russian, Ukrainian or Belarusian, and in English otherwise.
 */
using UnityEngine;

public class OBBNOTALLOW : MonoBehaviour {
	int lang;
	public GUIStyle style;
	public Texture2D TT;
	
	
	void Start () {
		style.fontSize=Screen.width/42;
		if(Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian){
			lang = 0;
		}else{
			lang=1;
		}
	}
	
	void OnGUI () {
		if(VideoTexture_Lite.OBBAllow==false){
			AudioListener.volume = 0;
			guiTexture.texture =TT;
			if(lang==0){
				// One style serves the label at width/42 and the button at width/24, so its size
				// is set again before each.
				style.fontSize=Screen.width/42;
				GUI.Label(new Rect(Screen.width/3/2.8f,Screen.height/4*2.8f,Screen.width/4*3,Screen.height),"Не вижу кэш игры. Пожалуйста, переустановите игру с Google Play. (В частности, повторная установка решает проблему.)",style);
				style.fontSize=Screen.width/24;
				if (GUI.Button(new Rect(Screen.width/3/2,Screen.height/8*7,Screen.width/3*2,Screen.height),"Выйти...", style)){
      				Application.Quit();
   				}
			}else{
				style.fontSize=Screen.width/42;
				GUI.Label(new Rect(Screen.width/3/2.8f,Screen.height/4*2.8f,Screen.width/4*3,Screen.height),"Expansion File (.OBB) is not available. Please, reinstall the game from Google Play. (Reinstalling will solve the problem.)",style);
				style.fontSize=Screen.width/24;
				if (GUI.Button(new Rect(Screen.width/3/2,Screen.height/8*7,Screen.width/3*2,Screen.height),"Quit...", style)){
      				Application.Quit();
   				}
			}
		}
		
	}
}
