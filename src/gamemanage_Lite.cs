/*
 * Runs the round flow of a two-fighter match through the "hp" float on each fighter's Animator.
 * FixedUpdate detects knockouts and time-outs and counts round wins per side. After a 3-second
 * rest it either starts the next round through Again or ends the match. The same loop drives the
 * timed ready, fight, draw, winner and lose banners, with time and the pr/pr2/drw/winbool/losebool
 * flags acting as a small state machine. Static fields such as win, Lock, restart and start are
 * shared with other scripts.
 */
using UnityEngine;

public class gamemanage_Lite : MonoBehaviour 
{
	/// <summary>
	/// Tint for the overlay; its alpha is also reused as scratch to fade the ready and fight
	/// banners, so it changes during play.
	/// </summary>
	public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	public static bool restart;
	public static bool loose;
	bool pr;
	bool pr2;
	public static bool start = false;
	
	GameObject ui;
	GameObject timer;
	GUITexture ready;
	GUITexture fight;
	GUITexture draw;
	GUITexture winner;
	GUITexture lose;
	float time;
	bool stime;
	int playerwins1;
	int playerwins2;
	public static int win;
	public static bool again;
	public static bool drw;
	public static bool winbool;
	public static bool losebool;
	bool prr;
	bool prr2;
	bool prrr;
	public static bool Lock;
	
	Animator player1;
	Animator player2;
	public Texture ScreenBlood; 
	public Texture ScreenWhite; 
	/// <summary>
	/// Time.time of the last knockout. The huge default keeps both "Time.time &gt; curTimeforRest +
	/// 3" checks false until a knockout sets it, and it is pushed back to 30000 once a rest check
	/// has acted.
	/// </summary>
	float curTimeforRest = 30000f;
	
	void Start ()
	{
		win = 0;
		draw = GameObject.Find("draw").guiTexture;
		ready = GameObject.Find("ready").guiTexture;
		winner = GameObject.Find("winner").guiTexture;
		lose = GameObject.Find("lose").guiTexture;
		fight = GameObject.Find("fight").guiTexture;
		ui = GameObject.Find("UIgame");
		timer = GameObject.Find("Timer");
		timer.guiText.enabled = false;
		fight.guiTexture.enabled = false;
		winner.guiTexture.enabled = false;
		lose.guiTexture.enabled = false;
		playerwins1 = 0;
		playerwins2 = 0;
		ui.SetActive(false);
		
		// On a client the lookups are swapped, so player1, playerwins1 and win == 1 refer to the
		// scene object named player2, and the other way round.
		if(Network.isClient)
		{
			player1 = GameObject.Find("player2").GetComponent<Animator>();
			player2 = GameObject.Find("player1").GetComponent<Animator>();
		}
		else
		{
			player1 = GameObject.Find("player1").GetComponent<Animator>();
			player2 = GameObject.Find("player2").GetComponent<Animator>();
		}
		
		// The overlay starts hidden at alpha 0. FixedUpdate later enables it and raises its alpha.
		gameObject.AddComponent<GUITexture>();
		guiTexture.texture = ScreenBlood;
		guiTexture.color = color;		
		guiTexture.color = new Color(guiTexture.color.r,guiTexture.color.g,guiTexture.color.b,0);		
		guiTexture.enabled = false;
		
		// In "surv" mode OFF sets both counters to -1 every second, so a knockout's count is reset
		// long before the 3-second rest checks, which look for 0 or 1, can see it.
		if(Viborpers.rejim == "surv")
		{
			InvokeRepeating("OFF",0,1f);
		}
	}
	
	void OFF()
	{
		playerwins1 = -1;
		playerwins2 = -1;
	}
	
	/// <summary>
	/// Starts the next round: it shows the game UI and timer, restarts Timer, sets restart and
	/// rearms the ready banner. pr and stime restart the banner clock, and ready takes draw's
	/// colour to undo its earlier fade.
	/// </summary>
	void Again()
	{
		ui.SetActive(true);
		timer.guiText.enabled = true;
		Timer.Restart();
		restart = true;
		pr = true;
		stime = true;
		ready.color = draw.color;
		
		if(cutscenes.poryadok > 5)
		{
			GameObject.Find("Levelmanager").SendMessage("startup");
		}
	}	
	
	
	/// <summary>
	/// Called every 0.05 s by InvokeRepeating; each call pushes the DisplayEF fade on, and WinScene
	/// loads once the fade value passes 0.9.
	/// </summary>
	void LoadWinArcade()
	{
		DisplayEF.Zatemnenie(0.55f,true,false,true);
		
		if(DisplayEF.Zatemnenie() > 0.9f)
		{
			Application.LoadLevel("WinScene");
		}
	}
		
