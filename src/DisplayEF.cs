/*
 * Drives a full-screen fade overlay that survives scene loads. Static methods called from other
 * scripts set the shared alpha one step at a time, or fade tagged GUITextures, and Update applies
 * the shared colour, texture and size to the GUITexture each frame. After a level change, Update
 * fades the overlay back out, restores menu items to full alpha, and disables the overlay once it
 * is nearly clear. Loading is true while the alpha read at the start of the frame is at most 0.1.
 */
using UnityEngine;

public class DisplayEF : MonoBehaviour
{
    #region ЗАГОТОВКА
    Rect pos;
    /// <summary>
    /// Static like the other fields, so all callers share one overlay; its alpha is written by the
    /// static methods and copied to the GUITexture in Update.
    /// </summary>
    static Color col;
    static float alf;
    static float Transparent;
    static float persalf;
    static float VSalf;
    static bool turnon;
    /// <summary>
    /// Level index on which the last fade-out finished; it starts at 0, so any other loaded level
    /// starts the fade-out in Update.
    /// </summary>
    int loadedlev;
    public static bool Loading;
    public Texture2D black;
    public Texture2D white;
	
	
    /// <summary>
    /// Picks the white texture instead of the black one; only the four-argument Zatemnenie sets it
    /// to true.
    /// </summary>
    static bool anotheColor;
    #endregion
    GUITexture guitex;
    void Start () {

        col = new Color(1, 1, 1, 1);
        guitex = guiTexture;
        // Keeps the overlay alive across level loads so the fade-out after a load can run.
        DontDestroyOnLoad(this);
        pos = new Rect(Screen.width / 2, Screen.height / 2, Screen.width * 2, Screen.height * 2);

    }
	
	// Update is called once per frame
    void Update()
    {
        // Rebuilt every frame so the inset follows changes in screen size.
        pos = new Rect(Screen.width / 2, Screen.height / 2, Screen.width * 2, Screen.height * 2);
        guitex.pixelInset = pos;
        guitex.color = col;

        // Captured before the fade-out below changes col.a, so Zatemnenie() and Loading reflect
        // the alpha at frame start.
        Transparent = col.a;
        if (Application.loadedLevel != loadedlev)
        {
            foreach (GameObject go in GameObject.FindGameObjectsWithTag("menuitem"))
            {

                GUITexture tex = go.guiTexture;
                tex.color = new Color(tex.color.r, tex.color.g, tex.color.b, 1);
            }
            // Removes a fixed share of the remaining alpha each frame; e.g. with fixedDeltaTime
            // 0.025, each frame takes away 7.5% until the alpha is at most 0.05 and snaps to 0.
            col.a = Mathf.Lerp(col.a, 0, Time.fixedDeltaTime * 3);

            if (col.a <= 0.05f)
            {
                col.a = 0;
                guitex.enabled = false;
                loadedlev = Application.loadedLevel;
            }
            // Clearing turnon keeps the block below from re-enabling the overlay until a fade-in
            // call sets it again.
            turnon = false;
        }
        if (turnon)
        {
            guitex.enabled = true;
        }

        if (Transparent > 0.1f)
        {
            Loading = false;
        }
        else
        {
            Loading = true;
        }
        if (anotheColor)
        {
            guitex.texture = white;
        }
        else
        {
            guitex.texture = black;
        }
    }

