/*
 * Drives one fighter's Animator from stick values and keyboard keys. Each frame it eases the
 * "vperedfl" and "vniz" floats toward targets set by the stick direction. It also turns hand and
 * foot buttons into "hits"/"hits2" values, passed to muan.ComboAdd or, in one case, set directly.
 * Only the instance matching the local network role reads input, and only while
 * gamemanage_Lite.Lock is false, but every instance updates the hold-low timer and "zadral". Start
 * finds the opponent's Animator by the other player's name, and catches() uses it to pull the
 * opponent onto this fighter.
 */
using UnityEngine;

public class LeeWay : MonoBehaviour 
{
	float time=0;
	Animator anim;
	Animator animop;
	float vpered;
	float vniz;
	int combo1 = 0;
	private int CurrentStateName=0;
	float bloktime;
	float zadraltime;
	float catchtime;
	bool pr5;
	bool cancel;
	bool Catch = true;
	AnimatorStateInfo state;
	bool cb11 = true;
	bool cb12 = true;
	bool cb13 = true;
	Quaternion startrot;
	MultiAnimInfo muan;
	
	/// <summary>
	/// Seconds the low-tagged state must last before the zadral flag is raised; zadraltime starts
	/// again from 0 whenever the fighter is out of that state.
	/// </summary>
	public float Vremya_dlya_zadral = 3; //время зажатия блока, при котором начинается поднимание рук

	/// <summary>
	/// The opponent is chosen by this object's name: anything not named "player1" takes "player1"
	/// as its opponent. Both objects must exist under those exact names, or Find returns null and
	/// GetComponent throws. The rotation stored here is reapplied every Update.
	/// </summary>
	void Start ()
	{
		muan = GetComponent<MultiAnimInfo>();
		anim = GetComponent<Animator>();
		if(anim.name=="player1"){
			animop = GameObject.Find("player2").GetComponent<Animator>();
		}else{
			animop = GameObject.Find("player1").GetComponent<Animator>();
		}
		state=anim.GetCurrentAnimatorStateInfo(0);
		CurrentStateName=state.nameHash;
		startrot = anim.rootRotation;
	}


	
	
