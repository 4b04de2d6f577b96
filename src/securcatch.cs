/*
 * Runs scripted grab, cutscene and victory sequences between the two fighters, moving the main
 * camera and stnd2 among anchors under this fighter's Bip01/cameras. Catch, star and win each set
 * pr plus a mode flag. While pr is set, FixedUpdate writes "catches" values every step until the
 * relevant Animator enters a state tagged "catch". It then snaps positions, clears pr, sets pr2
 * and awake, and zeroes camtime. With pr2 set, camera steps follow camtime, and leaving the
 * "catch" tag clears pr2. Static fields of cutscenes, CCamera, playersclam and salterfalls are
 * shared with other scripts.
 */
using UnityEngine;

public class securcatch : MonoBehaviour {
	private Animator anim;
	private Animator animop;
	private Transform cam1;
	private Transform cam2;
	private Transform cam3;
	private Transform cam4;
	private Transform cam5;
	private Transform cam6;
	private Transform player1;
	private Transform player2;
	private Transform stnd2;
	private Transform centre;
	/// <summary>
	/// pr marks the wait for a "catch" state; pr2 marks the camera phase after it; pr3 and pr4
	/// select the two grab variants.
	/// </summary>
	private bool pr;
	private bool pr2;
	private bool pr3;
	private bool pr4;
	/// <summary>
	/// ef arms the blood effect for a single hit per grab.
	/// </summary>
	private bool ef;
	private float camtime;
	private Transform camm;
	private int rnd;
	private bool starr;
	private Transform cutplace;
	private bool winn;
	/// <summary>
	/// Makes the initial camera placement run only on the first camera-phase step.
	/// </summary>
	private bool awake;
	void Start () {	
		camm = GameObject.FindGameObjectWithTag("MainCamera").transform;
		stnd2=GameObject.Find("stnd2").transform;
		player1=GameObject.Find ("player1/Bip01").transform;
		player2=GameObject.Find ("player2/Bip01").transform;
		centre=GameObject.Find("centre").transform;

		anim = GetComponent<Animator>();
		// A fighter named player1 pairs with player2 and cut1; any other name pairs with player1
		// and cut2.
		if (anim.name == "player1") {
			animop = GameObject.Find ("player2").GetComponent<Animator> ();		
			cutplace=GameObject.Find("cut1").transform;
		} else {
			animop = GameObject.Find ("player1").GetComponent<Animator> ();	
			cutplace=GameObject.Find("cut2").transform;
		}
		cam1 = GameObject.Find (anim.name + "/Bip01/cameras/camclose6").transform;
		cam2 = GameObject.Find (anim.name + "/Bip01/cameras/camclose1").transform;
		cam3 = GameObject.Find (anim.name + "/Bip01/cameras/camtop3").transform;
		cam4 = GameObject.Find (anim.name + "/Bip01/cameras/camtop4").transform;
		cam5 = GameObject.Find (anim.name + "/Bip01/cameras/cammiddle4").transform;
		cam6 = GameObject.Find (anim.name + "/Bip01/cameras/camtop233").transform;
	}
	void FixedUpdate () {
		rnd=Random.Range(1,3);
		// Inside FixedUpdate, Time.deltaTime returns the fixed step, so camtime counts simulated
		// seconds.
		camtime+=Time.deltaTime;
		if(pr3){
			if(pr2){
				// On the first camera step, the camera and stnd2 jump to cam3 and aim at the
				// midpoint of the two Bip01 bones. After that, stnd2 eases toward cam4 by
				// deltaTime × 3, which with a 0.02 s step closes 6% of the gap per step.
				if(awake){
					stnd2.position = cam3.position;
					camm.position = cam3.position;
					camm.LookAt((player1.position+player2.position)/2);
					awake=false;
				}
			stnd2.LookAt((player1.position+player2.position)/2);
			stnd2.position = Vector3.Lerp(stnd2.position,cam4.position,Time.deltaTime*3);
			}
			if(pr){
				// These values are re-sent each step until the opponent enters the "catch" tag;
				// then both fighters stand on centre.
				anim.SetInteger("catches",8);
				animop.SetInteger("catches",9);
				if(animop.GetCurrentAnimatorStateInfo(0).IsTag("catch")){
					anim.transform.position=centre.transform.position;
					animop.transform.position=anim.transform.position;
					pr=false;
					pr2=true;
					camtime=0;
					animop.SetBool("vzglyad",false);
					awake = true;
				}
			}else{
				// The grab ends when this Animator leaves the "catch" tag, restoring colliders and
				// playersclam.clamp. "catches" is zeroed on every step meanwhile, so the grab does
				// not restart.
				if(!anim.GetCurrentAnimatorStateInfo(0).IsTag("catch")){
					pr2=false;
					pr3=false;
					anim.collider.enabled = true;
					animop.collider.enabled = true;
					playersclam.clamp=true;
				}
				if(anim.GetCurrentAnimatorStateInfo(0).IsName("catches.RUUn")){
					CCamera.Reset=true;
					animop.SetBool("vzglyad",true);
				}
				anim.SetInteger("catches",0);
				animop.SetInteger("catches",0);
			}
			// When the right hand comes within 0.3 of the opponent's head during a "catch" state,
			// blood appears, ef is cleared, and the camera is sent "message" with 0.3.
			if(Vector3.Distance(anim.GetBoneTransform(HumanBodyBones.RightHand).position,animop.GetBoneTransform(HumanBodyBones.Head).position)<0.3f&&ef){
				if(animop.GetCurrentAnimatorStateInfo(0).IsTag("catch")){
					Effect.blood(animop.GetBoneTransform(HumanBodyBones.Head).position);
					ef=false;
					camm.SendMessage("message",0.3f);
				}
			}
		}
				
		// The second variant uses values 32/33, eases toward cam2 at factor 2 and needs a 0.2
		// contact distance; it restores "vzglyad" on exit rather than in a named state.
		if(pr4){
			if(pr2){	
				if(awake){
					stnd2.position = cam3.position;
					camm.position = cam3.position;
					camm.LookAt((player1.position+player2.position)/2);
					awake=false;
				}
				stnd2.LookAt((player1.position+player2.position)/2);
				stnd2.position = Vector3.Lerp(stnd2.position,cam2.position,Time.deltaTime*2);
			}
			if(pr){
				anim.SetInteger("catches",32);
				animop.SetInteger("catches",33);
				if(animop.GetCurrentAnimatorStateInfo(0).IsTag("catch")){
					anim.transform.position=centre.transform.position;
					animop.transform.position=anim.transform.position;
					pr=false;
					pr2=true;
					camtime=0;
					animop.SetBool("vzglyad",false);
					awake=true;
				}
			}else{
				if(!anim.GetCurrentAnimatorStateInfo(0).IsTag("catch")){				
					pr2=false;
					pr4=false;
					anim.collider.enabled = true;
					animop.collider.enabled = true;
					playersclam.clamp=true;
					animop.SetBool("vzglyad",true);
				}
				if(anim.GetCurrentAnimatorStateInfo(0).IsName("catches.walkback")){
					CCamera.Reset=true;
				}
				anim.SetInteger("catches",0);
				animop.SetInteger("catches",0);
			}
			if(Vector3.Distance(anim.GetBoneTransform(HumanBodyBones.RightHand).position,animop.GetBoneTransform(HumanBodyBones.Head).position)<0.2f&&ef){
				if(animop.GetCurrentAnimatorStateInfo(0).IsTag("catch")){
					Effect.blood(animop.GetBoneTransform(HumanBodyBones.Head).position);
					ef=false;
					camm.SendMessage("message",0.3f);
				}
			}
		}
		// In the solo cutscene only this Animator gets 52, and it is placed at cutplace with that
		// point's facing.
		if(starr){ 
			if(pr2){
				if(awake){
					stnd2.position = cam5.position;
					camm.position = cam5.position;
					camm.LookAt(anim.GetBoneTransform(HumanBodyBones.Hips).position);
					awake=false;
					foreach(Renderer r in anim.GetComponentsInChildren<Renderer>()){
						r.renderer.enabled = true;
					}
				}
				// Up to 3 s, stnd2 rises 0.2 units per second while watching the opponent. From 3
				// to 3.15 s it is reset to cam6 raised by 1.5 on each step (about seven steps at
				// 0.02 s). From 3 to 6 s it sinks 1 unit per second toward the hips.
				if(camtime<3){
					stnd2.transform.Translate(Vector3.up*Time.deltaTime*0.2f);
					stnd2.LookAt(animop.transform.position);
					CCamera.Enabled = false;
				}
				if(camtime>3&&camtime<3.15){
					stnd2.position = cam6.position;
					camm.position = cam6.position;
					stnd2.LookAt(anim.GetBoneTransform(HumanBodyBones.Hips).position);
					stnd2.position = new Vector3(stnd2.position.x,stnd2.position.y+1.5f,stnd2.position.z);
					camm.position = new Vector3(camm.position.x,camm.position.y+1.5f,camm.position.z);
				}
				if(camtime>3&&camtime<6){
					stnd2.transform.Translate(Vector3.down*Time.deltaTime);
					stnd2.LookAt(anim.GetBoneTransform(HumanBodyBones.Hips).position);
				}
			}
			if(pr){
				anim.SetInteger("catches",52);
				if(anim.GetCurrentAnimatorStateInfo(0).IsTag("catch")){
					anim.transform.position=cutplace.position;
					anim.transform.forward=cutplace.forward;
					pr=false;
					pr2=true;
					camtime=0;			
					animop.SetBool("vzglyad",false);
					awake=true;
					
				}
			}else{
				if(!anim.GetCurrentAnimatorStateInfo(0).IsTag("catch")){
					pr2=false;
				}
				// At 6 s the sequence ends and cutscenes.poryadok advances by one.
				if(camtime>=6){
					starr=false;
					cutscenes.poryadok++;
				}
				anim.SetInteger("catches",0);
			}
			// player1 finishes once poryadok reaches 2, and the other fighter at 3. It then
			// removes this component, which stops every mode.
			if(this.name=="player1"){
			if(cutscenes.poryadok>=2){
				anim.SetInteger("catches",0);
				pr2=false;
				salterfalls.ruki=true;
				starr=false;						
				Destroy(GetComponent<securcatch>());
				}
			}else{
				if(cutscenes.poryadok>=3){
				anim.SetInteger("catches",0);
				pr2=false;
				salterfalls.ruki=true;
				starr=false;						
				Destroy(GetComponent<securcatch>());
				}
			}
		}
		// In the victory sequence (65/66), the opponent's Spine3 collider, its main collider and
		// playersclam.clamp are switched off while waiting for the "catch" tag. The camera then
		// holds on cam2, looking at the hips.
		if(winn){ 
			if(pr2){
				if(awake){
					animop.SetBool("vzglyad",false);
					CCamera.Enabled = false;
					stnd2.position = cam2.position;
					camm.position = cam2.position;
					camm.LookAt(anim.GetBoneTransform(HumanBodyBones.Hips).position);
					salterfalls.ruki=false;
					anim.SetInteger("ruka",0);
					anim.SetInteger("ruka2",0);
					animop.GetComponent<salterfalls>().Dihanie=false;
					awake=false;
				}
				stnd2.LookAt(anim.GetBoneTransform(HumanBodyBones.Hips).position);
				// After 5 s this fighter's "vzglyad" goes false; at 13 s the sequence ends and
				// "vzglyad" is set true again.
				if(camtime>5){
					anim.SetBool("vzglyad",false);
				}
			}
			if(pr){
				anim.SetInteger("catches",65);
				animop.SetInteger("catches",66);
				GameObject.Find(animop.name+"/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Spine2/Bip01 Spine3").collider.enabled=false;
				animop.collider.enabled=false;
				playersclam.clamp=false;
				if(anim.GetCurrentAnimatorStateInfo(0).IsTag("catch")){
					anim.transform.position=centre.position;
					animop.transform.position=centre.position;
					pr=false;
					pr2=true;
					camtime=0;
					awake = true;
				}
			}else{
				if(!anim.GetCurrentAnimatorStateInfo(0).IsTag("catch")){
					pr2=false;
				}
				if(camtime>=13){
					starr=false;
					anim.SetBool("vzglyad",true);
					winn=false;

				}
				anim.SetInteger("catches",0);
				animop.SetInteger("catches",0);
			}
		}
	}
	void Catch(){
		// cutscenes.rnd chooses the variant; any value other than 1 picks variant two. Both arm
		// the blood effect.
		if(cutscenes.rnd==1){
			pr3=true;
			ef=true;
		}else{
			pr4=true;
			ef=true;
		}
		// Set last, so the next FixedUpdate starts the trigger phase of the chosen variant.
		pr=true;
	}
	void star(){
		starr=true;
		pr=true;
	}
	void win(){
		winn=true;
		pr=true;
	}
}
