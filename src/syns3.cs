using UnityEngine;

/// <summary>
/// After cutscene step 5, sends the Animator controller to the other peer on every frame.
/// </summary>
public class syns3 : MonoBehaviour {
	Animator anim;
	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
		if(cutscenes.poryadok >  5){
			networkView.RPC ("seri",RPCMode.Others,anim.runtimeAnimatorController);}
	}
	
	[RPC]
	void seri(RuntimeAnimatorController run){anim.runtimeAnimatorController = run; }}
