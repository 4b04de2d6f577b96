/*
 * Every physics step copies player1's movement floats and hit counters onto this object's Animator
 * so it mirrors that fighter; disabling it puts the four parameters back to rest values.
 */
using UnityEngine;

public class TutorShadow : MonoBehaviour {

	Animator anim;
	Animator animop;
	
	void Start(){
	
		anim = GetComponent<Animator>();
		animop = GameObject.Find("player1").GetComponent<Animator>();

	}

	void FixedUpdate () {

		anim.SetFloat("vperedfl", animop.GetFloat("vperedfl"));
		anim.SetFloat("vniz", animop.GetFloat("vniz"));
		anim.SetInteger("hits", animop.GetInteger("hits"));
		anim.SetInteger("hits2", animop.GetInteger("hits2"));
	}

	void OnDisable () {
		anim.SetFloat("vperedfl", 0.5f);
		anim.SetFloat("vniz", 0);
		anim.SetInteger("hits", 0);
		anim.SetInteger("hits2", 0);
	}

	
}
