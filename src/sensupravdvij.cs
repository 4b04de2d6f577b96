/*
 * Turns touches in a zone on the left edge into a floating eight-way pad and publishes the result
 * as static flags for other scripts to read. A finger that comes down in the zone moves the knob
 * sens3 under it, and eight buttons are laid out around the knob. On every frame, the buttons
 * under that finger set the direction flags. Start must run before Update, because it finds every
 * texture by name and sizes the knob that the whole layout is built from.
 */
using UnityEngine;

public class sensupravdvij : MonoBehaviour {
	
	/// <summary>
	/// Knob under the pad finger; every other button's rectangle is derived from its pixelInset.
	/// </summary>
	public static GUITexture sens3;
	public static GUITexture sens31;
	public static GUITexture sens32;
	
	public static GUITexture sens33;
	public static GUITexture sens34;
	
	public static GUITexture sens35;
	public static GUITexture sens36;
	public static GUITexture sens37;
	public static GUITexture sens38;
		
		
	private static Rect defaultRect = new Rect();
	private static Rect defaultRect2 = new Rect();
	
	private static Vector2 guiTouchOffset;
	
	private float scrshir;
	private float scrvis;
	
	public static bool vpered;
	public static bool nazad;
	
	public static bool vperedpr;
	public static bool nazadpr;
	
	public static bool vniz;
	public static bool usl;
	
	public static int count;
	/// <summary>
	/// Starts at 0, so before any touch begins in the zone the finger with id 0 drives the flags.
	/// </summary>
	private int fid;
	
	public static Touch touch;