	bool catched = true;
	bool catched2=true;
	void catches(){
		// Lerp clamps t to 1. At 60 fps t is about 0.67, so each call closes two thirds of the
		// remaining gap, and any frame longer than 0.025 s snaps the opponent straight onto this
		// fighter.
		animop.transform.position=Vector3.Lerp(animop.transform.position,anim.transform.position,Time.deltaTime*40);
		// catched2 sends "catches" 2 and 3 only on the first call; it is set true again when the
		// pull completes, so the next grab sends them again.
		if(catched2){
			anim.SetInteger("catches",2);
			animop.SetInteger("catches",3);
			catched2 = false;
		}

		// Up to 0.5 on time, the grab breaks if the opponent is catching or has a hit queued.
		// After that, the pull completes once the two are within 0.1 units and both Animators
		// return to "catches" 0.
		if(time>0.5f){
			if(Vector3.Distance(animop.transform.position, anim.transform.position)<0.1 && Vector3.Distance(animop.transform.position, anim.transform.position)>=0){
				animop.transform.position=anim.transform.position;
				anim.SetInteger("catches",0);
				animop.SetInteger("catches",0);
				catched = true;
				catched2 = true;
				catchtime=0;
				pr5=true;
				// CancelInvoke stops every pending Invoke of catches on this component, ending the
				// repeated pull.
				CancelInvoke("catches");
			}
		}else{
			
			if(animop.GetBool("catch") || animop.GetInteger("hits")>0){
				catchtime=0;
				cancel=true;
				CancelInvoke("catches");
			}
		}
	}
	
	
	void Update ()
	{

		// Restoring the Start rotation each frame keeps the fighter facing the same way whatever
		// root motion does.
		anim.rootRotation = startrot;
		state = anim.GetCurrentAnimatorStateInfo(0);


		time += Time.deltaTime;
		bloktime += Time.deltaTime;

		if(state.IsTag("low")){
			zadraltime += Time.deltaTime;
		}else{
			zadraltime = 0;
		}
		if(Input.anyKey){
			anim.SetBool("vstaet",true);
		}
		// && binds tighter than ||, so player1 reads input when this is not a network client, and
		// player2 when it is.
		if(name=="player1" && !Network.isClient || Network.isClient && name=="player2")if(!gamemanage_Lite.Lock){

		
		float xf = peredvijv2.osx;
		float yf = peredvijv2.osy;
		
		// The branches are not exclusive: a down-forward stick passes this one and the one at E,
		// so vpered is eased twice in a frame. At 60 fps t = 0.25, so vpered at 0.5 moves to 0.75
		// toward 1.5. Stick x from 0.49 to 0.51 is a dead zone here.
		if(xf > 0.51f && peredvijv2.usl || Input.GetKey(KeyCode.D)){
			vpered = Mathf.Lerp(vpered,1.5f,Time.deltaTime*15);
			anim.SetFloat("vperedfl",vpered);
		}
		if(xf < 0.49f && peredvijv2.usl || Input.GetKey(KeyCode.A)){
			vpered = Mathf.Lerp(vpered,-0.5f,Time.deltaTime*15);
			anim.SetFloat("vperedfl",vpered);
		}
		if(yf < -0.2f && xf < 0.49f && peredvijv2.usl || Input.GetKey(KeyCode.Q)){
			vniz = Mathf.Lerp(vniz,-1f,Time.deltaTime*15);
			anim.SetFloat("vniz",vniz);
			vpered = Mathf.Lerp(vpered,-0.5f,Time.deltaTime*15);
			anim.SetFloat("vperedfl",vpered);
		}
		if(yf < -0.2f && xf > 0.51f && peredvijv2.usl || Input.GetKey(KeyCode.E)){
			vniz = Mathf.Lerp(vniz,-1f,Time.deltaTime*15);
			anim.SetFloat("vniz",vniz);
			vpered = Mathf.Lerp(vpered,2,Time.deltaTime*15);
			anim.SetFloat("vperedfl",vpered);
		}
		
		if(yf > 0.2f && xf < 0.49f && peredvijv2.usl || Input.GetKey(KeyCode.Z)){
			vniz = Mathf.Lerp(vniz,1,Time.deltaTime*15);
			anim.SetFloat("vniz",vniz);
			vpered = Mathf.Lerp(vpered,-0.5f,Time.deltaTime*15);
			anim.SetFloat("vperedfl",vpered);
		}
		if(yf > 0.2f && xf > 0.51f && peredvijv2.usl || Input.GetKey(KeyCode.C)){
			vniz = Mathf.Lerp(vniz,1,Time.deltaTime*15);
			anim.SetFloat("vniz",vniz);
			vpered = Mathf.Lerp(vpered,2,Time.deltaTime*15);
			anim.SetFloat("vperedfl",vpered);
		}
		
		// Only an exactly centred stick eases vpered back to 0.5, the middle of the 0.43–0.57 band
		// used below.
		if(xf == 0.5f && yf == 0){ 
			vpered = Mathf.Lerp(vpered,0.5f,Time.deltaTime*15);
			anim.SetFloat("vperedfl",vpered);
		}
		
		// vniz fades to 0 at a third of the approach rate.
		if(yf == 0 && !Input.GetKey(KeyCode.Z) && !Input.GetKey(KeyCode.X) && !Input.GetKey(KeyCode.C) && !Input.GetKey(KeyCode.Q) && !Input.GetKey(KeyCode.E)){
			vniz = Mathf.Lerp(vniz,0,Time.deltaTime*5);
			anim.SetFloat("vniz",vniz);
		}
		


		if(!sensupravnogi.attach || !sensupravruki.attach){
			// руку применяет
			
			bool nazadb=false,vperedb = false;
			// Below 0.43 counts as backward, above 0.57 as forward; in between, the directional
			// kicks below ignore the stick side.
			if(anim.GetFloat("vperedfl") < 0.43f ){ nazadb=true;}
			else if(anim.GetFloat("vperedfl") > 0.57f){ vperedb=true; }

		 if(!sensupravruki.usl || Input.anyKey){
		 	if(sensupravruki.right || Input.GetKeyDown(KeyCode.Y)){
		 		muan.ComboAdd("hits",1);
		 	}
		 	if(sensupravruki.left || Input.GetKeyDown(KeyCode.U)){
		 		muan.ComboAdd("hits",2);
			}
		 }
			AnimatorTransitionInfo transitionState =new AnimatorTransitionInfo();
			transitionState=anim.GetAnimatorTransitionInfo(0);
			// While a transition with user name "off" or "of" plays, both hit integers are cleared
			// every frame.
			if(transitionState.IsUserName("off")||transitionState.IsUserName("of")){
				anim.SetInteger("hits",0);
				anim.SetInteger("hits2",0);
			}
			// ногу применяет
		 if(!sensupravnogi.usl || Input.anyKey){
		 	if(sensupravnogi.right || Input.GetKeyDown(KeyCode.H)){
				// Plain kicks need peredvijv2.osx between 0.4 and 0.6, even when triggered from
				// the keyboard.
				if(peredvijv2.osx > 0.4f && peredvijv2.osx < 0.6f)muan.ComboAdd("hits2",3);
			}
			
		 	if(sensupravnogi.left || Input.GetKeyDown(KeyCode.J)){
				if(peredvijv2.osx > 0.4f && peredvijv2.osx < 0.6f)muan.ComboAdd("hits2",4);
			}
			
			// If the opponent is in one of the three named get-up states, or this state is tagged
			// "Ulet", hits2 is set to 7 directly instead of through ComboAdd. On keyboard, H with
			// A held also passes the plain H branch above in the same frame.
			if(nazadb && sensupravnogi.left || Input.GetKeyDown(KeyCode.H) && Input.GetKey(KeyCode.A)){
				if(animop.GetCurrentAnimatorStateInfo(0).IsName("Base.vstal s jivota v pravo") || animop.GetCurrentAnimatorStateInfo(0).IsName("Base.vstal-s-levogo-boka")|| animop.GetCurrentAnimatorStateInfo(0).IsName("Base.vstal-so-spini-v3")|| state.IsTag("Ulet")) anim.SetInteger("hits2",7);
				else muan.ComboAdd("hits2",5);
			}
			if(nazadb && sensupravnogi.right || Input.GetKeyDown(KeyCode.J) && Input.GetKey(KeyCode.A)){
				muan.ComboAdd("hits2",6);
			}
			if(vperedb && sensupravnogi.right || Input.GetKeyDown(KeyCode.J) && Input.GetKey(KeyCode.D)){
				muan.ComboAdd("hits2",8);	
			}
			if(vperedb && sensupravnogi.left || Input.GetKeyDown(KeyCode.H) && Input.GetKey(KeyCode.D)){
				muan.ComboAdd("hits2",9);	
			}
		 }

		}

	}
	
		// This sits outside the input check, so a remote or locked fighter still gets "zadral".
		// With the default 3 s that is 180 frames at 60 fps.
		if(state.IsTag("low") && zadraltime >= Vremya_dlya_zadral){ 
			anim.SetBool("zadral",true);
		}else{ 
			anim.SetBool("zadral",false);
		}
		
		
		
		
		
	}
	

	
}
