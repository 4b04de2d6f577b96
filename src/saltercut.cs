/*
 * Plays an opening camera move for a fighter. The first call of cut1 snaps the main Camera to
 * cam1, and each later call eases it toward cam2 for up to 4.5 seconds before moving the cutscene
 * counter on to 2.
 */
using UnityEngine;

public class saltercut : MonoBehaviour {
	Animator anim;
	Transform cam1;
	Transform cam2;
	Transform camera;
	bool c1 = true;
	float time;
	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator>();
		cam1 = GameObject.Find (name + "/cameras/cam1").transform;
		cam2 = GameObject.Find (name + "/cameras/cam2").transform;
		camera = GameObject.Find ("Camera").transform;
	}
	void Update () {
		time += Time.deltaTime; 
	}
	void cut1 () {
		if (c1) {
			// The first call restarts the timer, starts the saltcut animation and places the
			// camera at cam1; later calls set saltcut back to 0.
			time = 0;
			anim.SetInteger ("saltcut", 1);
			camera.position = cam1.position;
			camera.forward = cam1.forward; 
			c1=false;
		}
		else {
			anim.SetInteger ("saltcut", 0);
		}
		if (time <= 4.5f && cutscenes.poryadok == 1) {
						// Each call moves the camera 2*deltaTime of the remaining way, about 3% at
						// 60 fps, so it approaches cam2 without landing on it.
						camera.forward = Vector3.Lerp (camera.forward, cam2.forward, Time.deltaTime*2.0f);
						camera.position = Vector3.Lerp (camera.position, cam2.position, Time.deltaTime*2.0f);
				} else {
						// Any call after 4.5 s, or while the counter is not 1, sets the counter to
						// 2.
						cutscenes.poryadok = 2;
				}

	}
}
