/*
 * When Quality_Control.GraphLevel is below 3, destroys this object and gives its shared material a
 * fallback _FakeReflect texture: TTT with a MirrorReflection, eTTT otherwise.
 */
using UnityEngine;

public class PartQual : MonoBehaviour {
	public Texture2D TTT;
	public Texture2D eTTT;
	
	void Start () {
		
	}
	void Update () {
		if (Quality_Control.GraphLevel<3){
			Destroy(this.gameObject);
			if(this.GetComponent<MirrorReflection>()){
				this.renderer.sharedMaterial.SetTexture("_FakeReflect",TTT);
			}else{
				this.renderer.sharedMaterial.SetTexture("_FakeReflect",eTTT);
			}
		}
	}
}
