/*
 * Draws a store button on the GUI layer. Two invisible strips open the store page for the running
 * platform. A third button, labelled with language.Getfull, does nothing when clicked.
 */
using UnityEngine;

public class BuyButton : MonoBehaviour {
    public GUIStyle style;
    public GUIStyle empty;
    Rect rect;
    Rect emptyRect;
    void Start()
    {
        // Sizes scale with screen width. At 1020 pixels both rects are 300 by 300, and emptyRect
        // starts at (102, 102).
        rect = new Rect(0, 0, Screen.width / 3.4f, Screen.width / 3.4f);
        emptyRect = new Rect(Screen.width / 10f, Screen.width / 10f, Screen.width / 3.4f, Screen.width / 3.4f);
        style.fontSize = Screen.width / 32;
    }
    void OnGUI() {
        // The callback pokr draws nothing, so this only paints the empty style over emptyRect.
        GUI.Window(100, emptyRect, pokr, string.Empty, empty);
        // Left column w/10 wide and top row w/10 tall; a click on either opens the store link,
        // with every non-Android platform getting the second link.
        if (GUI.Button(new Rect(0, 0, Screen.width / 10f, Screen.width / 3.4f), string.Empty, empty) || GUI.Button(new Rect(Screen.width / 10f, 0, Screen.width / 3.4f, Screen.width / 10f), string.Empty, empty))
        {
            if (Application.platform == RuntimePlatform.Android) {
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game");
            } else {
                Application.OpenURL("https://itunes.apple.com/us/app/example-game/idAPP_ID?l=ru&ls=1&mt=8");
            }

        }
        if (GUI.Button(rect, language.Getfull, style))
        {
           
        }
    }
    void pokr(int id) {

    }
}
