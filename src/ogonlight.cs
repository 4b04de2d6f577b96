using UnityEngine;

public class ogonlight : MonoBehaviour {



	private Light ogon;

	private float time;

	// Use this for initialization
	void Start () {
		ogon = this.light;
	}
	
	// Update is called once per frame
	void Update () {
		// Time is never reset, so once it passes one second the range changes every frame.
		time += Time.deltaTime;
		if (time >= Random.Range (0.3f, 1f)) {
			ogon.range = Mathf.Lerp(0, Random.Range(50, 2000), Time.deltaTime*Random.Range(0.3f, 5f));
		}
	}
}
