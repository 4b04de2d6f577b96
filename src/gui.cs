using UnityEngine;

/// <summary>
/// Quit dialog on the "vihod" object, enabled by the Quit button: Yes quits, No returns to the
/// menu.
/// </summary>
public class gui : MonoBehaviour {
	public GUISkin skin;

	void OnGUI () {
		GUI.skin = skin;
		GUI.Window(1, new Rect(Screen.width/4, Screen.height/3, Screen.width/2, Screen.height/3), Dialog, language.shurequit);
	}

	void Dialog (int windowID) {
		if (GUI.Button(new Rect(Screen.width/12, Screen.height/6, Screen.width/7f, Screen.height/15f), language.yes)) {
			Application.Quit();
		}
		if (GUI.Button(new Rect(Screen.width/4, Screen.height/6, Screen.width/7f, Screen.height/15f), language.no)) {
			vihod.globalgui = 0;
		}
	}

	// vihod closes the dialog once the state has changed; the camera then goes back to the main view.
	void OnDisable () {
		Camerago.pos = Camerago.cam1;
	}
}
