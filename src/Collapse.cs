/*
 * Drives one fighter's Animator from input and holds a grab routine against the opposing fighter.
 * Start pairs this Animator with the other of player1 and player2 and stores the starting root
 * rotation, which Update writes back every frame. Update advances timers. Then, only for the
 * locally steered fighter and while gamemanage_Lite.Lock is false, it eases the Animator floats
 * "vperedfl" and "vniz" toward targets chosen from peredvijv2 axes or keys, and queues attack
 * values through MultiAnimInfo.ComboAdd. LateUpdate clears "silno" at random.
 */
using UnityEngine;

public class Collapse : MonoBehaviour {
	private float time;
	private Animator anim;
	private Animator animop;
	private float vpered;
	private float vniz;
	private int combo1;
	private int CurrentStateName;
	private float bloktime;
	private float zadraltime;
	private float catchtime;
	private bool pr5;
	private bool cancel;
	private AnimatorStateInfo state;
	private Quaternion startrot;
	private bool cb11=true;
	private bool cb12=true;
	private bool cb13=true;
	private bool catched = true;
	private bool catched2 = true;
	/// <summary>
	/// Seconds zadraltime must reach before "zadral" turns on in a "low"-tagged state; with the
	/// default 3, that takes three seconds spent in such states.
	/// </summary>
	public float Vremya_dlya_zadral=3;
	private bool Catch=true;
	private MultiAnimInfo muan;
	
	void Start () {
		muan=GetComponent<MultiAnimInfo>();
		anim = GetComponent<Animator>();
		// Any name other than player1 pairs with player1, so both scene objects must exist with
		// exactly these names.
		if (anim.name == "player1") {
			animop = GameObject.Find ("player2").GetComponent<Animator> ();		
		} else {
			animop = GameObject.Find ("player1").GetComponent<Animator> ();						
		}
		state = anim.GetCurrentAnimatorStateInfo (0);
		CurrentStateName = state.nameHash;
		startrot=anim.rootRotation;
	}
	void catches (){
		// Vector3.Lerp clamps its factor, so at 60 fps (0.0167 × 40 ≈ 0.67) two thirds of the gap
		// closes per call, and below 40 fps the opponent snaps into place.
		animop.transform.position = Vector3.Lerp(animop.transform.position,anim.transform.position,Time.deltaTime*40);		
		// The 2/3 pair of "catches" is sent once per grab; catched2 returns to true only when the
		// grab completes.
		if(catched2){
			anim.SetInteger("catches",2);
			animop.SetInteger("catches",3);
			catched2=false;
		}
		// Once time passes 0.5, the grab completes as soon as the gap is under 0.1. Before that,
		// it is called off if the opponent holds "catch" or has a positive "hits".
		if(time>0.5f){
				if(Vector3.Distance(animop.transform.position,anim.transform.position)<0.1 && Vector3.Distance(animop.transform.position,anim.transform.position)>=0){
				animop.transform.position =anim.transform.position;
				anim.SetInteger("catches",0);
				animop.SetInteger("catches",0);
				catched=true;
				catched2=true;
				catchtime=0f;
				pr5=true;
				CancelInvoke("catches");
			}
		}else{
			if(animop.GetBool("catch")||animop.GetInteger("hits")>0){
				catchtime=0f;
				cancel=true;
				CancelInvoke("catches");
			}
		}
	}
	