    void Update ()
	{		
		// A destroyed Unity object converts to false, so the reference is fetched again whenever
		// it is null or destroyed.
		if(Viborpers.rejim == "surv" && !player2)
		{
			player2 = GameObject.Find("player2").GetComponent<Animator>();
		}
	}
	
	void FixedUpdate ()
	{
		if(cutscenes.poryadok > 3)
		{
			if(Time.time > curTimeforRest + 3f)
			{
				// Rest window after a knockout. If either side has exactly one round win, the next
				// round starts, except in "surv". Example: a knockout at Time.time 40 sets
				// curTimeforRest to 40, so this fires from 43 on.
				if(playerwins1 == 1 || playerwins2 == 1)
				{
					if(player1.GetFloat("hp") == 0 || player2.GetFloat("hp") == 0)
					{				
						if(Viborpers.rejim != "surv")
						{
							Again();
						}
						curTimeforRest = 30000f;
					}
				}
			}
			
			
			
			if(Time.time > curTimeforRest + 3f)
			{
				// Reached with a counter at 0 once the winner or lose banner has reset the
				// counters after a second win, and before the 3 s rest ends. In arcade stage 7
				// with win 1 it fades to WinScene; otherwise it opens the in-game menus. It also
				// adds one to the saved FN value.
				if((playerwins1 == 0 || playerwins2 == 0))
				{			
					if(player1.GetFloat("hp") == 0 || player2.GetFloat("hp") == 0)
					{
						if(Viborpers.rejim == "arcad" && ArcadeManager.poryadok == 7 && win == 1)
						{
							InvokeRepeating("LoadWinArcade",0,0.05f);
						}
						else
						{
							INGAME_MENU_Lite.menu_active = true;			
							INGAME_MENU.menu_active = true;
						}
						// A large poryadok value keeps the cutscenes.poryadok > 3 gate open.
						cutscenes.poryadok = 10000;
						curTimeforRest = 30000f;	
						PlayerPrefs.SetInt("FN", PlayerPrefs.GetInt("FN") + 1);
						PlayerPrefs.Save();
					}
				}
			}
			
			
			
			if(playerwins1 == 2 && winbool == false)
			{
				winbool = true;
				stime = true;
				guiTexture.texture = ScreenWhite;
				guiTexture.enabled = true;
				
			}
			
			if(playerwins2 == 2 && losebool == false)
			{
				losebool = true;
				stime = true;
				guiTexture.texture = ScreenBlood;
				guiTexture.enabled = true;				
			}
			
			// Time-out at Timer.time <= 0.2: equal hp gives a draw (win 3). Otherwise the side
			// with more hp wins and the other side's hp is set to 0, which the knockout checks
			// below can count as a round. prrr allows this once until both hp are equal again.
			// Example: 430 against 210 gives win 1 and player2 hp 0.
			if(Timer.time <= 0.2f)
			{
				if(Mathf.Approximately(player1.GetFloat("hp"),player2.GetFloat("hp")))
				{
					drw = true;
					win = 3;
					stime = true;
					Timer.start = false;
				}
				
				
				if(player1.GetFloat("hp") > player2.GetFloat("hp") && prrr == true)
				{
					if(cutscenes.poryadok < 30)
					{
						cutscenes.poryadok = 30;
					}
					
					win = 1;
					prrr = false;
					Timer.start = false;				
					player2.SetFloat("hp",0);
				}
				
				
				if(player1.GetFloat("hp") < player2.GetFloat("hp") && prrr == true)
				{
					if(cutscenes.poryadok < 30)
					{
						cutscenes.poryadok = 30;
					}
					
					win = 2;
					prrr = false;
					Timer.start = false;					
					player1.SetFloat("hp",0);
				}
			}
			
			
			// Equal hp rearm the time-out decision.
			if(Mathf.Approximately(player1.GetFloat("hp"),player2.GetFloat("hp")))
			{
				prrr = true;
			}
			
			
			player1.SetFloat("hp",Mathf.Clamp(player1.GetFloat("hp"),0,1000));
			player2.SetFloat("hp",Mathf.Clamp(player2.GetFloat("hp"),0,1000));
			
			
			
			if(guiTexture.enabled == true)
			{
				// Fade-in: alpha grows by fixedDeltaTime/5 each step; with a 0.02 step that is
				// 0.004, so full opacity takes 250 steps, or 5 s.
				guiTexture.color = new Color(guiTexture.color.r,guiTexture.color.g,guiTexture.color.b,guiTexture.color.a + Time.fixedDeltaTime / 5);
			}
			
			if(stime)
			{
				time += Time.fixedDeltaTime;
			}
			
			
			// Knockout: hp under 0.2 snaps to 0, the other side scores a round, the timer stops,
			// Lock is set and the rest window starts. prr blocks a second count until hp is back
			// at 10 or more. The player2 block below mirrors this.
			if(player1.GetFloat("hp") < 0.2f && prr == true)
			{
				player1.SetFloat("hp",0);
				playerwins2++;
				Timer.start = false;
				win = 2;
				prr = false;
				Lock = true;
				curTimeforRest = Time.time;				
			}
			else if(player1.GetFloat("hp") >= 10f)
			{
				prr = true;
			}
			
			
			if(player2.GetFloat("hp") < 0.2f && prr2 == true)
			{
				player2.SetFloat("hp",0);
				playerwins1++;
				Timer.start = false;
				win = 1;
				prr2 = false;
				Lock = true;
				curTimeforRest = Time.time;				
			}
			else if(player2.GetFloat("hp") >= 10f)
			{
				prr2 = true;
			}		
		}
		
		// restart clears once both health bars reach about a third of the screen width, mirrored
		// for hp2. The 3.0001 divisor puts the threshold slightly below a third, so a bar at
		// exactly width/3 passes.
		if(hp1.hprect.width >= Screen.width / 3.0001f && hp2.hprect.width <= -Screen.width / 3.0001f)
		{
			restart = false;
		}
		
		
		
		// Ready phase, the first 2.5 s of time: the banner grows toward half the screen and fades.
		// Lerp by a deltaTime-scaled fraction approaches the target without reaching it.
		if(time <= 2.5f && pr == true)
		{
			ready.guiTexture.enabled = true;
			
			ready.pixelInset = new Rect(-ready.pixelInset.width / 2,
							  -ready.pixelInset.height / 2,
							  Mathf.Lerp(ready.pixelInset.width,Screen.width / 2,Time.deltaTime * 3),
							  Mathf.Lerp(ready.pixelInset.height,Screen.height / 2f,Time.deltaTime * 3));
			color.a = Mathf.Lerp(ready.guiTexture.color.a,0,Time.deltaTime * 1.5f);
			ready.guiTexture.color = color;
		}
		
		
		// Hand-off: ready shrinks to 5×5 and hides, time restarts, and fight starts at full-screen
		// size so it can shrink toward a third of the screen.
		if(time >= 2.5f && pr == true)
		{
			pr = false;
			pr2 = true;
			ready.pixelInset = new Rect(-ready.pixelInset.width / 2,
						  -ready.pixelInset.height / 2,
						  5,
						  5);
			ready.guiTexture.enabled = false;
			time = 0;
			fight.pixelInset = new Rect(6000,
					  -fight.pixelInset.height / 2,
					   Screen.width / 1.0f,
					   Screen.height / 1.0f);
			fight.color = draw.color;
		}
		
		if(time <= 2f && pr2 == true)
		{	
			fight.guiTexture.enabled = true;
			
			fight.pixelInset = new Rect(-fight.pixelInset.width / 2,
						  -fight.pixelInset.height / 2,
						   Mathf.Lerp(fight.pixelInset.width,Screen.width / 3f, Time.deltaTime * 5),
						   Mathf.Lerp(fight.pixelInset.height,Screen.height / 3f, Time.deltaTime * 5));
			
			if(time > 1.1f)
			{
				color.a = Mathf.Lerp(fight.guiTexture.color.a,0, Time.deltaTime * 5);
			
				fight.guiTexture.color = color;
				Lock = false;
			}
		}
		
		
		// The banner sequence is over, so the round Timer starts counting.
		if(time >= 2f && pr2 == true)
		{
			fight.guiTexture.enabled = false;
			pr2 = false;			
			stime = false;
			time = 0;
			
			Timer.start = true;			
		}
		
		
		
		if(drw == true && time <= 2f)
		{
			draw.guiTexture.enabled = true;
			
			draw.pixelInset = new Rect(-draw.pixelInset.width / 2,
							  -draw.pixelInset.height / 2,
							  Mathf.Lerp(draw.pixelInset.width,Screen.width / 4,Time.deltaTime * 5),
							  Mathf.Lerp(draw.pixelInset.height,Screen.height / 4f,Time.deltaTime * 5));
		}
		
		
		if(drw == true && time >= 2f)
		{
			drw = false;			
			stime = false;
			time = 0;
			
			draw.pixelInset = new Rect(-draw.pixelInset.width / 2,
							  -draw.pixelInset.height / 2,
							  5,
							  5);
			draw.guiTexture.enabled = false;		
			if(Viborpers.rejim != "surv")
			{
				Again();
			}
		}
		
		
		if(winbool == true && time <= 2f)
		{
			winner.guiTexture.enabled = true;
			
			winner.pixelInset = new Rect(-winner.pixelInset.width / 2,
							  -winner.pixelInset.height / 2,
							  Mathf.Lerp(winner.pixelInset.width,Screen.width / 4,Time.deltaTime * 5),
							  Mathf.Lerp(winner.pixelInset.height,Screen.height / 4f,Time.deltaTime * 5));
		}
		
		
		// Both counters return to 0 here, which lets the rest check that follows the knockout end
		// the match.
		if(winbool == true && time >= 2f)
		{
			playerwins1 = 0;
			playerwins2 = 0;	
			winbool = false;
			stime = false;
			time = 0;
			winner.pixelInset = new Rect(-winner.pixelInset.width / 2,
							  -winner.pixelInset.height / 2,
							  5,
							  5);
			winner.guiTexture.enabled = false;			
		}
		
		
		if(losebool == true && time <= 2f)
		{
			lose.guiTexture.enabled = true;
			
			lose.pixelInset = new Rect(-lose.pixelInset.width / 2,
							  -lose.pixelInset.height / 2,
							  Mathf.Lerp(lose.pixelInset.width,Screen.width / 4,Time.deltaTime * 5),
							  Mathf.Lerp(lose.pixelInset.height,Screen.height / 4f,Time.deltaTime * 5));
		}
		
		
		if(losebool == true && time >= 2f)
		{
			playerwins1 = 0;
			playerwins2 = 0;			
			losebool = false;
			stime = false;
			time = 0;
			lose.pixelInset = new Rect(-lose.pixelInset.width / 2,
							  -lose.pixelInset.height / 2,
							  5,
							  5);
			lose.guiTexture.enabled = false;			
		}
	}
	
	
	/// <summary>
	/// Fetches both Animators again, without the client swap done in Start, and replays the banners
	/// from time 0.
	/// </summary>
	void ForceGUI()
	{
		player1 = GameObject.Find("player1").GetComponent<Animator>();
		player2 = GameObject.Find("player2").GetComponent<Animator>();
		
		time = 0;
		pr = true;
		stime = true;
	}
	
