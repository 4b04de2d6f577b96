/*
 * At start, walks every Transform in the scene and adds each renderer's main texture to the public
 * list, skipping textures that an earlier renderer already added.
 */
using UnityEngine;
using System.Collections.Generic;

public class TexturesCheck : MonoBehaviour {

	public List<Texture2D> all = new List<Texture2D>();

	// Use this for initialization
	void Start () {
		foreach (Transform child in FindObjectsOfType(typeof(Transform))) {
			if (child.renderer) {
				bool add = true;
				for (int i=0;i<all.Count;i++) {
					if (child.renderer.material.mainTexture == all[i]) add = false;
				}
				if (add) all.Add(child.renderer.material.mainTexture as Texture2D);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
