/*
 * Runs a step-by-step fighting tutorial: the static poryadok counter selects the current lesson,
 * LateUpdate both restricts the player's animator to the move being taught and advances poryadok
 * when the target animation state is reached, and OnGUI draws that step's hint window plus a
 * pulsing hand or moving arrow over the control to use. The intro window's Start button fades into
 * the arena through perehod and zahod. The final window starts a free fight, during which Update
 * keeps the player's hp at 16 or above. When the opponent's hp reaches 0, or Quit is pressed, Quit
 * fades out and loads the main menu.
 */
using UnityEngine;

public class TutorialManager : MonoBehaviour {
    public Texture2D info;
    public GUISkin skin;
    public GUIStyle style2;
	/// <summary>
	/// Whether the current step's hint window is open; the X buttons clear it, and the info button
	/// or some step changes set it again.
	/// </summary>
	private bool inf = true;
	private GUISkin curskin;
	/// <summary>
	/// Fade level shared with the fade callbacks; OnGUI draws with alpha 1 - Alpha*2, so the GUI is
	/// invisible once Alpha reaches 0.5.
	/// </summary>
	public static float Alpha;
	public GUIStyle style;
public GameObject MartinBackGround;
public Animator anim;
public Animator animop;
	public GameObject cam1;
	public GameObject cam2;
	public GameObject UI;
	public Texture2D I;
	public Texture2D X;
	public GameObject buttons;
	public AudioClip click;
	public Texture2D strelka;
	public Texture2D hand;
	private AnimatorStateInfo state;
	/// <summary>
	/// Set to Time.time when steps 8 and 9 advance, and not read elsewhere in this class.
	/// </summary>
	private float time;
	/// <summary>
	/// Seconds accumulated in step 1 while vperedfl is above 0.6; it is not reset, so the time need
	/// not be continuous.
	/// </summary>
	private float time2;
	public GUITexture pnoga;
	public GUITexture lnoga;
	public GUITexture lruka;
	public GUITexture pruka;
	/// <summary>
	/// Found by name in Start and used as the anchor point for the hand hints in several steps.
	/// </summary>
	private GUITexture sens3; 
	/// <summary>
	/// Screen height relative to 910 pixels; hint sizes are multiplied by it.
	/// </summary>
	private float aspect;
	/// <summary>
	/// Current tutorial step, 0 to 13. It is static, so it survives between scenes and must be
	/// reset in Start.
	/// </summary>
	public static int poryadok = 0;
    public GameObject GameManager;
    /// <summary>
    /// Set by the final window's Start button; from then on Update enables the opponent AI and
    /// stops resetting both hp values.
    /// </summary>
    private bool fight;
	/// <summary>
	/// Ensures the delayed Quit is scheduled only once after the opponent's hp hits 0.
	/// </summary>
	private bool done;
    private valter_ai_rec mart;

	public Color Colorr;

    void Start () 
    {
        // Throws at startup if no object named sens3 with a GUITexture exists.
        sens3 = GameObject.Find("sens3").GetComponent<GUITexture>();
		// The static fade level and step are reset here because their values survive a reload of
		// the scene.
		Alpha = 0;
		MusicPlugin.Enable = false;
		poryadok = 0;
		// curskin is the same GUISkin object as skin, so setting the window background also
		// changes the skin asset used here.
		curskin = skin;
		curskin.window.normal.background = info;
		// Font sizes scale with screen width; for example, at 1440 pixels this gives 1440/54 = 26
		// by integer division.
		style.fontSize = Screen.width/54;
		Viborpers.rejim = "tut";
		skin.window.fontSize = Screen.width/26;
		style2.fontSize = Screen.width/36;
		Viborpers.Difficult = 2;
        mart = animop.GetComponent<valter_ai_rec>();

		// Gives every renderer of the player model the rim shader with the inspector colour;
		// reading .material gives each renderer its own material instance.
		foreach (Renderer chast in anim.GetComponentsInChildren<Renderer>())
		{
			chast.material.shader = Shader.Find("Example/Rim");
			chast.material.SetFloat("_RimSila", 1);
			chast.material.SetFloat("RimShir", 4);
			chast.material.SetColor("_RimColor", Colorr);			
		}

    }

