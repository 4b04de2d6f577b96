/*
 * Moves and attacks with random pacing relative to target. Each frame a speed value eases toward a
 * random target between 0.1 and 8 and is written to the speed parameter. Far away (over 3 units),
 * low speed calls fight and higher speed calls move. Within 2 units, move runs and hits gets 1 to
 * 6. Between 2 and 3 units none of these branches runs.
 */
using UnityEngine;

public class valter_rec : MonoBehaviour {

	Animator anim;
	float speed;
	float dist;
	public Transform target;
	AnimatorStateInfo state;
	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator> ();
	}
	
	// Update is called once per frame
	void Update () {

		dist = Vector3.Distance (transform.position, target.position);
		Debug.Log (dist);
		speed = Mathf.Lerp (anim.GetFloat ("speed"), Random.Range (0.1f,8), Time.deltaTime*5);
		anim.SetFloat ("speed", speed);
		state = anim.GetCurrentAnimatorStateInfo (0);
		// For speeds between 0.3 and 0.4 both fight and move run, and move then zeroes the hits
		// values fight just set.
		if (speed < 0.4f && dist > 3)
				fight ();
		if ((speed > 0.3f) && dist > 3) {
						move ();
				}
		if (dist <= 2) {
						move ();
						anim.SetInteger ("hits", Random.Range (1, 7));
						anim.SetInteger ("hits2", 0);
				}
	}

	void fight () {

		if (state.IsName ("Base.jab-left-v2")) {
			anim.SetInteger("combo",Random.Range(1,3));
				}
		if (state.IsName ("Base.jab-right-v2")) {
			anim.SetInteger("combo",Random.Range(3,5));
				}
		anim.SetFloat ("vperedfl", Mathf.Lerp(anim.GetFloat("vperedfl"), 0.5f * (1f - (speed / 3)), 5 * Time.deltaTime));
		// Lerp toward 0 with t = fixedDeltaTime*5 keeps (1 - t) of the start. At a 0.02 s step
		// that is 90%, so speed 0.2 gives 0.1 * 0.9 = 0.09.
		anim.SetFloat ("vniz", Mathf.Lerp (2f * (speed / 4), 0, Time.fixedDeltaTime*5));
		anim.SetInteger ("hits", Random.Range (0, 7));
		if (speed > 1.5) {
						anim.SetInteger ("hits2", Random.Range (1, 7));
						anim.SetInteger("hits",0);
				} 
	}

	void move(){
		anim.SetInteger ("hits", 0);
		anim.SetInteger ("hits2", 0);
		anim.SetFloat ("vperedfl", Mathf.Lerp(anim.GetFloat("vperedfl"), 1f-(speed/3), 5 * Time.deltaTime));
		// By the same Lerp, vniz becomes 90% of speed at a 0.02 s fixed step; for example, speed 4
		// gives 3.6.
		anim.SetFloat ("vniz", Mathf.Lerp (speed, 0, Time.fixedDeltaTime*5));
	}
}
