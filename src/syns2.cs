/*
 * Syncs a fighter between the peer that owns its NetworkView and the copy on the other peer. The
 * owner sends the current block state with its time (BLOK) while it sits in a blok-tagged state
 * outside a transition. Otherwise, unless the next state is low, Ulet, DIE or RISE, it sends the
 * next state, time, movement floats and transition flag (ser). It also sends its position (Move)
 * unless gamemanage_Lite.Lock is set. The copy sends its hp back, sends low/Ulet transitions
 * through life, and eases toward the last received position.
 */
using UnityEngine;

public class syns2 : MonoBehaviour {
	Animator anim;
	float vperedfl;
	float vniz;
	bool vstaet;
	bool start;
	int hits;
	int hits2;
	int combo;
	bool Catch;
	bool blok;
	float hp;
	bool blok2;
	bool zadral;
	int env;
	int animat;
	int animatcur;
	float normtime;
	int curst;
	Vector3 pos;
	AnimatorStateInfo state;
	AnimatorStateInfo curState;
	Vector3 Lerp;
	NetworkView view;
	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator>();
		Lerp = anim.transform.position;
		view = networkView;
		// The blok script runs only on the owned copy, so block tagging and Fist registration
		// happen on one peer.
		if (!view.isMine)
				GetComponent<blok>().enabled = false;
	}
	
	void FixedUpdate () {
		state = anim.GetNextAnimatorStateInfo(0);
		curState = anim.GetCurrentAnimatorStateInfo(0);
		pos = anim.transform.position;
		vperedfl = anim.GetFloat("vperedfl");
		vniz = anim.GetFloat("vniz");
		animat = state.nameHash;
		normtime = state.normalizedTime;

		if (view.isMine && curState.IsTag ("blok") && !anim.IsInTransition (0)) {
			animatcur = curState.nameHash;
			view.RPC("BLOK",RPCMode.Others,animatcur,curState.normalizedTime);

		}else
			if (view.isMine &&!state.IsTag ("low") && !state.IsTag ("Ulet") && !state.IsName ("DIE") && !state.IsName ("RISE")) {

				view.RPC 	("ser",RPCMode.Others,animat,normtime,vperedfl,vniz,anim.IsInTransition(0));
			} else if (!view.isMine&& anim.IsInTransition(0)) {
				
				if(state.IsTag("low") || state.IsTag("Ulet")) view.RPC ("life",RPCMode.Others,animat,normtime);
						}

		if (!view.isMine) {
			// Sends hp while outside DIE, and inside DIE only during its first half (normalized
			// time below 0.5).
			if(!curState.IsName("DIE")||curState.IsName("DIE")&&curState.normalizedTime<0.5f)
				
				view.RPC ("HP", RPCMode.Others, anim.GetFloat ("hp"));
				}

		// Example: at a 0.02 s fixed step the factor is 0.1, so the copy closes 10% of the
		// remaining gap each step.
		if (!view.isMine) anim.transform.position = Vector3.Lerp (anim.transform.position, Lerp, Time.fixedDeltaTime *5);

		// Position updates stop while gamemanage_Lite.Lock is set.
		if (!gamemanage_Lite.Lock && view.isMine) view.RPC ("Move", RPCMode.Others, pos);

	}
	
	[RPC]
	void BLOK(int gianim,float normt)
	{
		anim.CrossFade (gianim, 0.05f,0,normt);
	}

	[RPC]
	void ser(
		int gianim,
		float normt,
		float vperedfl2,
		float vniz2,
		bool trans
	)
		{
			anim.SetFloat("vperedfl",vperedfl2);
			anim.SetFloat("vniz",vniz2);

			// The cross-fade applies only while the owner is in a transition and only to a target
			// not applied before. This keeps the per-step sends from restarting the blend.
			if (trans && gianim != curst) {
			anim.CrossFade (gianim, 0.09f,0 ,normt);
			curst = gianim;
					}
			

	}
	
	[RPC]
	void life(int gianim,float normtime){
		// Skips the cross-fade if the state is already current or next here, so duplicate life
		// calls do not restart it.
		if(gianim != curState.nameHash && gianim != state.nameHash)	anim.CrossFade (gianim, 0.07f,0,normtime);
	}
	
	[RPC]
	void HP(float lif){
		anim.SetFloat("hp",lif);
	}
	
	
	[RPC]
	void Move(Vector3 pose)
	{
		Lerp = pose;
		
	}
}
