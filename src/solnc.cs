/*
 * Shows the solnce renderer only while this object's renderer is visible to some camera.
 */
using UnityEngine;

public class solnc : MonoBehaviour {
	private Renderer solnce;
	
	// Use this for initialization
	void Start () {
		solnce = GameObject.Find("solnce").renderer;
	}
	
	void OnBecameInvisible () {
		solnce.enabled = false;
	}
	
	void OnBecameVisible () {
		if(renderer.isVisible){
			solnce.enabled = true;
		}
	}
}
