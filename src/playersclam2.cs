/*
 * Each frame moves player2 back so that its world x stays at least 0.7 below player1's; its other
 * axes are untouched.
 */
using UnityEngine;

public class playersclam2 : MonoBehaviour {
	private Transform player1;
	private Transform player2;
	// Use this for initialization
	void Start () {
		player1 = GameObject.Find ("player1").transform;
		player2 = GameObject.Find ("player2").transform;
	}
	void Update () {
			player2.position = new Vector3(Mathf.Clamp(player2.position.x,-10000,player1.position.x - 0.7f),player2.position.y ,player2.position.z);
	}
}
