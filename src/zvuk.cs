/*
 * Every 0.2 seconds applies the saved volumes: AudioSources tagged Untagged or particles get
 * nastoykigui.sounds, and the global listener gets allsounds.
 */
using UnityEngine;

public class zvuk : MonoBehaviour {

	// Use this for initialization
	void Start () {
	InvokeRepeating("Gold",0,0.2f);
	}
	void Gold()
	{
		foreach (AudioSource audio in (FindObjectsOfType(typeof(AudioSource)) as AudioSource[])) 
			{
				if(audio.tag=="Untagged" || audio.tag=="particles")
				audio.volume=nastoykigui.sounds;
			}
		AudioListener.volume = nastoykigui.allsounds;
	}
}
