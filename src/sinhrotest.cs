/*
 * Mirrors player1's Animator onto this one every frame. The two movement floats are copied
 * directly. While player1 is in a transition, its next state is cross-faded in over 0.15 at the
 * same normalized time. curst ensures each distinct target state is cross-faded only once.
 */
using UnityEngine;

public class sinhrotest : MonoBehaviour {
	
	Animator anim;
	Animator animop;
	int curst;
	
	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator>();
		animop = GameObject.Find("player1").GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
		anim.SetFloat("vperedfl",animop.GetFloat("vperedfl"));
		anim.SetFloat("vniz",animop.GetFloat("vniz"));

		if(animop.IsInTransition(0))
		{
			if(animop.GetNextAnimatorStateInfo(0).nameHash!=curst)
			{
				anim.CrossFade(animop.GetNextAnimatorStateInfo(0).nameHash,0.15f,0,animop.GetNextAnimatorStateInfo(0).normalizedTime);
				curst = animop.GetNextAnimatorStateInfo(0).nameHash;
			}
		}
		
	}
}
