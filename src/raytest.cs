using UnityEngine;

public class raytest : MonoBehaviour {
	private GameObject target;
	// Use this for initialization
	void Start () 
	{
		target = GameObject.Find("test");
	}
	// Update is called once per frame
	void Update () 
	{
		// Aims at "test" and draws a debug line to whatever the ray hits. If nothing is hit,
		// hit.point stays zero, so the line goes to the origin.
		transform.LookAt(target.transform.position);
		Ray ray = new Ray(transform.position,transform.forward);
		RaycastHit hit;
		Physics.Raycast(ray,out hit,Mathf.Infinity);
		Debug.DrawLine(ray.origin,hit.point);
	}
}
