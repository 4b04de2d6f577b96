using UnityEngine;

/// <summary>
/// Holds three strings and does nothing with them.
/// </summary>
public class string_check : MonoBehaviour {

		string a = "home";
		string b = "homeplace";
		string c = "ttt";
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