    void Update()
    {
		// At a screen height of 910 pixels this is 1, and at 455 pixels it is 0.5.
		aspect = Screen.height/910.0f;

		state = anim.GetCurrentAnimatorStateInfo(0);


		// Before the fight, both hp parameters are pinned at 100 on every frame, so no tutorial
		// hit can hurt either fighter.
		if (!fight)
		{
			anim.SetFloat("hp", 100);
			animop.SetFloat("hp", 100);
		}
		else
		{
            // During the fight the player's hp never stays below 16; the opponent's hp is left
            // free, so only the opponent can lose.
            anim.SetFloat("hp", Mathf.Clamp(anim.GetFloat("hp"), 16, 100));
            if (!mart.enabled)
            {
                mart.enabled = true;
            }
		}

	// The == 0 test needs hp to land exactly on 0. The done flag stops InvokeRepeating from being
	// scheduled again on every later frame.
	if (animop.GetFloat("hp") == 0 && !done)
	{
		// Waits 5 seconds, then calls Quit every 0.05 s until the scene changes.
		InvokeRepeating("Quit", 5.0f, 0.05f);
		done = true;
	}
	
    }

    void LateUpdate()
    {
		// Step logic runs in LateUpdate, after Update and the animator have run for this frame. In
		// most steps, setting hits and hits2 back to 0 cancels any attack input except the one
		// being taught.
		if (poryadok == 1)
		{
			
			anim.SetInteger("hits", 0);
			anim.SetInteger("hits2", 0);

			// vperedfl can only go from 0.5 up to 1, and only while vniz is within ±0.2. Any
			// vertical input resets it to 0.5, so only the single direction being taught
			// registers.
			if (anim.GetFloat("vniz") < 0.2f && anim.GetFloat("vniz") > -0.2f)
			{
				anim.SetFloat("vperedfl", Mathf.Clamp(anim.GetFloat("vperedfl"), 0.5f, 1));
			}
			else 
			{
				anim.SetFloat("vperedfl", 0.5f);
			}

			anim.SetFloat("vniz", 0);

			// Advances once vperedfl has been above 0.6 for more than one second in total.
			if (time2 > 1)
			{
				audio.PlayOneShot(click);
				poryadok += 1;
			}
			else if (anim.GetFloat("vperedfl") > 0.6f)
			{
				time2 += Time.deltaTime;

			}
		}
		
		if (poryadok == 2)
		{
			anim.SetInteger("hits", 0);
			anim.SetInteger("hits2", 0);

			// This step is the reverse of step 1: vperedfl is held between 0 and 0.5, and only
			// while vniz is below -0.3. Otherwise both are reset.
			if (anim.GetFloat("vniz") < -0.3f)
			{
				anim.SetFloat("vperedfl", Mathf.Clamp(anim.GetFloat("vperedfl"), 0.0f, 0.5f));
			}
			else
			{
				anim.SetFloat("vperedfl", 0.5f);
				anim.SetFloat("vniz", 0);
			}

			// Reaching the backflip state completes the step; inf reopens the hint window for step
			// 3.
			if (state.IsName("backflip"))
			{
				audio.PlayOneShot(click);
				poryadok++;
				inf = true;
			}


		}

		// Step 3 only blocks attacks; it ends through the Next button in W3.
		if (poryadok == 3)
		{
			anim.SetInteger("hits", 0);
			anim.SetInteger("hits2", 0);
		}

		if (poryadok == 4)
		{
		

			// The on-screen control buttons, hidden by the intro Start button, reappear here.
			if (!buttons.activeSelf)
			{
				buttons.SetActive(true);
			}

			// Only hits2 == 4 passes through; that input should lead to the teck-vverhpravoy state
			// that ends the step.
			if (anim.GetInteger("hits2") != 4)
			{
				anim.SetInteger("hits", 0);
				anim.SetInteger("hits2", 0);
			}

			if (state.IsName("teck-vverhpravoy"))
			{
				audio.PlayOneShot(click);
				poryadok+=1;
			}


		}

		if (poryadok == 5)
		{

			// Step 5 lets only hits == 1 pass and ends on jab-left-v2.
			if (anim.GetInteger("hits") != 1)
			{
				anim.SetInteger("hits", 0);
				anim.SetInteger("hits2", 0);
			}

			if (state.IsName("jab-left-v2"))
			{
				audio.PlayOneShot(click);
				poryadok++;
			}



		}

		if (poryadok == 6)
		{
			// Steps 6 and 8 let only hits2 == 8 pass and end on raiz; step 7 lets only hits2 == 5
			// pass and ends on backstab.
			if (anim.GetInteger("hits2") != 8)
			{
				anim.SetInteger("hits", 0);
				anim.SetInteger("hits2", 0);
			}

			if (state.IsName("Base.raiz"))
			{
				audio.PlayOneShot(click);
				poryadok++;
			}
		}

		if (poryadok == 7)
		{
			if (anim.GetInteger("hits2") != 5)
			{
				anim.SetInteger("hits", 0);
				anim.SetInteger("hits2", 0);
			}

			if (state.IsName("Base.backstab"))
			{
				audio.PlayOneShot(click);
				poryadok++;
			}
		}
		if (poryadok == 8)
		{
			if (anim.GetInteger("hits2") != 8)
			{
				anim.SetInteger("hits", 0);
				anim.SetInteger("hits2", 0);
			}

			if (state.IsName("Base.raiz"))
			{
				poryadok++;
				time = Time.time;
			}

		}
		// Step 9 is the combo's second move: while raiz plays, time slows to a tenth so the hint
		// can be followed.
		if (poryadok == 9)
		{
			if (state.IsName("Base.raiz"))
			{

				Time.timeScale = 0.1f;
				// fixedDeltaTime is scaled with timeScale so physics steps stay the same in game
				// time: 0.02 × 0.1 = 0.002 s.
				Time.fixedDeltaTime = 0.02f * Time.timeScale;

			}
			else if (state.IsName("Idle"))
			{
				// Falling back to Idle means the combo was dropped, so the player restarts from
				// step 8.
				poryadok = 8;
			}
			else if (state.IsName("sprite-lev"))
			{
				poryadok++;
				time = Time.time;
			}
			

		}
		// Step 10 is the same pattern at 0.2 speed during sprite-pra: Idle returns to step 8, and
		// kork advances.
		if (poryadok == 10)
		{
			if (state.IsName("Base.sprite-pra"))
			{

				Time.timeScale = 0.2f;
				Time.fixedDeltaTime = 0.02f * Time.timeScale;

			}
			else if (state.IsName("Idle"))
			{
				poryadok = 8;
			}
			else if (state.IsName("kork"))
			{
				audio.PlayOneShot(click);
				poryadok++;
			}
		}
		if (poryadok == 11)
		{
			// Any state tagged blok counts as a block; inf reopens the window for step 12.
			if (state.IsTag("blok"))
			{
				audio.PlayOneShot(click);
				poryadok++;
				inf = true;
			}
		}
    }
	void OnGUI()
    {
		// The GUI fades out as Alpha rises, matching the screen fade.
		GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, 1 - Alpha*2);
		GUI.skin = curskin;
		
