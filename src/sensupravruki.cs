/*
 * Works the same pad logic as sensupravnogi for an upper-right zone, with knob sens1 and side
 * buttons sens11 and sens12, and publishes its own static left, right, centre and attach flags.
 * With nastoykigui.upravlenie other than 0, the buttons sit at fixed spots and are read from the
 * lower zone NijGranica instead. That zone is the same rectangle sensupravnogi uses, so both
 * scripts see those touches.
 */
using UnityEngine;

public class sensupravruki : MonoBehaviour {
	
	public GUITexture sens1;
	public GUITexture sens11;
	public GUITexture sens12;
			
	private Rect defaultRect = new Rect();
	private Rect defaultRect2 = new Rect();
	
	private Vector2 guiTouchOffset;
	
	private float scrshir;
	private float scrvis;
	
	public static bool usl;
	public static bool pernog;
	public static bool left;
	public static bool right;
	public static bool leftup;
	public static bool rightup;
	public static bool up;
	public static bool rightround;
	public static bool lefttround;
	public static bool centre;
	public static bool attach;
	
	private int rightroundint;
	private int leftroundint;
	
	private float touchtime;
	private float touchtime2;
	
	private bool pr; 
	private bool pr2;
	private bool pr3;
	private bool pr4;
	
	private int countlround;
	private int countrround;
	private int fid;
	
	private Rect granica;
	private Rect pix;
	private Rect NijGranica;
	
	
	// Use this for initialization
	void Start ()
	{
		sens1 = GameObject.Find("sens1").GetComponent<GUITexture>();
		
		sens11 = GameObject.Find("sens11").GetComponent<GUITexture>();
		sens12 = GameObject.Find("sens12").GetComponent<GUITexture>();
		
		Input.multiTouchEnabled = true;
		scrshir = Screen.width;
		scrvis = Screen.height;
		defaultRect = sens1.pixelInset;
		// The knob is a square an eighteenth of the screen width, 71.1 px at 1280 wide.
		defaultRect.width = scrshir/18;
		defaultRect.height = scrshir/18;
		sens1.pixelInset = defaultRect;
		
		int t = Input.touchCount;
		
		// The upper zone spans x 554.7 to 1408 and y 348 to 708 at 1280×720, so it reaches past
		// the right edge. Like NijGranica, it is built only here.
		granica = new Rect(0, 0, scrshir/3*2, scrvis/2);
    	granica.center = new Vector2(scrshir/3*2.3f, scrvis/3*2.2f);
		pix = sens1.pixelInset;
		
		sens11.pixelInset = new Rect(Screen.width/3.1f, -scrvis/2 + Screen.width/5, Screen.width/16, Screen.width/16);
		sens12.pixelInset = new Rect(Screen.width/3.85f, -scrvis/2 + Screen.width/7.2f, Screen.width/16, Screen.width/16);
		
		// Same numbers as the zone in sensupravnogi; only the fixed-mode branch reads it.
		NijGranica = new Rect(0, 0, scrshir/3*2, scrvis/2);
		NijGranica.center = new Vector2(scrshir/3*2.3f, scrvis/4.5f);

	}


	// Update is called once per frame
	void Update ()
	{
		scrshir = Screen.width;
		scrvis = Screen.height;
		
		int t = Input.touchCount;
		for (int i = 0; i < t; i++)
		{
			Touch touch;
			touch = Input.GetTouch(i);

			if(touch.phase == TouchPhase.Ended){
				attach = false;
				right = false;
				left = false;
				centre = false;
			}

			if(nastoykigui.upravlenie.Equals(0)){
				if(granica.Contains(touch.position) && touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled){
			    	attach = true;
				    if (touch.phase == TouchPhase.Began){
						
				    	pix.x = Mathf.Clamp(touch.position.x - scrshir/2 - sens1.pixelInset.width/2,granica.xMin - scrshir/2,granica.xMax - scrshir/2);
				    	pix.y = Mathf.Clamp(touch.position.y - scrvis/2 - sens1.pixelInset.height/2,granica.yMin - scrvis/2,granica.yMax - scrvis/2);
					    sens1.pixelInset = pix;
						// The side buttons are 4.5 knobs wide and 8 tall, reaching 2.5 knobs below
						// the knob's bottom edge and 5.5 above it. At 1280 wide they overlap the
						// knob by about 32 and 28 px.
						sens11.pixelInset = new Rect(sens1.pixelInset.x - scrshir/4.45f, 
				    											sens1.pixelInset.y - sens1.pixelInset.height*2.5f, 
				    											sens1.pixelInset.width*4.5f, 
				    											sens1.pixelInset.height*8);
						sens12.pixelInset = new Rect(sens1.pixelInset.x + scrshir/30, 
						    									sens1.pixelInset.y - sens1.pixelInset.height*2.5f, 
						    									sens1.pixelInset.width*4.5f, 
						    									sens1.pixelInset.height*8);
				    }
				    right = sens12.HitTest(touch.position);
				    left = sens11.HitTest(touch.position);
				    centre = sens1.HitTest(touch.position);
				    fid = touch.fingerId;
			    }
				else{
					// The pad's finger has slid out of the zone: its strike ends. Another finger
					// leaves the flags as they are.
					if(touch.fingerId == fid){
						left = false;
						right = false;
						centre = false;
					}
					rightup = false;
					leftup = false;
					up = false;
				}
			}
			else{
				if(NijGranica.Contains(touch.position) && touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled){
				    sens11.pixelInset = new Rect(Screen.width/3.1f, -scrvis/2 + Screen.width/5, Screen.width/16, Screen.width/16);
					sens12.pixelInset = new Rect(Screen.width/3.85f, -scrvis/2 + Screen.width/7.2f, Screen.width/16, Screen.width/16);
					// The kick pad's buttons share the zone: a finger on neither of these buttons
					// leaves the flags to the one that was.
					if(touch.fingerId == fid || sens11.HitTest(touch.position) || sens12.HitTest(touch.position)){
					    right = sens11.HitTest(touch.position);
					    left = sens12.HitTest(touch.position);
						// Centre follows the left button, so the fixed layout has no separate
						// centre press.
						centre = left;
					    fid = touch.fingerId;
					}
			    }
				else{
					if(touch.fingerId == fid){
						left = false;
						right = false;
						centre = false;
					}
					rightup = false;
					leftup = false;
					up = false;
				}
			}





			// Only the last touch in the loop decides usl: it is true when that touch was
			// cancelled.
			usl = touch.phase == TouchPhase.Canceled;
		}      		
	}
}
