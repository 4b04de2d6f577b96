using UnityEngine;

public class LightMap : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Needs at least one lightmap. It prints the far map's name every frame.
		print(LightmapSettings.lightmaps[0].lightmapFar.name);
	}
}