			// While a hint window is closed, this button reopens it.
			if (!inf)
			{
				if (GUI.Button(new Rect(Screen.width - Screen.width/6, Screen.height/8, Screen.width/14, Screen.width/14), I, style))
				{
					inf = true;
				}
			}
		
		
		
		// Each step draws its own window. Steps 4 to 12 reuse window id 26, which works because
		// only one step's block runs per frame.
		if (poryadok == 0 )
		{
			
			if (inf)
			{
				GUI.Window(22, new Rect(Screen.width/25, Screen.width/15, Screen.width/1.5f, Screen.height/1.2f), Tutorial, language.hello);
				
			}
		}

		
		
		if (poryadok == 1)
		{

			if (inf)
			{
				
				GUI.Window(23, new Rect(Screen.width/2, Screen.height/2, Screen.width/2.4f, Screen.height/1.7f), W1, language.tut02);

			}
			// The hand pulses at a point offset from sens3's inset center, showing where to swipe.
			GUI.DrawTexture(Resize(hand, 10, 20, new Vector2(sens3.pixelInset.center.x+Screen.width/7+Screen.width/2, sens3.pixelInset.center.y + Screen.height), 13), hand);
		}

		if (poryadok == 2)
		{

			if (inf)
			{

				GUI.Window(24, new Rect(Screen.width / 2, Screen.height / 2, Screen.width / 2.4f, Screen.height / 1.7f), W2, language.tut02);

			}
			GUI.DrawTexture(Resize(hand, 10, 20, new Vector2(sens3.pixelInset.center.x - Screen.width / 7 + Screen.width/2, sens3.pixelInset.center.y-Screen.width/7 + Screen.height), 13), hand);
		}

		if (poryadok == 3)
		{
			
			if (inf)
			{

				GUI.Window(25, new Rect(Screen.width / 2, Screen.height / 2, Screen.width / 2.4f, Screen.height / 1.7f), W3, language.tut02);

			}
		}


