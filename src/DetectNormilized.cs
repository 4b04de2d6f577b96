/*
 * Prints the name of each MultiAnimInfo entry whose hash matches the Animator's current base-layer
 * state once that state passes 96% of its normalized time, checked every physics step.
 */
using UnityEngine;

public class DetectNormilized : MonoBehaviour {
	Animator anim;
	MultiAnimInfo mu;
	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator>();
		mu = GetComponent<MultiAnimInfo>();
	}
	
	void FixedUpdate () {
		if(anim.GetCurrentAnimatorStateInfo(0).normalizedTime>0.96f)
		{
			for(int i = 0; i < mu.animInfo.Count; i++)
			{
				if(mu.animInfo[i].StateNameHash==anim.GetCurrentAnimatorStateInfo(0).nameHash)
				{
					print(mu.animInfo[i].StateName);
				}
			}
		}
	
	}
		
}
