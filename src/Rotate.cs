/*
 * Spins this object about its own up axis at 30 degrees per second.
 */
using UnityEngine;

public class Rotate : MonoBehaviour {
	
	
	void Start () {
	
	}
	void Update () {
		transform.Rotate(Vector3.up * Time.deltaTime * 30);
	}
}
