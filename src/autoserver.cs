using UnityEngine;

public class autoserver : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// Hosts a server for 5 connections on port 25000 as soon as the scene starts.
		Network.InitializeServer (5, 25000);
	}
	
	// Update is called once per frame
	void Update () {
	}
}