	/// <summary>
	/// For each renderer whose main texture is named RENDEC, a temporary camera and projector using
	/// the RalsaZo/Paint-Mobile shader render onto a RenderTexture. The result is read into a new
	/// Texture2D that replaces the old texture, and the temporaries are then destroyed.
	/// </summary>
	void OnApplicationPause ( ) 
	{
	    Renderer[] objs = FindObjectsOfType<Renderer>();
	    
	    for ( int i = 0; i < objs.Length; i ++ )
	    {
	        if ( objs[i].material.mainTexture != null && objs[i].material.mainTexture.name.Equals("RENDEC") )
	        {
	            Camera decalTextureCamera = new GameObject().AddComponent<Camera>();
	            decalTextureCamera.transform.position = objs[i].gameObject.transform.position;
	            decalTextureCamera.transform.rotation = objs[i].gameObject.transform.rotation;
	            decalTextureCamera.transform.Translate(-objs[i].transform.forward);
				Projector proj = decalTextureCamera.gameObject.AddComponent<Projector>();
				proj.material = new Material(Shader.Find("RalsaZo/Paint-Mobile"));
				int lay = objs[i].gameObject.layer;
				// int.MaxValue sets bits 0–30, so the projector ignores every layer except 31,
				// where the renderer sits during the capture; its layer is restored afterwards.
				objs[i].gameObject.layer = 31;
				proj.ignoreLayers = int.MaxValue;
				RenderTexture renderTex = new RenderTexture(objs[i].material.mainTexture.width, objs[i].material.mainTexture.width, 24, RenderTextureFormat.Default);
				proj.material.mainTexture = objs[i].material.mainTexture;
				proj.material.SetTexture("_Dec",(Resources.Load("EmptyTex") as Texture2D));
				proj.material.SetTexture("_Dec2",(Resources.Load("EmptyTex") as Texture2D));
				decalTextureCamera.targetTexture = renderTex;
	            Texture2D decalTexture = new Texture2D (objs[i].material.mainTexture.width, objs[i].material.mainTexture.width, TextureFormat.RGB24, true);
	            decalTextureCamera.Render();
	            RenderTexture.active = renderTex;
	            decalTexture.ReadPixels (new Rect (0, 0, renderTex.width, renderTex.height), 0, 0);
	            decalTexture.Apply();
	            decalTextureCamera.targetTexture = null;
	            RenderTexture.active = null;
	            Destroy (renderTex);
	            Destroy (objs[i].material.mainTexture);
	            objs[i].material.mainTexture = decalTexture;
				objs[i].gameObject.layer = lay;
	            Destroy (proj.material);
	            Destroy (decalTextureCamera.gameObject);
	        }
	    }
	}
}