		if (poryadok == 4)
		{
			if (inf)
			{

				GUI.Window(26, new Rect(Screen.width / 40, Screen.height / 2, Screen.width / 2.4f, Screen.height / 1.7f), W4, language.tut03);

			}

			// upravlenie == 0 selects the arrow hint; any other value draws the hand over one of
			// the on-screen limb controls.
			if (nastoykigui.upravlenie == 0)
			{
				// The arrow slides between the two points. An angle of 0 leaves it as drawn, and
				// 180 in step 5 turns it around.
				DrawTexWithAngle(Dvijuha(strelka, 100f, new Vector2(Screen.width / 1.9f, Screen.height / 1.5f), new Vector2(Screen.width / 1.5f, Screen.height / 1.5f), 350), strelka, 0f);
			}
			else
			{
				GUI.DrawTexture(Resize(hand, 10, 20, new Vector2(pnoga.pixelInset.center.x + Screen.width / 2, -pnoga.pixelInset.center.y + Screen.height/2), 13), hand);
			}
		}

		if (poryadok == 5)
		{
			if (inf)
			{

				GUI.Window(26, new Rect(Screen.width / 40, Screen.height / 2, Screen.width / 2.4f, Screen.height / 1.7f), W5, language.tut03);

			}

			if (nastoykigui.upravlenie == 0)
			{
				DrawTexWithAngle(Dvijuha(strelka, 100f, new Vector2(Screen.width / 1.9f, Screen.height / 10f), new Vector2(Screen.width / 1.5f, Screen.height / 10f), 350), strelka, 180f);
			}
			else
			{
				GUI.DrawTexture(Resize(hand, 10, 20, new Vector2(lruka.pixelInset.center.x + Screen.width / 2, -lruka.pixelInset.center.y + Screen.height/2), 13), hand);
			}

		}

		if (poryadok == 6)
		{
			if (inf)
			{

				GUI.Window(26, new Rect(Screen.width / 40, 0, Screen.width / 2.4f, Screen.height / 1.7f), W6, language.tut04, style2);

			}

			if (nastoykigui.upravlenie == 0)
			{
				// In steps 6 and 8 the direction hint appears only once vperedfl is above 0.8,
				// that is, after the player has already pushed forward.
				if (anim.GetFloat("vperedfl") > 0.8f)
				{
					DrawTexWithAngle(Dvijuha(strelka, 100f, new Vector2(Screen.width / 1.9f, Screen.height / 1.5f), new Vector2(Screen.width / 1.5f, Screen.height / 1.5f), 150), strelka, 180f);
				}
			}
			else
			{
				if (anim.GetFloat("vperedfl") > 0.8f)
				{
					GUI.DrawTexture(Resize(hand, 10, 20, new Vector2(lnoga.pixelInset.center.x + Screen.width / 2, -lnoga.pixelInset.center.y + Screen.height / 2), 13), hand);
				}
			}

			GUI.DrawTexture(Resize(hand, 10, 20, new Vector2(sens3.pixelInset.center.x + Screen.width / 7 + Screen.width / 2, sens3.pixelInset.center.y + Screen.height), 13), hand);
		}

		if (poryadok == 7)
		{
			if (inf)
			{

				GUI.Window(26, new Rect(Screen.width / 40, 0, Screen.width / 2.4f, Screen.height / 1.7f), W7, language.tut05, style2);

			}

			if (nastoykigui.upravlenie == 0)
			{
				if (anim.GetFloat("vperedfl") < 0.3f)
				{
					DrawTexWithAngle(Dvijuha(strelka, 100f, new Vector2(Screen.width / 1.9f, Screen.height / 1.5f), new Vector2(Screen.width / 1.5f, Screen.height / 1.5f), 150), strelka, 0f);
				}
			}
			else
			{
				if (anim.GetFloat("vperedfl") < 0.3f)
				{
					GUI.DrawTexture(Resize(hand, 10, 20, new Vector2(pnoga.pixelInset.center.x + Screen.width / 2, -pnoga.pixelInset.center.y + Screen.height / 2), 13), hand);
				}
			}

			GUI.DrawTexture(Resize(hand, 10, 20, new Vector2(sens3.pixelInset.center.x - Screen.width / 7 + Screen.width / 2, sens3.pixelInset.center.y + Screen.height), 13), hand);
		}

