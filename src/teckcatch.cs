/*
 * Plays scripted grab, cutscene and win sequences for one fighter, moving the camera stand "stnd2"
 * and the main camera between anchors under this player's "Bip01/cameras". Catch(), star() and
 * win() arm a sequence by setting its flag and pr. FixedUpdate then writes "catches" values every
 * step until the state tagged "catch" starts, snaps the characters into place, sets pr2 and zeroes
 * camtime. While pr2 is set, the stand eases toward a second anchor and one-shot blood effects
 * fire when bones meet. Grab sequences end when this fighter leaves "catch"; the cutscene and win
 * sequences end on camtime limits.
 */
using UnityEngine;

public class teckcatch : MonoBehaviour {
	Animator anim;
	Animator animop;
	Transform cam1;
	Transform cam2;
	Transform cam3;
	Transform cam4;
	Transform cam5;
	Transform cam6;
	Transform cam7;
	Transform player1;
	Transform player2;

	Transform stnd2;
	Transform centre;
	bool pr;
	bool pr2;
	bool pr3;
	bool pr4;
	bool ef;
	bool ef2;
	float camtime;
	Transform camm;
	int rnd;
	bool starr;
	Transform cutplace;
	bool winn;
	Vector3 gg;
	bool awake;

	// Use this for initialization
	void Start () {
		camm = GameObject.FindGameObjectWithTag("MainCamera").transform;
		stnd2 = GameObject.Find("stnd2").transform;
		player1 = GameObject.Find("player1/Bip01").transform;
		player2 = GameObject.Find("player2/Bip01").transform;
		centre = GameObject.Find("centre").transform;
		anim = GetComponent<Animator>();
		if(anim.name == "player1"){
			animop = GameObject.Find("player2").GetComponent<Animator>();
			cutplace = GameObject.Find("cut1").transform;
		}else	{
			animop = GameObject.Find("player1").GetComponent<Animator>();
			cutplace = GameObject.Find("cut2").transform;
		}
		cam1 = GameObject.Find(anim.name+"/Bip01/cameras/camclose6").transform;
		cam2 = GameObject.Find(anim.name+"/Bip01/cameras/camclose1").transform;
		cam3 = GameObject.Find(anim.name+"/Bip01/cameras/camtop1").transform;
		cam4 = GameObject.Find(anim.name+"/Bip01/cameras/camclose2").transform;
		cam5 = GameObject.Find(anim.name+"/Bip01/cameras/camtop2").transform;	
		cam6 = GameObject.Find(anim.name+"/Bip01/cameras/camtop23").transform;
		cam7 = GameObject.Find(anim.name+"/Bip01/cameras/camtop22").transform;	
	}
	