	void Update(){
		anim.rootRotation=startrot;
		state = anim.GetCurrentAnimatorStateInfo (0);
		bloktime +=Time.deltaTime;
		if (state.IsTag ("low")) {
			zadraltime +=Time.deltaTime;
		}
		if(Input.anyKey){
			anim.SetBool("vstaet",true);
		}
		// && binds tighter than ||, so this reads (player1 and not a client) or (client and
		// player2): each machine steers one fighter.
		if (this.name == "player1" && !Network.isClient || Network.isClient&&this.name=="player2") {
			if(!gamemanage_Lite.Lock){
				float xaxis = peredvijv2.osx;
				float yaxis = peredvijv2.osy;		
				// Each block eases toward its target by deltaTime × 15; at 60 fps that is 0.25, so
				// vpered moving from 0.5 toward 1.5 reaches 0.75 in one frame. The axis test needs
				// peredvijv2.usl, while the key alone is enough.
				if(xaxis>0.51f&&peredvijv2.usl||Input.GetKey("d")){
					vpered=Mathf.Lerp(vpered,1.5f,Time.deltaTime*15);
					anim.SetFloat("vperedfl",vpered);
				}
				if(xaxis<0.49f&&peredvijv2.usl||Input.GetKey("a")){
					vpered=Mathf.Lerp(vpered,-0.5f,Time.deltaTime*15);
					anim.SetFloat("vperedfl",vpered);
				}
				// Diagonal blocks run in addition to the plain left and right blocks, so a
				// down-back input eases vpered toward -0.5 twice in one frame.
				if(yaxis<-0.2f&&xaxis<0.49f&&peredvijv2.usl||Input.GetKey("q")){
					vniz=Mathf.Lerp(vniz,-1f,Time.deltaTime*15);
					anim.SetFloat("vniz",vniz);
					vpered=Mathf.Lerp(vpered,-0.5f,Time.deltaTime*15);
					anim.SetFloat("vperedfl",vpered);
				}
				if(yaxis<-0.2f&&xaxis>0.51f&&peredvijv2.usl||Input.GetKey("e")){
					vniz=Mathf.Lerp(vniz,-1f,Time.deltaTime*15);
					anim.SetFloat("vniz",vniz);
					vpered=Mathf.Lerp(vpered,2f,Time.deltaTime*15);
					anim.SetFloat("vperedfl",vpered);
				}
				if(yaxis>0.2f&&xaxis<0.49f&&peredvijv2.usl||Input.GetKey("z")){
					vniz=Mathf.Lerp(vniz,1f,Time.deltaTime*15);
					anim.SetFloat("vniz",vniz);
					vpered=Mathf.Lerp(vpered,-0.5f,Time.deltaTime*15);
					anim.SetFloat("vperedfl",vpered);
				}
				if(yaxis>0.2f&&xaxis>0.51f&&peredvijv2.usl||Input.GetKey("c")){
					vniz=Mathf.Lerp(vniz,1f,Time.deltaTime*15);
					anim.SetFloat("vniz",vniz);
					vpered=Mathf.Lerp(vpered,2f,Time.deltaTime*15);
					anim.SetFloat("vperedfl",vpered);
				}
				// These are exact comparisons, so the neutral ease to 0.5 happens only when the
				// axes sit exactly at 0.5 and 0.
				if(xaxis==0.5f&&yaxis==0){
					vpered=Mathf.Lerp(vpered,0.5f,Time.deltaTime*15);
					anim.SetFloat("vperedfl",vpered);		
				}
				if(yaxis==0&&!Input.GetKey("z")&&!Input.GetKey("x")&&!Input.GetKey("c")&&!Input.GetKey("q")&&!Input.GetKey("e")){
					vniz=Mathf.Lerp(vniz,0,Time.deltaTime*5);
					anim.SetFloat("vniz",vniz);		
				}
				if(!sensupravnogi.attach||!sensupravruki.attach){
					bool vperedb=false;
					bool nazadb=false;
					// Direction is read back from the Animator with a dead zone: below 0.43 counts
					// as back, above 0.57 as forward, and anything between as neither.
					if (anim.GetFloat("vperedfl")<0.43f) {
						nazadb=true;	
					}else if(anim.GetFloat("vperedfl")>0.57f){
						vperedb=true;
					}
					if(!sensupravruki.usl||Input.anyKey){
						if(sensupravruki.right||Input.GetKeyDown("y")){
							muan.ComboAdd("hits",1);
						}
						if(sensupravruki.left||Input.GetKeyDown("u")){
							muan.ComboAdd("hits",2);
						}
					}
					// Transitions named "off" or "of" zero both attack integers, so a finished
					// attack is not replayed.
					AnimatorTransitionInfo Trans = anim.GetAnimatorTransitionInfo(0);
					if(Trans.IsUserName("off")||Trans.IsUserName("of")){
						anim.SetInteger("hits",0);
						anim.SetInteger("hits2",0);
					}
					if(!sensupravnogi.usl||Input.anyKey){
						if(sensupravnogi.right||Input.GetKeyDown("h")){
							if(peredvijv2.osx>0.4f&&peredvijv2.osx<0.6f){
								muan.ComboAdd("hits2",3);
							}
						}
						if(sensupravnogi.left||Input.GetKeyDown("j")){
							if(peredvijv2.osx>0.4f&&peredvijv2.osx<0.6f){
								muan.ComboAdd("hits2",4);
							}
						}
						// Keyboard h with a also passes the neutral h test above, so one press can
						// queue 3 and then 5 or 7. If the opponent is in one of the three named
						// states, or this state is tagged "Ulet", 7 is written directly instead of
						// through ComboAdd.
						if(nazadb&&sensupravnogi.left||Input.GetKeyDown("h")&&Input.GetKey("a")){
							if(animop.GetCurrentAnimatorStateInfo(0).IsName("Base.vstal s jivota v pravo")||animop.GetCurrentAnimatorStateInfo(0).IsName("Base.vstal-s-levogo-boka")||animop.GetCurrentAnimatorStateInfo(0).IsName("Base.vstal-so-spini-v3")||state.IsTag("Ulet")){
								anim.SetInteger("hits2",7);
							}else{
								muan.ComboAdd("hits2",5);
							}
						}
						if(nazadb&&sensupravnogi.right||Input.GetKeyDown("j")&&Input.GetKey("a")){
							muan.ComboAdd("hits2",6);
						}
						if(vperedb&&sensupravnogi.right||Input.GetKeyDown("j")&&Input.GetKey("d")){
							muan.ComboAdd("hits2",8);
						}
						if(vperedb&&sensupravnogi.left||Input.GetKeyDown("h")&&Input.GetKey("d")){
							muan.ComboAdd("hits2",9);
						}
					}
				}
			}
		}
		if (state.IsTag("low") && zadraltime >= Vremya_dlya_zadral) {
			anim.SetBool ("zadral", true);
		} else {
			anim.SetBool("zadral",false);		
		}	
	}
		
	void LateUpdate(){
		// Random.Range with ints excludes the upper bound and gives 0, 1 or 2, so "silno" is
		// cleared on about one frame in three.
		if (Random.Range (0, 3) == 0) {
			anim.SetBool ("silno", false);		
		} 
	}

}