		if (poryadok == 8)
		{
			if (inf)
			{

				GUI.Window(26, new Rect(Screen.width / 3f, Screen.height / 2, Screen.width / 3f, Screen.height / 1.7f), W8, language.combo, style2);

			}

			if (nastoykigui.upravlenie == 0)
			{
				if (anim.GetFloat("vperedfl") > 0.8f)
				{
					DrawTexWithAngle(Dvijuha(strelka, 100f, new Vector2(Screen.width / 1.9f, Screen.height / 1.5f), new Vector2(Screen.width / 1.5f, Screen.height / 1.5f), 150), strelka, 180f);
				}
			}
			else
			{
				if (anim.GetFloat("vperedfl") > 0.8f)
				{
					GUI.DrawTexture(Resize(hand, 10, 20, new Vector2(lnoga.pixelInset.center.x + Screen.width / 2, -lnoga.pixelInset.center.y + Screen.height / 2), 13), hand);
				}
			}

			GUI.DrawTexture(Resize(hand, 10, 20, new Vector2(sens3.pixelInset.center.x + Screen.width / 10 + Screen.width / 2, sens3.pixelInset.center.y + Screen.height), 13), hand);
		}

		if (poryadok == 9)
		{
			if (inf)
			{

				GUI.Window(26, new Rect(Screen.width / 3f, Screen.height / 2, Screen.width / 3f, Screen.height / 1.7f), W8, language.combo, style2);

			}

			// The hint appears only after raiz is more than 30% through, which is when the next
			// input should be given.
			if (state.IsName("Base.raiz") && state.normalizedTime > 0.3f)
			{
				if (nastoykigui.upravlenie == 0)
				{
					if (anim.GetFloat("vperedfl") < 0.4f)
					{
						DrawTexWithAngle(Dvijuha(strelka, 100f, new Vector2(Screen.width / 1.9f, Screen.height / 1.5f), new Vector2(Screen.width / 1.5f, Screen.height / 1.5f), 150), strelka, 180f);
					}
				}
				else
				{
					if (anim.GetFloat("vperedfl") < 0.4f)
					{
						GUI.DrawTexture(Resize(hand, 10, 20, new Vector2(lnoga.pixelInset.center.x + Screen.width / 2, -lnoga.pixelInset.center.y + Screen.height / 2), 13), hand);
					}
				}

				GUI.DrawTexture(Resize(hand, 10, 20, new Vector2(sens3.pixelInset.center.x - Screen.width / 10 + Screen.width / 2, sens3.pixelInset.center.y + Screen.height), 13), hand);
			}
		}

		if (poryadok == 10)
		{
			if (inf)
			{

				GUI.Window(26, new Rect(Screen.width / 3f, Screen.height / 2, Screen.width / 3f, Screen.height / 1.7f), W8, language.combo, style2);

			}
			if (state.IsName("Base.sprite-pra"))
			{
				if (nastoykigui.upravlenie == 0)
				{
					if (anim.GetFloat("vperedfl") < 0.4f)
					{
						DrawTexWithAngle(Dvijuha(strelka, 100f, new Vector2(Screen.width / 1.9f, Screen.height / 1.5f), new Vector2(Screen.width / 1.5f, Screen.height / 1.5f), 150), strelka, 0f);
					}
				}
				else
				{
					if (anim.GetFloat("vperedfl") < 0.4f)
					{
						GUI.DrawTexture(Resize(hand, 10, 20, new Vector2(pnoga.pixelInset.center.x + Screen.width / 2, -pnoga.pixelInset.center.y + Screen.height / 2), 13), hand);
					}
				}

				GUI.DrawTexture(Resize(hand, 10, 20, new Vector2(sens3.pixelInset.center.x - Screen.width / 10 + Screen.width / 2, sens3.pixelInset.center.y + Screen.height), 13), hand);
			}
		}

		if (poryadok == 11)
		{
			if (inf)
			{

				GUI.Window(26, new Rect(Screen.width / 3f, Screen.height / 2, Screen.width / 3f, Screen.height / 1.7f), W9, language.blok, style2);

			}

			if (nastoykigui.upravlenie == 0)
			{
				// The block hint appears only while peredvijv2.centre is true.
				if (peredvijv2.centre)
				{
					GUI.DrawTexture(Resize(hand, 10, 25, new Vector2(Screen.width / 1.3f, Screen.height / 1.5f), 25), hand);
				}
			}
			else
			{
				if (peredvijv2.centre)
				{
					GUI.DrawTexture(Resize(hand, 10, 20, new Vector2(pruka.pixelInset.center.x + Screen.width / 2, -pruka.pixelInset.center.y + Screen.height / 2), 13), hand);
				}
			}

			GUI.DrawTexture(Resize(hand, 10, 20, new Vector2(sens3.pixelInset.center.x + Screen.width / 2, sens3.pixelInset.center.y + Screen.height), 13), hand);

		}

