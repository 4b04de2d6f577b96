/*
 * Reads a lower-right touch zone as a pad with a centre and two side buttons, and publishes left,
 * right, centre and attach as static flags. The value of nastoykigui.upravlenie picks the layout.
 * With 0, the knob sens2 and its side buttons move to where a finger comes down. With any other
 * value, the side buttons stay at fixed places, and the buttons texture is shown once
 * cutscenes.poryadok passes 5. Vibration, when switched on, also reacts to sensupravruki's flags:
 * it fires once per strike from either pad.
 */
using UnityEngine;

public class sensupravnogi : MonoBehaviour {
	
	public GUITexture sens2;
	public GUITexture sens21;
	public GUITexture sens22;
	public GUITexture sens23;
		
	private Rect defaultRect = new Rect();
	private Rect defaultRect2 = new Rect();
	
	private Vector2 guiTouchOffset;
	
	private float scrshir;
	private float scrvis;
	
	private Vector2 grse;
	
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
	
	private GUITexture buttons;
	private bool cancel;
	
	private Vector2 Outt = new Vector2(99999, 99999);
	
	
	// Use this for initialization
	void Start ()
	{
		sens2 = GameObject.Find("sens2").GetComponent<GUITexture>();
		
		sens21 = GameObject.Find("sens21").GetComponent<GUITexture>();
		sens22 = GameObject.Find("sens22").GetComponent<GUITexture>();
		
		Input.multiTouchEnabled = true;
		scrshir = Screen.width;
		scrvis = Screen.height;
		defaultRect = sens2.pixelInset;
		// The knob is a square a tenth of the screen width, 128 px at 1280 wide.
		defaultRect.width = scrshir/10;
		defaultRect.height = scrshir/10;
		sens2.pixelInset = defaultRect;
		
		buttons = GameObject.Find("buttons").guiTexture;
		
		
		// The zone is two thirds of the width and half the height, centred low on the right: at
		// 1280×720 it spans x 554.7 to 1408 and y −20 to 340. It is built only here, so later
		// screen changes do not move it.
		granica = new Rect(0, 0, scrshir/3*2, scrvis/2);
    	granica.center = new Vector2(scrshir/3*2.3f, scrvis/4.5f);
		pix = sens2.pixelInset;
		
		// Fixed-mode places for the side buttons, in inset units measured from the screen centre;
		// the fixed branch in Update sets the same rectangles again every frame.
		sens21.pixelInset = new Rect(Screen.width/2.6f, -scrvis/2 + Screen.width/7.2f, Screen.width/16, Screen.width/16);
		sens22.pixelInset = new Rect(Screen.width/3.1f, -scrvis/2 + Screen.width/13, Screen.width/16, Screen.width/16);
		sens23.pixelInset = new Rect(99999, 99999, Screen.width/10, Screen.width/10);

	}

	// Update is called once per frame
	void Update ()
	{
		scrshir = Screen.width;
		scrvis = Screen.height;
		touchtime += Time.deltaTime;
		touchtime2 += Time.deltaTime;
		
		int t = Input.touchCount;
		
		// The buttons square is a third of the width: x + width = scrshir/2 puts it on the right
		// edge, and y = −scrvis/2 puts it on the bottom.
		if(nastoykigui.upravlenie.Equals(1) && cutscenes.poryadok > 5){
			if(! buttons.enabled){
				buttons.enabled = true;
			}
			float sskv = scrshir/3;
			buttons.pixelInset = new Rect(scrshir/2 - sskv, -scrvis/2, sskv, sskv);
		}
		
		for (int i = 0; i < t; i++)
		{
			Touch touch;
			touch = Input.GetTouch(i);
			// Any finger that ends clears the strike flags, not only the pad's finger.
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
				    	pix.x = Mathf.Clamp(touch.position.x - scrshir/2 - sens2.pixelInset.width/2,granica.xMin - scrshir/2,granica.xMax - scrshir/2);
				    	pix.y = Mathf.Clamp(touch.position.y - scrvis/2 - sens2.pixelInset.height/2,granica.yMin - scrvis/2,granica.yMax - scrvis/2);
					    sens2.pixelInset = pix;
						// The side buttons are 2.2 knobs wide and 5 knobs tall, centred vertically
						// on the knob's bottom edge. Each overlaps the knob by about 35 to 37 px
						// at 1280 wide, so one touch there can set centre and a side flag
						// together.
						sens21.pixelInset = new Rect(sens2.pixelInset.x - scrshir/5.2f, sens2.pixelInset.y - sens2.pixelInset.height*2.5f, sens2.pixelInset.width*2.2f, sens2.pixelInset.height*5);
						sens22.pixelInset = new Rect(sens2.pixelInset.x + scrshir/14, sens2.pixelInset.y - sens2.pixelInset.height*2.5f, sens2.pixelInset.width*2.2f, sens2.pixelInset.height*5);
				    }
				    right = sens22.HitTest(touch.position);
				    left = sens21.HitTest(touch.position);
				    centre = sens2.HitTest(touch.position);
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
				// Fixed mode sets neither attach nor centre.
				if(granica.Contains(touch.position) && touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled){
				    sens21.pixelInset = new Rect(Screen.width/2.6f, -scrvis/2 + Screen.width/7.2f, Screen.width/16, Screen.width/16);
					sens22.pixelInset = new Rect(Screen.width/3.1f, -scrvis/2 + Screen.width/13, Screen.width/16, Screen.width/16);
				    // In fixed mode, right is read from sens21 and left from sens22, the reverse
				    // of floating mode.
				    // The punch pad's buttons share the zone: a finger on neither of these buttons
				    // leaves the flags to the one that was.
				    if(touch.fingerId == fid || sens21.HitTest(touch.position) || sens22.HitTest(touch.position)){
					    right = sens21.HitTest(touch.position);
					    left = sens22.HitTest(touch.position);
					    fid = touch.fingerId;
				    }
			    }
				else{
					if(touch.fingerId == fid){
						left = false;
						right = false;
					}
					rightup = false;
					leftup = false;
					up = false;
				}
			}

			// cancel latches after the first pulse and is cleared only when some touch ends, so
			// holding a button gives one pulse, not one per frame.
			if(nastoykigui.VibroBool){
				if (right || left || sensupravruki.right || sensupravruki.left)
				{
					if(! cancel){
						BB.Vibro(new long[] {0, 10, 0 } );
						cancel = true;
					}
				}
			}

			if(touch.phase == TouchPhase.Ended){
				cancel = false;
			}			
			
			// Only the last touch in the loop decides usl: it is true when that touch was
			// cancelled.
			usl = touch.phase == TouchPhase.Canceled;
			
		}      		
	}
}
