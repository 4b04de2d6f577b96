using UnityEngine;

public class spawnudar : MonoBehaviour {

	public GameObject udarpref;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.U)) {
			GameObject a=null;
			// Spawns the hit effect at this object's position each time U is pressed.
			a=(GameObject)Instantiate(udarpref, transform.position, new Quaternion(0,0,0,0));

		}


	}
}
