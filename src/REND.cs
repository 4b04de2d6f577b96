/*
 * Crossfades layer 0 back to Idle when a non-looping state is 98% through and not blending. It
 * does this once per state, until Idle is reached.
 */
using UnityEngine;

public class REND : MonoBehaviour {

	Animator anim;
	AnimatorStateInfo state;
	int currentStateNameHash = 0;
	
	
	void Start () {
	
		anim = GetComponent<Animator>();
	
	}
	
	void Update () {
		
		state = anim.GetCurrentAnimatorStateInfo(0);
		
		if(state.normalizedTime > 0.98f && !state.loop && !anim.IsInTransition(0) && state.nameHash!=currentStateNameHash){
			anim.CrossFade("Idle", 0.2f, 0, 0);
			currentStateNameHash = state.nameHash;
		}else if(state.IsName("Idle")){
			currentStateNameHash = state.nameHash;
		}

	}
}
