/*
 * Plays the opening camera fly-through while cutscenes.poryadok is 0. Three shots, about three,
 * three and four seconds long, move both the stnd2 camera and the main camera from each start
 * marker toward its end marker. After that, poryadok is advanced.
 */
using UnityEngine;

public class testcut : MonoBehaviour {
	public Transform start1;
	public Transform end1;
	
	public Transform start2;
	public Transform end2;
	
	public Transform start3;
	public Transform end3;
	
	private Transform camera;
	private Transform camera2;
	
	private float time;
	private float actionTime;
	private float action;
	
	private bool c1 = true;
	private bool c2 = true;
	private bool c3 = true;
	
	// Use this for initialization
	void Start () {
		camera = GameObject.Find("stnd2").transform;
		camera2 = GameObject.FindGameObjectWithTag("MainCamera").transform;
	}
	
	// Update is called once per frame
	void Update () {
		time += Time.deltaTime;
		actionTime += Time.deltaTime;
		// Shots 1 and 2 blend at 0.3 per second, so after their three seconds action is 0.9 and
		// the camera stops 90% of the way to the end marker.
		action = actionTime*0.3f;
		if(time <= 3 && cutscenes.poryadok == 0){
			if(c1){
				camera.forward = start1.forward;
				camera.position = start1.position;
				camera2.forward = start1.forward;
				camera2.position = start1.position;
				c1 = false;
				// Resetting actionTime makes the shot's blend start from zero on its next frame.
				actionTime = 0;
			}
			else{
				camera.forward = Vector3.Lerp(start1.forward, end1.forward, action);
				camera.position = Vector3.Lerp(start1.position, end1.position, action);
				camera2.forward = Vector3.Lerp(start1.forward, end1.forward, action);
				camera2.position = Vector3.Lerp(start1.position, end1.position, action);
			}
		}
		
		if(time > 3 && time <= 6 && cutscenes.poryadok == 0){
			if(c2){
				actionTime = 0;
				camera.forward = start2.forward;
				camera.position = start2.position;
				camera2.forward = start2.forward;
				camera2.position = start2.position;	
				c2 = false;
			}
			else{
				camera.forward = Vector3.Lerp(start2.forward, end2.forward, action);
				camera.position = Vector3.Lerp(start2.position, end2.position, action);
				camera2.forward = Vector3.Lerp(start2.forward, end2.forward, action);
				camera2.position = Vector3.Lerp(start2.position, end2.position, action);
			}
		}
		
		if(time > 6 && time <= 10 && cutscenes.poryadok == 0){
			if(c3){
				camera.forward = start3.forward;
				camera.position = start3.position;
				camera2.forward = start3.forward;
				camera2.position = start3.position;
				c3 = false;
				actionTime = 0;
			}
			else{
				// Shot 3 closes half the frame time's fraction of the remaining gap each frame: at
				// 60 fps that is 1/120 per frame, about 87% of the gap over four seconds.
				camera.forward = Vector3.Lerp(camera.forward, end3.forward, Time.deltaTime*0.5f);
				camera.position = Vector3.Lerp(camera.position, end3.position, Time.deltaTime*0.5f);
				camera2.forward = Vector3.Lerp(camera2.forward, end3.forward, Time.deltaTime*0.5f);
				camera2.position = Vector3.Lerp(camera2.position, end3.position, Time.deltaTime*0.5f);
			}
		}
		// Jumping time to 13 leaves every window above behind, so this instance plays the intro
		// only once.
		if(time > 10 && time < 11 && cutscenes.poryadok == 0){
			time = 13;
			cutscenes.poryadok ++;
			c1 = true;
			c2 = true;
			c3 = true;
		}
	}
	
}
