/*
 * Turns one finger on the left of the screen into a thumbstick. Start lays out a base, a knob and
 * a small centre square as offsets from the screen centre. Update drags the knob under a touch,
 * keeps it within a circle around the base and derives the static outputs osx, osy, centre and usl
 * from it. Rise reveals the base once the cutscene counter allows.
 */
using UnityEngine;

public class peredvijv2 : MonoBehaviour {
	public static GUITexture sens3;
	public static GUITexture sens31;
	private float scrshir;
	private float scrvis;
	private static Rect defaultRect;
	private static Rect defaultRect2;
	public static float osx;
	public static float osy;
	private bool pr;
	public static bool usl;
	public static bool centre;
	private int fid = -1;
	private Rect granica;
	private Rect pix;
	private GUITexture empty;
	private Vector2 center;
	private Vector2 minus;
	// Use this for initialization

	void Start () {
		// Each of these objects must exist under its name, or Start stops with a null reference.
		sens3 = GameObject.Find ("sens3").GetComponent<GUITexture> ();
		sens31 = GameObject.Find ("sens31").GetComponent<GUITexture> ();
		empty = GameObject.Find ("sens32").GetComponent<GUITexture> ();
		scrshir = Screen.width;
		scrvis = Screen.height;
		// 0.5 is the neutral horizontal value, and it is restored when the stick's finger lifts.
		osx = .5f;
		defaultRect = sens3.pixelInset;
		defaultRect.width  = scrshir/36;
		defaultRect.height = scrshir/36;
		sens3.pixelInset = defaultRect;
		pr = false;
		// The touch zone is half the width wide and 1.2 heights tall, centred at a fifth of the
		// width; at 800x480 it spans x -40..360 and y -48..528.
		granica = new Rect (0,0,scrshir/2,scrvis*1.2f);
		granica.center = new Vector2 (scrshir/5,scrvis/2);
		pix = new Rect (-99999,-99999,Screen.width/5,Screen.width/5);
		sens31.pixelInset = pix;
		// The base's final inset is a width/5 square centred at (-width/3.2, -height/4) from the
		// screen centre, and it replaces the one set above; it starts fully transparent.
		Rect defaultRect2 = new Rect ();
		defaultRect2.center = granica.center;
		defaultRect2.width  = Screen.width/5;
		defaultRect2.height = Screen.width/5;
		defaultRect2.center = new Vector2 (-scrshir/3.2f,-scrvis/4);
		sens3.pixelInset = defaultRect2;
		sens3.color = new Color (sens3.color.r,sens3.color.g,sens3.color.b,0);
		// At 800 wide with the base centred at (-250,-120), center is (-300,-170), the corner of a
		// width/8 square on the base, and minus is 30.
		center = new Vector2 (sens3.pixelInset.center.x - (Screen.width/8)/2,sens3.pixelInset.center.y - (Screen.width/8)/2);
		minus = new Vector2((Screen.width/5)/2 - (Screen.width/8)/2,(Screen.width/5)/2 - (Screen.width/8)/2);
		InvokeRepeating ("Rise",0,.04f);
	}
	void Rise(){
		if (cutscenes.poryadok >= 5) {
			sens3.color = new Color (sens3.color.r,sens3.color.g,sens3.color.b, .35f);
			CancelInvoke("Rise");
		}
	}

	// Update is called once per frame
	void Update () {
	
		for (int i = 0, countness = Input.touchCount; i < countness; i++) {
			Touch touch = Input.GetTouch (i);
			if(granica.Contains (touch.position))
			{
				pix.x = Mathf.Clamp(touch.position.x - scrshir/ 2 - sens3.pixelInset.width/2,granica.xMin - scrshir/2,granica.xMax - scrshir/2);
				pix.y = Mathf.Clamp(touch.position.y - scrvis/ 2 - sens3.pixelInset.height/2,granica.yMin - scrvis/1.7f,granica.yMax - scrvis/2);
				// This is the knob centre minus the base centre, limited to width/16 (50 px at 800
				// wide) and then turned back into a corner, so the knob never goes further from
				// the base than that.
				Vector2 pix2 = new Vector2 (pix.x, pix.y) - center + minus;
				pix2 = center - minus + Vector2.ClampMagnitude(pix2,(Screen.width/8)/2);
				pix = new Rect(pix2.x,pix2.y, (Screen.width/5),(Screen.width/5));
				sens31.pixelInset =pix;
				// osx is 0.5 at rest and shifts by 1 for each width/30 px of horizontal offset;
				// osy grows as the knob goes below the base.
				osx = (sens31.pixelInset.center.x - sens3.pixelInset.center.x) / (Screen.width/30f) + 0.5f;
				osy = (sens3.pixelInset.center.y - sens31.pixelInset.center.y) / (Screen.width/5f);
				empty.pixelInset = new Rect(sens3.pixelInset.x + sens3.pixelInset.width/2 - (Screen.width/8)/2 , sens3.pixelInset.y + sens3.pixelInset.height/2 - (Screen.width/8)/2 , Screen.width/8 , Screen.width/8);
				centre = empty.HitTest (touch.position);
				// With several fingers in the zone, the last one in the loop sets the knob and
				// fid.
				fid = touch.fingerId;
			}
			// The knob snaps back when the stick's finger lifts, inside the zone or out of it.
			if(touch.phase == TouchPhase.Ended && touch.fingerId == fid)
			{
				pix = new Rect(center.x, center.y, (Screen.width/8),(Screen.width/8));
				sens31.pixelInset =pix;
			}
			// The stick's finger lifting resets every output; another finger's leaves them.
			if(touch.phase == TouchPhase.Ended && touch.fingerId == fid)
			{
				centre = false;
				usl = false;
				osx = .5f;
				osy = 0;
			}
			else
			{
				// usl is decided by the last touch in the frame; with no touches this loop does
				// not run and all outputs keep their values.
				usl = true;
			}
		}
	}
}