    /// <summary>
    /// Each call moves one step, so callers repeat it. Unless quickly is set, menu items are eased
    /// toward alpha 0 first, and col.a is eased toward 1 only once the last item seen is at or
    /// below 0.1, or when menuitems is false. quickly sets alpha 1 at once.
    /// </summary>
    public static void Zatemnenie(float time, bool menuitems, bool quickly)//Для главного меню
    {
        anotheColor = false;
        if(!turnon)
        {
            turnon = true;
        }
        if (menuitems==true&&!quickly)
        {
            foreach (GameObject go in GameObject.FindGameObjectsWithTag("menuitem"))
            {
                go.guiTexture.color = new Color(go.guiTexture.color.r, go.guiTexture.color.g, go.guiTexture.color.b, Mathf.Lerp(go.guiTexture.color.a, 0, Time.fixedDeltaTime * 5 * time));
                // alf holds only the last item's alpha, and keeps its old value when no object
                // carries the tag.
                alf = go.guiTexture.color.a;
            }
        }
        if (menuitems == false || alf <= 0.1f)
        {
            
            if(!quickly)
            {
                col.a = Mathf.Lerp(col.a, 1, Time.fixedDeltaTime * 2 * time);
            }
            
        }
        if(quickly)
        {
            col.a = 1f;
        }
		
    }
    /// <summary>
    /// Same steps as the three-argument version, but also picks the white or black overlay texture.
    /// </summary>
    public static void Zatemnenie(float time, bool menuitems, bool quickly,bool WHITE)//Перегрузка для сцены туториала
    {
        anotheColor = WHITE;
        if (!turnon)
        {
            turnon = true;
        }
        if (menuitems == true && !quickly)
        {
            foreach (GameObject go in GameObject.FindGameObjectsWithTag("menuitem"))
            {
                go.guiTexture.color = new Color(go.guiTexture.color.r, go.guiTexture.color.g, go.guiTexture.color.b, Mathf.Lerp(go.guiTexture.color.a, 0, Time.fixedDeltaTime * 5 * time));
                alf = go.guiTexture.color.a;
            }
        }
        if (menuitems == false || alf <= 0.1f)
        {

            if (!quickly)
            {
                col.a = Mathf.Lerp(col.a, 1, Time.fixedDeltaTime * 2 * time);
            }

        }
        if (quickly)
        {
            col.a = 1f;
        }

    }
    public static float Zatemnenie()
    {
        return Transparent;
    }
    /// <summary>
    /// Eases every object with the tag one step toward alpha 0 and returns the last one's alpha, or
    /// 0 when none exist.
    /// </summary>
    public static float Zatemnenie(string Tag, float time)//Для окна загрузки
    {

        float Z = 0;
        foreach (GameObject go in GameObject.FindGameObjectsWithTag(Tag))
        {
            go.guiTexture.color = new Color(go.guiTexture.color.r, go.guiTexture.color.g, go.guiTexture.color.b, Mathf.Lerp(go.guiTexture.color.a, 0, Time.fixedDeltaTime * 5 * time));
            Z = go.guiTexture.color.a;

        }

        return Z;
    }
    /// <summary>
    /// Same as the tag fade-out, but eases toward alpha 1.
    /// </summary>
    public static float Poyavlenie(string Tag, float time)
    {
        float Z = 0;
        foreach (GameObject go in GameObject.FindGameObjectsWithTag(Tag))
        {

            go.guiTexture.color = new Color(go.guiTexture.color.r, go.guiTexture.color.g, go.guiTexture.color.b, Mathf.Lerp(go.guiTexture.color.a, 1, Time.fixedDeltaTime * 5 * time));
            Z = go.guiTexture.color.a;
        }
        return Z;
    }
    /// <summary>
    /// Eases the overlay alpha one step toward 0 and returns the new value.
    /// </summary>
    public static float Poyavlenie(float time)//Для экрана появления
    {
        
            col.a = Mathf.Lerp(col.a, 0, Time.fixedDeltaTime * 2 * time);
        
        return col.a;
    }
    /// <summary>
    /// Like the tag fade-out, but destroys each object whose alpha has dropped below 0.01.
    /// </summary>
    public static float Udalenie(string Tag, float time)//Для сцены загрузки
    {

        float Z = 0;
        foreach (GameObject go in GameObject.FindGameObjectsWithTag(Tag))
        {

            go.guiTexture.color = new Color(go.guiTexture.color.r, go.guiTexture.color.g, go.guiTexture.color.b, Mathf.Lerp(go.guiTexture.color.a, 0, Time.fixedDeltaTime * 5 * time));
            Z = go.guiTexture.color.a;
            if (Z < 0.01f)
            {
                Destroy(go);
            }
        }
        return Z;
    }
}
