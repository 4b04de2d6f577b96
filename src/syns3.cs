using UnityEngine;

/// <summary>
/// After cutscene step 5, sends the Animator controller's name to the other peer on every frame (an
/// RPC cannot carry the controller itself); the other peer takes the controller of that name.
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
			networkView.RPC ("seri",RPCMode.Others,anim.runtimeAnimatorController.name);}
	}
	
	[RPC]
	void seri(string run){
		foreach (Animator a in FindObjectsOfType(typeof(Animator)))
			if (a.runtimeAnimatorController != null && a.runtimeAnimatorController.name == run) anim.runtimeAnimatorController = a.runtimeAnimatorController; }}
