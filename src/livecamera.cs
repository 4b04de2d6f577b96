/*
 * Gives the object a slow random drift: every 0.7 seconds a new target within min..max on each
 * axis is picked, and two chained slerps ease the position toward it.
 */
using UnityEngine;

public class livecamera : MonoBehaviour
{
	public float min = -0.5f;
	public float max = 0.5f;
	Vector3 live;
	Vector3 live2;
	float time;
	public  bool st;
	Vector3 startPos;
	void Start()
	{
		live = transform.position;
		live2 = transform.position;
		startPos = transform.position;
	}
	void Update()
	{
		time += Time.deltaTime;
		transform.position = Vector3.Slerp(transform.position,live2, Time.deltaTime*0.5f);
		live2 = Vector3.Slerp(live2, live, Time.deltaTime*0.5f);
		if(st==false)
		{
		// This branch offsets from the current position rather than startPos, so the drift adds up
		// over time instead of staying around the start.
		if(time>0.7f ){live = new Vector3(transform.position.x +Random.Range(min,max), transform.position.y + Random.Range(min,max), transform.position.z + Random.Range(min,max)); time=0;}
		}
		else
		if(time>0.7f ){live = new Vector3(startPos.x +Random.Range(min,max), startPos.y + Random.Range(min,max), startPos.z + Random.Range(min,max)); time=0;}
	}
}