	// Use this for initialization
	void Start ()
	{
		sens3 = GameObject.Find("sens3").GetComponent<GUITexture>();
		sens31 = GameObject.Find("sens31").GetComponent<GUITexture>();
		sens32 = GameObject.Find("sens32").GetComponent<GUITexture>();
		
		sens33 = GameObject.Find("sens33").GetComponent<GUITexture>();
		sens34 = GameObject.Find("sens34").GetComponent<GUITexture>();
		
		sens35 = GameObject.Find("sens35").GetComponent<GUITexture>();
		sens36 = GameObject.Find("sens36").GetComponent<GUITexture>();
		sens37 = GameObject.Find("sens37").GetComponent<GUITexture>();
		sens38 = GameObject.Find("sens38").GetComponent<GUITexture>();
			
		// Screen size is read only here, so the zone and the layout keep the size from the first
		// frame even if the screen changes later.
		scrshir = Screen.width;
		scrvis = Screen.height;
		defaultRect = sens3.pixelInset;
		// The knob is a square one fifteenth of the screen width, 85.3 px at 1280 wide; the button
		// offsets below are built around this size.
		defaultRect.width = scrshir/15;
		defaultRect.height = scrshir/15;
		sens3.pixelInset = defaultRect;
		
	}
	


	
	// Update is called once per frame
	void Update ()
	{
		int t = Input.touchCount;
		for (int i = 0; i < t; i++)
		{
			Touch touch = Input.GetTouch(i);
			
			if(Input.GetKey(KeyCode.B)){}
			
			// The zone is a third of the width and the full height, centred at a seventh of the
			// width, so it reaches past the left edge: at 1280 wide, x runs from −30.5 to 396.2.
			Rect granica = new Rect(0, 0, scrshir/3, scrvis);
    		granica.center = new Vector2(scrshir/7, scrvis/2);
			Rect pix = sens3.pixelInset;
    		if(granica.Contains(touch.position)){
    			if (Input.GetTouch(i).phase == TouchPhase.Began){
	        			fid = touch.fingerId;
						// GUITexture insets are measured from the screen centre, so half the
						// screen size is subtracted and the knob is clamped to the zone. Example:
						// at 1280×720, a touch at x=100 gives 100−640−42.7 = −582.7, inside the
						// range −670.5 to −243.8.
						pix.x = Mathf.Clamp(touch.position.x - scrshir/2 - sens3.pixelInset.width/2,granica.xMin - scrshir/2,granica.xMax - scrshir/2);
			    		pix.y = Mathf.Clamp(touch.position.y - scrvis/2 - sens3.pixelInset.height/2,granica.yMin - scrvis/2,granica.yMax - scrvis/2);
		    			sens3.pixelInset = pix;
						// The left button is widened by a tenth of the width and shifted left by a
						// sixth, which puts its right edge exactly on the knob's left edge (−1/6 +
						// 1/15 + 1/10 = 0 of the width).
						sens31.pixelInset = new Rect(sens3.pixelInset.x - scrshir/6, 
													sens3.pixelInset.y, 
													sens3.pixelInset.width + scrshir/10,
													sens3.pixelInset.height);
					
						// The right button starts at the knob's right edge, because the knob is
						// one fifteenth of the width wide.
						sens32.pixelInset = new Rect(sens3.pixelInset.x + scrshir/15, 
													sens3.pixelInset.y, 
													sens3.pixelInset.width + scrshir/10,
													sens3.pixelInset.height);
					
						// The top row sits a ninth of the width above the knob, which leaves a gap
						// of 142.2 − 85.3 = 56.9 px at 1280 wide.
						sens33.pixelInset = new Rect(sens3.pixelInset.x - scrshir/9, 
													sens3.pixelInset.y + scrshir/9, 
													sens3.pixelInset.width,
													sens3.pixelInset.height);
					
						sens34.pixelInset = new Rect(sens3.pixelInset.x + scrshir/9, 
													sens3.pixelInset.y + scrshir/9, 
													sens3.pixelInset.width,
													sens3.pixelInset.height);
					
						sens35.pixelInset = new Rect(sens3.pixelInset.x, 
													sens3.pixelInset.y + scrshir/9, 
													sens3.pixelInset.width,
													sens3.pixelInset.height);
					
						// The bottom row is taller by an eighteenth of the width and ends a 360th
						// of the width below the knob (−1/8 + 1/15 + 1/18), which is 3.6 px at
						// 1280 wide.
						sens36.pixelInset = new Rect(sens3.pixelInset.x, 
													sens3.pixelInset.y - scrshir/8, 
													sens3.pixelInset.width,
													sens3.pixelInset.height + scrshir/18);
					
						sens37.pixelInset = new Rect(sens3.pixelInset.x + scrshir/15, 
													sens3.pixelInset.y - scrshir/8, 
													sens3.pixelInset.width + scrshir/10,
													sens3.pixelInset.height + scrshir/18);
					
						sens38.pixelInset = new Rect(sens3.pixelInset.x - scrshir/6, 
													sens3.pixelInset.y - scrshir/8, 
													sens3.pixelInset.width + scrshir/10,
													sens3.pixelInset.height + scrshir/18);	
		    	}
				
    		}
			// When the right button's right edge passes the zone's x, the three right-hand buttons
			// are parked at zero size, 100000 px right of the knob. After that the test stays
			// true, so they remain parked unless a later layout puts that edge back left of that
			// x.
			if (sens32.pixelInset.xMax > granica.x){
				defaultRect2.x = sens3.pixelInset.x + 100000; 
				sens32.pixelInset = defaultRect2;
				sens34.pixelInset = defaultRect2;
				sens37.pixelInset = defaultRect2;


			}
		    if((granica.Contains(touch.position))){}
				
			// The flags come from the finger that last came down on the pad; another finger
			// leaves them as they are.
			if(touch.fingerId == fid){
				// usl is true only on the frame this finger ends or is cancelled.
				usl = touch.phase == TouchPhase.Canceled || touch.phase == TouchPhase.Ended;

				// Bottom-right and bottom-left corner buttons.
				vperedpr = sens37.HitTest(touch.position);
				nazadpr = sens38.HitTest(touch.position);
				
				vpered = sens32.HitTest(touch.position);
				nazad = sens31.HitTest(touch.position);
				
				// Bottom centre button, flush under the knob.
				vniz = sens36.HitTest(touch.position);
			}
			
			// The tap count of the last touch.
			count = touch.tapCount;
			
			
			if(sens3.HitTest(touch.position)){

			}
		}
		
	}
}
