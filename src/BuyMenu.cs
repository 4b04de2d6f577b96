/*
 * Shows a purchase window with a picture, text lines and Cancel and Buy buttons. Count is shared
 * by every instance and counts Start calls, so the window opens by itself from the second Start
 * onward. Update hides it while vihod.globalgui is 1 to 4. Cancel hides it and resets globalgui to
 * 0, while Buy sets globalgui to 15 and opens the store page.
 */
using UnityEngine;

public class BuyMenu : MonoBehaviour {
    public GUISkin skin;
    public static bool Win;
    public GUIStyle wind;
    public GUIStyle text;
    public Texture2D Tex;
    public GUIStyle text2;
    public static int Count;

	// Use this for initialization
	void Start () {
        // Integer division: at a width of 1248 text gets size 26 and wind gets 48; text2 then
        // copies text's size and font.
        text.fontSize = Screen.width / 48;
        wind.fontSize = Screen.width / 26;
        text2.fontSize = text.fontSize;
        text2.font = text.font;
        // Count only grows, so the first Start leaves Win false and each later one sets it true.
        if (Count > 0)
        {
            Win = true;
        }
        Count++;
	}
    void Update() {
        // Other globalgui values leave Win unchanged.
        if (vihod.globalgui == 1 || vihod.globalgui == 3 || vihod.globalgui == 2 || vihod.globalgui == 4)
        {
            Win = false;
        }
    }

    void OnGUI()
    {
        GUI.skin = skin;
        if (Win)
        {
            // Window 21 takes its contents from Buy and its title from language.ThankYou.
            GUI.Window(21, new Rect(Screen.width / 25, Screen.width / 15, Screen.width / 1.5f, Screen.height / 1.2f), Buy, language.ThankYou, wind);
        }
    }
    void Buy(int windowID)
    {
        // These rects are relative to the window, since Buy runs as its callback; both buttons
        // share the row at height / 1.35.
        if (GUI.Button(new Rect(Screen.width / 13, Screen.height / 1.35f, Screen.width / 7f, Screen.height / 15f), language.cancel))
        {
            Win = false;
            vihod.globalgui = 0;
        }
        if (GUI.Button(new Rect(Screen.width / 2.1f, Screen.height / 1.35f, Screen.width / 7f, Screen.height / 15f), language.Buy))
        {
            vihod.globalgui = 15;

            if (Application.platform == RuntimePlatform.Android)
            {
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game");
            }
            else
            {
                Application.OpenURL("https://itunes.apple.com/us/app/example-game/idAPP_ID?l=ru&ls=1&mt=8");
            }
        }
        GUI.Label(new Rect(Screen.width / 8f, Screen.height / 8.85f, Screen.width / 2.4f, Screen.height / 5f), language.BuyText, text);

        // The four BuyText lines start at height / 3.2 and step by height / 20 (integer). At
        // height 800 they sit at 250, 290, 330 and 370, and RememberBuy follows at 410.
        GUI.Label(new Rect(Screen.width / 8f, Screen.height / 3.2f, Screen.width / 2.4f, Screen.height / 5f), language.BuyText1,text2);
        GUI.Label(new Rect(Screen.width / 8f, Screen.height / 3.2f + Screen.height / 20, Screen.width / 2.4f, Screen.height / 5f), language.BuyText2, text2);
        GUI.Label(new Rect(Screen.width / 8f, Screen.height / 3.2f + Screen.height / 20 * 2, Screen.width / 2.4f, Screen.height / 5f), language.BuyText3, text2);
        GUI.Label(new Rect(Screen.width / 8f, Screen.height / 3.2f + Screen.height / 20 * 3, Screen.width / 2.4f, Screen.height / 5f), language.BuyText4, text2);

        GUI.Label(new Rect(Screen.width / 8f, Screen.height / 3.2f + Screen.height / 20 * 4, Screen.width / 2.4f, Screen.height / 5f), language.RememberBuy, text);
        // Drawn after the labels, so the texture covers them where the rects overlap.
        GUI.DrawTexture(new Rect(Screen.width / 5.5f, Screen.height / 8f, Screen.width / 3f, Screen.height / 2.2f), Tex);

    }
}
