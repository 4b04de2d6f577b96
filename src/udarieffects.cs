/*
 * Plays a random hit sound on spawn, leaves one blood decal after half a second, and destroys its
 * own object after three seconds.
 */
using UnityEngine;
using System.Collections.Generic;

public class udarieffects : MonoBehaviour {
	public float time;
	public GameObject decalblood;
	public List<AudioClip> udarizv= new List<AudioClip>();
	/// <summary>
	/// Cleared after the decal step so it runs once.
	/// </summary>
	private bool pr=true;
	// Use this for initialization
	void Start () {
		// Integer Random.Range excludes its maximum, so any clip index can be drawn.
		audio.PlayOneShot(udarizv[Random.Range(0, udarizv.Count)]);
	}
	
	// Update is called once per frame
	void Update () {
		time+=Time.deltaTime;
		if(time>=0.5f && pr){
			if(decalblood)
				Instantiate(decalblood, transform.position,  Quaternion.Euler(90f,0f,0f));
			pr=false;
		}
		if(time>=3)
			Destroy(gameObject);
	}
}
