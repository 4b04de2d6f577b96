/*
 * Drives this Animator from random choices relative to player1. Beyond 1.5 units it periodically
 * chooses to roll or step forward and zeroes the attack integers. Within 1.5 units it stops both
 * moves, eases vperedfl toward 0.5, and sets a random hits value every frame. It turns itself off
 * once gamemanage_Lite.Lock is set.
 */
using UnityEngine;

public class valter_ai_rec : MonoBehaviour {
	
	Animator anim;
	Animator animop;
	float dist;
	float time;
	int rnd;
	bool roll;
	bool forward;
	bool back;
	AnimatorStateInfo stat;

	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator> ();
		animop = GameObject.Find ("player1").GetComponent<Animator> ();
	}
	
	// Update is called once per frame
	void Update () {
		if (gamemanage_Lite.Lock) {
			// Disabling does not end this call; the rest of this Update still runs once.
			enabled = false;
				}
		stat = anim.GetCurrentAnimatorStateInfo (0);
		// An integer range with an exclusive upper bound, so rnd is 0 to 20.
		rnd = Random.Range (0, 21);
		time += Time.deltaTime;
		dist = Vector3.Distance (transform.position, animop.transform.position);
		if (Random.Range (0f, (13f + (anim.GetFloat ("hp")*5))) < 10 && time > 0.2f)
			back = true;
		else if(time > 0.05f) back = false;
		if (dist > 1.5f) {
			// A new choice comes after 0.4 to 1.3 s, and the threshold is drawn fresh each frame.
			if(time > 0.3f + Random.Range(0.1f,1f))
			{
				// 15 to 20 sets roll, 1 to 13 sets forward, and 0 or 14 sets neither but still
				// restarts the timer. Neither flag is cleared in this branch, so both can end up
				// set.
				if(rnd > 14){roll = true;
				}else if(rnd > 0 && rnd < 14){
				forward = true;
			}
			time = 0;
			}
			anim.SetInteger("hits",0);
			anim.SetInteger("hits2",0);
		}else {
			roll = false;
			forward = false;
		anim.SetFloat ("vperedfl",Mathf.Lerp (anim.GetFloat("vperedfl"), 0.5f, Time.deltaTime*5));
			
			anim.SetFloat ("vniz", 0);
			fight ();
		
		}
		if (roll) {
		anim.SetFloat ("vperedfl", Mathf.Lerp(anim.GetFloat("vperedfl"),2  ,Time.deltaTime*20));
			anim.SetFloat ("vniz", 1);
		}
		if (forward) {
			anim.SetFloat ("vperedfl", Mathf.Lerp(anim.GetFloat("vperedfl"),1  ,Time.deltaTime*5));
			anim.SetFloat ("vniz", 0);
		}
		if (back) {
		}
	

	}
	void fight(){

		// An integer range, so hits gets 1 to 6.
		anim.SetInteger ("hits", Random.Range (1, 7));
	}
	void fight2(){
		if (stat.IsName("Base.jab-left-v2")) {
			anim.SetInteger ("combo", Random.Range (1, 3));
		}
		if (stat.IsName ("Base.jab-right-v2")) {
				anim.SetInteger ("combo", Random.Range (3, 5));
		}
		if (time > Random.Range (0f, 0.2f)) {
			if (rnd == 1) {
				anim.SetInteger ("hits2", 3);
			}
			if (rnd == 2) {
				anim.SetInteger ("hits2", 4);
			}
			if (rnd == 3) {
				anim.SetInteger ("hits2", 5);
			}
			if (rnd == 5) {
				anim.SetInteger ("hits2", 6);
			}
			if (rnd == 7) {
				anim.SetInteger ("hits2", 9);
			}
			if (rnd >= 9) {
				anim.SetInteger ("hits", Random.Range (1, 3));
			}
			time = 0;
		}
		if (rnd < 9) {
			anim.SetInteger("hits",0);
				} else {
			anim.SetInteger ("hits2", 0);
		}
	}
}
