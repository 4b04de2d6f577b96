/*
 * Gives player2's objects the alternate texture TT when both players picked the same non-empty
 * character, then removes the component.
 */
using UnityEngine;

public class P2skin : MonoBehaviour {
	
	public Texture2D TT;
	
	void Start () 
	{
		if(name == "player2" || transform.IsChildOf(GameObject.Find("player2").transform))
		{
			if(Viborpers.p1 == Viborpers.p2 && Viborpers.p1 != string.Empty || Quality_Control.isLite && Viborpers_Lite.p1 == Viborpers_Lite.p2 && Viborpers_Lite.p1 != string.Empty)
			{
			renderer.material.mainTexture = TT;
			}
		}
		Destroy(GetComponent<P2skin>());
	}
}
