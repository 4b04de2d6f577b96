/*
 * Finds player1/salt_7 and each GUI pass draws its shared material's main texture as a 512-pixel
 * square at (200,200).
 */
using UnityEngine;

public class Renderr : MonoBehaviour {
	GameObject Target;
	GameObject Target2;
	
	void Start () {
		
		Target = GameObject.Find("player1/salt_7");
		Target2 = GameObject.Find("player1/Obuv");
		
		
	}
	
	void Update () {
	}
	
	void OnGUI () {
		GUI.DrawTexture(new Rect(200,200, 512,512),Target.renderer.sharedMaterial.mainTexture);
	}
}
