using UnityEngine;

public class ptici : MonoBehaviour {
	Vector3 pos;
	float time;
	// Use this for initialization
	void Start () {
		pos = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		time += Time.deltaTime;
		transform.Translate(Vector3.left*Time.deltaTime*13);
		// After 140 s at 13 units per second, about 1820 units, the bird returns to its start.
		if(time >= 140)
		{
			transform.position = pos;
			time=0;
		}
	}
}
