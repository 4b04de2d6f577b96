/*
 * Eases this object's transform toward one of eight anchor transforms found by name at start.
 * Other menu scripts choose the anchor by assigning the static pos field, and Update blends both
 * position and facing toward it every frame.
 */
using UnityEngine;

public class Camerago : MonoBehaviour {
	public static Transform cam1;
	public static Transform cam2;
	public static Transform cam3;
	public static Transform cam4;
	public static Transform cam5;
	public static Transform cam6;
	public static Transform cam7;
	public static Transform cam8;
	public static Transform trans;
	public static Transform pos;
	// Use this for initialization
	void Start ()
	{
		cam1 = GameObject.Find("campos1").transform;
		cam2 = GameObject.Find("campos2").transform;
		cam3 = GameObject.Find("campos3").transform;
		cam4 = GameObject.Find("campos4").transform;
		cam5 = GameObject.Find("campos5").transform;
		cam6 = GameObject.Find("campos6").transform;
		cam7 = GameObject.Find("campos7").transform;
		cam8 = GameObject.Find("campos8").transform;
		trans = transform;
		// pos starts at view 1, so Update has a target on its first frame.
		pos = cam1;
	
	}
	
	// Update is called once per frame
	void Update () {
		// Lerp by a frame-time fraction gives easing that slows near the target: at 60 fps, facing
		// closes about 1.2% of the remaining gap each frame and position about 2%.
		trans.forward = Vector3.Lerp(trans.forward,pos.forward,Time.deltaTime * 0.7f);
		trans.position = Vector3.Lerp(trans.position, pos.position, Time.deltaTime * 1.2f);
	
	}
}