	void FixedUpdate () {

		// The int overload excludes the upper bound, so rnd is 1 or 2.
		rnd=Random.Range(1,3);

		// In FixedUpdate Time.deltaTime is the fixed step, so camtime counts simulated seconds;
		// each sequence zeroes it when its "catch" state starts.
		camtime+=Time.deltaTime;
		if(pr3){
			if(pr2){
				// awake is a one-step latch: the first pr2 step places the stand and camera at the
				// start anchor, and after that the stand only tracks.
				if(awake){
					stnd2.position = cam1.position;
					camm.position = cam1.position;
					camm.LookAt((player1.position + player2.position)/2);
					awake=false;
				}
			stnd2.LookAt(animop.GetBoneTransform(HumanBodyBones.Head).position);
			
			// With t = deltaTime*3 and a 0.02 s step, the stand covers 6% of the remaining gap to
			// cam4 each step.
			stnd2.position = Vector3.Lerp(stnd2.position,cam4.position,Time.deltaTime*3);
			}
			// The values are rewritten every step until the opponent reaches a "catch" state; both
			// are then put on centre so the paired animations line up.
			if(pr){
				anim.SetInteger("catches",14);
				animop.SetInteger("catches",15);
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
				// Once pr is clear, the integers return to 0 every step, so they act only as a
				// trigger. Leaving "catch" ends the grab and restores colliders and
				// playersclam.clamp.
				if(!anim.GetCurrentAnimatorStateInfo(0).IsTag("catch")){
					pr2=false;
					pr3=false;
					anim.collider.enabled=true;
					animop.collider.enabled=true;
					playersclam.clamp=true;
				}
				if(anim.GetCurrentAnimatorStateInfo(0).IsName("catches.iidle")){CCamera.Reset=true; 
					animop.SetBool("vzglyad",true);
				}
				anim.SetInteger("catches",0);
				animop.SetInteger("catches",0);
			}	
		// ef re-arms: blood and the camera message fire once when this right hand is within 0.3 of
		// the opponent's head between 0.2 and 4.5 s, and re-arm only after the hand moves away.
		// ef2 below re-arms only from Catch().
		if(camtime>=0.2f && camtime<=4.5f && Vector3.Distance(anim.GetBoneTransform(HumanBodyBones.RightHand).position,animop.GetBoneTransform(HumanBodyBones.Head).position)<=0.3f && ef){
			Effect.blood(anim.GetBoneTransform(HumanBodyBones.LeftHand).position);
				camm.SendMessage("message",0.3f);	
				ef=false;
			}else if(Vector3.Distance(anim.GetBoneTransform(HumanBodyBones.RightHand).position,animop.GetBoneTransform(HumanBodyBones.Head).position)>0.3f){ef=true;}
			if(Vector3.Distance(anim.GetBoneTransform(HumanBodyBones.RightFoot).position,animop.GetBoneTransform(HumanBodyBones.Hips).position)<=0.4f && ef2){Effect.blood(anim.GetBoneTransform(HumanBodyBones.RightFoot).position);
				camm.SendMessage("message",0.3f);	
				ef2=false;}
		
		
		}
		
		if(pr4){
		if(pr2){
			if(awake){
			stnd2.position = cam3.position;
			camm.position = cam3.position;
				camm.LookAt((player1.position + player2.position)/2);
				awake=false;
			}
			stnd2.LookAt((player1.position + player2.position)/2);
			
			stnd2.position = Vector3.Lerp(stnd2.position,cam2.position,Time.deltaTime*2);
		}
			if(pr){
				anim.SetInteger("catches",22);
				animop.SetInteger("catches",23);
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
						anim.collider.enabled=true;
						animop.collider.enabled=true;
						playersclam.clamp=true;
						animop.SetBool("vzglyad",true);
					}
					if(anim.GetCurrentAnimatorStateInfo(0).IsName("Base.Idle")){CCamera.Reset=true; }
				anim.SetInteger("catches",0);
				animop.SetInteger("catches",0);
			}
			// Same one-shot ef2 check, from right hand to the opponent's hips.
			if(Vector3.Distance(anim.GetBoneTransform(HumanBodyBones.RightHand).position,animop.GetBoneTransform(HumanBodyBones.Hips).position)<=0.3f && ef2){Effect.blood(anim.GetBoneTransform(HumanBodyBones.RightHand).position);
				camm.SendMessage("message",0.3f);	
				ef2=false;}
		}
		if(starr){
			if(pr2){
			if(awake){
				stnd2.position = cam7.position;
				camm.position = cam7.position;
				camm.LookAt(anim.GetBoneTransform(HumanBodyBones.Hips).position);
				awake=false;
				// Every Renderer under this fighter is turned on when the cutscene camera first
				// moves.
				foreach(Renderer l in anim.GetComponentsInChildren<Renderer>()){
				l.renderer.enabled=true;
				}
				}
			stnd2.LookAt(anim.GetBoneTransform(HumanBodyBones.Chest).position);
				
			stnd2.position = Vector3.Lerp(stnd2.position,cam4.position,Time.deltaTime*0.3f);
				animop.SetBool("vzglyad",true);

			}
			// Only this fighter's Animator is driven here, and it takes both the position and the
			// facing of its cut anchor.
			if(pr){
					anim.SetInteger("catches",49);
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
				// After 6.5 s the cutscene ends and poryadok advances, which the checks below
				// compare.
				if(camtime>=6.5f){starr=false; cutscenes.poryadok++;}
				anim.SetInteger("catches",0);
			}
				
			// player1 stops at a count of 2 and player2 at 3. Destroy removes this component after
			// the current step, so no later FixedUpdate runs.
			if(name=="player1"){
			if(cutscenes.poryadok >= 2){
					anim.SetInteger("catches",0);
					pr2=false;
					salterfalls.ruki=true;
					starr=false;
					Destroy(GetComponent<teckcatch>());
					}
			}else{
				if(cutscenes.poryadok >= 3){
					anim.SetInteger("catches",0);
					pr2=false;
					salterfalls.ruki=true;
					starr=false;
					Destroy(GetComponent<teckcatch>());
				}
			}
		}
		if(winn){

			if(pr2){
				if(awake){
					animop.SetBool("vzglyad",false);
					CCamera.Enabled=false;
					stnd2.position = cam1.position;
					camm.position = cam1.position;
					camm.LookAt(anim.GetBoneTransform(HumanBodyBones.Hips).position);
					animop.collider.enabled=false;
					playersclam.clamp=false;
					salterfalls.ruki=false;
					anim.SetInteger("ruka",0);
					anim.SetInteger("ruka2",0);
					animop.SetBool("vzglyad",false);
					
					// Setting None and then FreezeRotation leaves only rotation frozen, clearing
					// any position constraints.
					anim.rigidbody.constraints=RigidbodyConstraints.None;
					anim.rigidbody.constraints=RigidbodyConstraints.FreezeRotation;
					animop.GetComponent<salterfalls>().Dihanie=false;
				awake=false;
				}
				if(camtime<2)stnd2.LookAt(anim.GetBoneTransform(HumanBodyBones.Hips).position);
				// ef is reused as a one-shot set by win(): the first step past 2 s cuts both
				// cameras to cam2.
				if(camtime>2 && ef){stnd2.position = cam2.position;camm.position = cam2.position; ef=false;}
				if(camtime>2 && camtime<4.5){camm.LookAt(anim.GetBoneTransform(HumanBodyBones.Hips).position);stnd2.LookAt(anim.GetBoneTransform(HumanBodyBones.Hips).position);gg=anim.GetBoneTransform(HumanBodyBones.Hips).position;}
				// gg holds the hips position from the 2–4.5 s window, then eases toward the
				// opponent's hips by deltaTime per step (2% of the gap at a 0.02 s step), so the
				// view pans across.
				if(camtime>4.5){gg = Vector3.Lerp(gg,animop.GetBoneTransform(HumanBodyBones.Hips).position,Time.deltaTime);
					stnd2.LookAt(gg);}
				
			}
			if(pr){
				anim.SetInteger("catches",63);
				animop.SetInteger("catches",100);
				if(anim.GetCurrentAnimatorStateInfo(0).IsTag("catch")){
					anim.transform.position=centre.position;
					animop.transform.position=centre.position;
					pr=false;
					pr2=true;
					camtime=0;
					awake=true;
				}
			}else{
				if(!anim.GetCurrentAnimatorStateInfo(0).IsTag("catch")){
					pr2=false;
				}
				// The win sequence clears at 7 s, but the stand stops moving earlier if pr2
				// dropped when this fighter left "catch".
				if(camtime>=7){winn=false;}
				anim.SetInteger("catches",0);
			}
		}
	}

	/// <summary>
	/// cutscenes.rnd 1 arms the pr3 grab (catches 14/15), and any other value arms pr4 (22/23).
	/// Both arm ef2 for a single blood hit.
	/// </summary>
	void Catch(){
			if(cutscenes.rnd == 1){
				pr3=true;
				ef2=true;
			}else{
				
				pr4=true;
				ef2=true;
			}
		
			pr=true;
	}
	void star(){
		starr=true;
		pr=true;
	}
	void win(){
		winn=true;
		pr=true;
		ef=true;
	}
}