		if (poryadok == 12)
		{
			if (inf)
			{

				GUI.Window(26, new Rect(Screen.width / 3f, Screen.height / 2, Screen.width / 3f, Screen.height / 1.7f), W10, language.done, style2);

			}
		}




    }

    /// <summary>
    /// Intro window callback for step 0: it closes the window, quits to the menu, or starts the
    /// tutorial.
    /// </summary>
    void Tutorial(int windowID)
    {

		GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, 1 - Alpha*2);

		
		if (GUI.Button(new Rect(Screen.width/1.7f, 0 , Screen.width/30, Screen.width/30), X, style))
		{
			inf = false;
		}
		
		
		if (GUI.Button(new Rect(Screen.width/13, Screen.height/1.45f, Screen.width/7f, Screen.height/15f), language.quit))
		{
			InvokeRepeating("Quit", 0, 0.05f);
		}

		// Start appears only while DisplayEF.Loading is true.
		if (DisplayEF.Loading)
        {
			if (GUI.Button(new Rect(Screen.width/2.1f, Screen.height/1.45f, Screen.width/7f, Screen.height/15f), language.start))
			{
				audio.PlayOneShot(click);
				// Hides the controls until step 4 shows them again, then begins the fade into the
				// arena.
				buttons.SetActive(false);
				InvokeRepeating("perehod", 0.0f, 0.05f);
			}
		}

			float c = Screen.height/10;
			float e = Screen.height/20;
			GUI.Label(new Rect(Screen.width/20, c, Screen.width/1.8f, Screen.width/3), language.tut01, style);
		// style is shared by all the windows, so the lesson list is drawn in red and the colour is
		// set back to white afterwards.
		style.normal.textColor = new Color(1f, 0.2f, 0.2f, 1);
			GUI.Label(new Rect(Screen.width/14, e*6, Screen.width/1.8f, Screen.width/3), language.tut02, style);
			GUI.Label(new Rect(Screen.width/14, e*7, Screen.width/1.8f, Screen.width/3), language.tut03, style);
			GUI.Label(new Rect(Screen.width/14, e*8, Screen.width/1.8f, Screen.width/3), language.tut04, style);
			GUI.Label(new Rect(Screen.width/14, e*9, Screen.width/1.8f, Screen.width/3), language.tut05, style);
			GUI.Label(new Rect(Screen.width/14, e*10, Screen.width/1.8f, Screen.width/3), language.tut06, style);
			GUI.Label(new Rect(Screen.width/14, e*11, Screen.width/1.8f, Screen.width/3), language.tut07, style);
		style.normal.textColor = new Color(1f, 1f, 1f, 1);

    }

	/// <summary>
	/// W1 to W10 are the hint windows for the steps. Each shows one localized text and an X button
	/// that closes it until the info button is pressed.
	/// </summary>
	void W1(int windowID)
    {

		GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, 1 - Alpha*2);

	
		GUI.Label(new Rect(Screen.width/20, Screen.height/10, Screen.width/3, Screen.width/2), language.tut08, style);
		
		if (GUI.Button(new Rect(Screen.width/2.7f, 0 , Screen.width/30, Screen.width/30), X, style))
		{
			inf = false;
		}

		


	}

	void W2(int windowID)
    {

		GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, 1 - Alpha*2);

		
		GUI.Label(new Rect(Screen.width/20, Screen.height/10, Screen.width/3f, Screen.width/2), language.tut09, style);
		
		if (GUI.Button(new Rect(Screen.width/2.7f, 0 , Screen.width/30, Screen.width/30), X, style))
		{
			inf = false;
		}

		


	}

	void W3(int windowID)
	{

		GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, 1 - Alpha * 2);


		GUI.Label(new Rect(Screen.width / 20, Screen.height / 10, Screen.width / 3f, Screen.width / 2), language.tut10, style);


		if (GUI.Button(new Rect(Screen.width / 2.7f, 0, Screen.width / 30, Screen.width / 30), X, style))
		{
			inf = false;
		}

        if (GUI.Button(new Rect(Screen.width/4f, Screen.height/2.5f, Screen.width/8f, Screen.height/17f), language.next))
		{
            // Advances from step 3 to 4 and turns off TutorShadow on the opponent.
            poryadok += 1;
            animop.GetComponent<TutorShadow>().enabled = false;
		}
	}

	void W4(int windowID)
	{
		GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, 1 - Alpha * 2);


		GUI.Label(new Rect(Screen.width / 20, Screen.height / 10, Screen.width / 3f, Screen.width / 2), language.tut11, style);

		if (GUI.Button(new Rect(Screen.width / 2.7f, 0, Screen.width / 30, Screen.width / 30), X, style))
		{
			inf = false;
		}


	}

	void W5(int windowID)
	{
		GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, 1 - Alpha * 2);


		GUI.Label(new Rect(Screen.width / 20, Screen.height / 10, Screen.width / 3f, Screen.width / 2), language.tut12, style);


		if (GUI.Button(new Rect(Screen.width / 2.7f, 0, Screen.width / 30, Screen.width / 30), X, style))
		{
			inf = false;
		}
	}

	void W6(int windowID)
	{
		GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, 1 - Alpha * 2);


		GUI.Label(new Rect(Screen.width / 20, Screen.height / 10, Screen.width / 3f, Screen.width / 2), language.tut13, style);


		if (GUI.Button(new Rect(Screen.width / 2.7f, 0, Screen.width / 30, Screen.width / 30), X, style))
		{
			inf = false;
		}
	}

	void W7(int windowID)
	{
		GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, 1 - Alpha * 2);


		GUI.Label(new Rect(Screen.width / 20, Screen.height / 10, Screen.width / 3f, Screen.width / 2), language.tut14, style);


		if (GUI.Button(new Rect(Screen.width / 2.7f, 0, Screen.width / 30, Screen.width / 30), X, style))
		{
			inf = false;
		}
	}

	void W8(int windowID)
	{
		GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, 1 - Alpha * 2);


		GUI.Label(new Rect(Screen.width / 20, Screen.height / 10, Screen.width / 3.8f, Screen.width / 2), language.tut15, style);



		if (GUI.Button(new Rect(Screen.width / 3.4f, 0, Screen.width / 30, Screen.width / 30), X, style))
		{
			inf = false;
		}
	}

	void W9(int windowID)
	{
		GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, 1 - Alpha * 2);


		GUI.Label(new Rect(Screen.width / 20, Screen.height / 10, Screen.width / 3.8f, Screen.width / 2), language.tut16, style);

		if (GUI.Button(new Rect(Screen.width / 3.4f, 0, Screen.width / 30, Screen.width / 30), X, style))
		{
			inf = false;
		}
	}

	void W10(int windowID)
	{
		GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, 1 - Alpha * 2);


		GUI.Label(new Rect(Screen.width / 20, Screen.height / 10, Screen.width / 3.8f, Screen.width / 2), language.tut17, style);

		if (GUI.Button(new Rect(Screen.width / 3.4f, 0, Screen.width / 30, Screen.width / 30), X, style))
		{
			inf = false;
		}

		// Starts the practice fight: step 13 draws no windows, the game UI is shown, music is
		// turned back on, and Update begins enabling valter_ai_rec.
		if (GUI.Button(new Rect(Screen.width / 6f, Screen.height /2.5f, Screen.width / 8f, Screen.height / 17f), language.start))
		{
			poryadok += 1;
			UI.SetActive(true);
			GameManager.SendMessage("ForceGUI");
			audio.PlayOneShot(click);
			fight = true;
			MusicPlugin.Enable = true;

		}
	}

	

	/// <summary>
	/// Called repeatedly every 0.05 s. Each call passes arguments to DisplayEF.Zatemnenie and
	/// copies the no-argument result into Alpha, so the GUI fades with the screen.
	/// </summary>
	void Quit()
	{
		DisplayEF.Zatemnenie(0.7f, true, false);
		Alpha = DisplayEF.Zatemnenie();
		if (DisplayEF.Zatemnenie() > 0.9)
		{
			// The scene to load depends on Quality_Control.isLite; invocations keep repeating
			// until the scene changes.
			if (!Quality_Control.isLite)
			{
				Application.LoadLevel("mainmenu2");
			}
			else
			{
				Application.LoadLevel("mainmenu2_Lite");
			}
			
		}
	}

	/// <summary>
	/// Same repeating pattern as Quit, started by the intro Start button. Once the value passes
	/// 0.6, the scene switches to the fight setup.
	/// </summary>
	void perehod()
	{
		DisplayEF.Zatemnenie(0.5f, true, false);
		Alpha = DisplayEF.Zatemnenie();
		if (DisplayEF.Zatemnenie() > 0.6)
		{
			// Moves from step 0 to 1. The arena camera replaces the first one, both animators
			// start, and both fighters get the same local height.
			poryadok++;
			cutscenes.poryadok = 25;
			cam1.SetActive(false);
			cam2.SetActive(true);
			anim.enabled = true;
			animop.enabled = true;


			anim.transform.localPosition = new Vector3(anim.transform.localPosition.x, -0.005f, anim.transform.localPosition.z);
			animop.transform.localPosition = new Vector3(animop.transform.localPosition.x, -0.005f, animop.transform.localPosition.z);
			MartinBackGround.SetActive(false);


			// CancelInvoke stops this method so the switch runs once; zahod then fades back in.
			InvokeRepeating("zahod", 0.0f, 0.05f);
			CancelInvoke("perehod");
			
		
		}

	}

	/// <summary>
	/// Copies DisplayEF.Poyavlenie(5) into Alpha on each tick. Below 0.01 it sets Alpha to exactly
	/// 0, leaving the GUI fully opaque, and stops repeating.
	/// </summary>
	void zahod()
	{
		float pizda = DisplayEF.Poyavlenie(5);
		Alpha = pizda;
		
		if (pizda < 0.01f)
		{
			Alpha = 0f;
			CancelInvoke("zahod");
		}
	}



	//ФУНКЦИЯ ДВИЖЕНИЯ
	//1 - текстура, tex
	//2 - размер текстуры, TexSize
	//3 - вектор2 начала движения, start
	//4 - вектор2 окончания движения, end
	//5 - скорость движения, speed
	Rect Dvijuha(Texture2D tex, float TexSize, Vector2 start, Vector2 end, float speed)
	{
		// Each axis ping-pongs from start toward end at speed pixels per second. For example, on a
		// 1900-wide screen the steps 4 and 5 arrow covers about 267 pixels in roughly 0.76 s at
		// speed 350.
		Vector2 pos = new Vector2(start.x + Mathf.PingPong(Time.time * speed, end.x - start.x), start.y + Mathf.PingPong(Time.time * speed, end.y - start.y));

		// An axis with zero span is held at start rather than left to PingPong with length 0.
		if (end.x - start.x == 0)
		{
			pos.x = start.x;
		}

		if (end.y - start.y == 0)
		{
			pos.y = start.y;

		}

		// Texture size comes from a 1440×900 reference. With a 144-pixel-wide texture, TexSize 100
		// and aspect 1, the width is 10 × 100 = 1000 pixels.
		float size1 = 1440/tex.width*TexSize*aspect;
		float size2 = (900 / tex.height) * TexSize * aspect;

		return new Rect(pos.x, pos.y, size1, size2);
	}
	/// <summary>
	/// Returns a rect centred on pos whose scale ping-pongs between TexSize and endSize. With 10,
	/// 20 and speed 13 it grows and shrinks every 10/13 s, giving the pulsing hand.
	/// </summary>
	Rect Resize(Texture2D tex, float TexSize, float endSize, Vector2 pos, float speed)
	{

		float x = TexSize + Mathf.PingPong(Time.time * speed, endSize - TexSize);

		float size1 = (1440 / tex.width) * x * aspect;
		float size2 = (900 / tex.height) * x * aspect;

		return new Rect(pos.x - size1 / 2, pos.y - size2 / 2, size1, size2);

	}

	/// <summary>
	/// Draws tex rotated by angle degrees around the centre of rect, leaving the GUI matrix as it
	/// was before the call.
	/// </summary>
	void DrawTexWithAngle(Rect rect, Texture2D tex, float angle)
	{
		Vector2 pivotPoint = new Vector2(rect.x + rect.width * 0.5f, rect.y + rect.height * 0.5f);

		// Save the current GUI matrix, since we're going to make changes to it.
		Matrix4x4 matrixBackup = GUI.matrix;

		// Rotating the GUI around our new pivot point.
		GUIUtility.RotateAroundPivot(angle, pivotPoint);
		// Now, any GUI drawn after this code block will be transformed (rotated) as we want it to.


		GUI.DrawTexture(rect, tex);

		// After doing our GUI calls, restore the default matrix.
		GUI.matrix = matrixBackup;

	}
}
