using UnityEngine;

/// <summary>
/// Sample that rocks the cube forward and back while also chasing a new random target.
/// </summary>
public class RotateSample : MonoBehaviour
{
	void Start()
	{	
		//rotate the cube forward then back again:
		iTween.RotateBy (gameObject, iTween.Hash ("x", .25, "easeType", "easeInOutBack", "loopType", "pingPong", "delay", .4));
	}
	
	/// <summary>
	/// Each frame starts a fresh five-second move, so the cube never reaches a target before it
	/// changes.
	/// </summary>
	void Update()
	{		
		//move to a random position each frame:
		iTween.MoveTo (gameObject, new Vector3 (Random.Range (-2, 2), Random.Range (-2, 2), Random.Range (-2, 2)), 5f);
	}
}
