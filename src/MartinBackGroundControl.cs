/*
 * Each frame turns this object toward grusha around the vertical axis only, and sets the Animator
 * bool rast while grusha is closer than 2.5 units.
 */
using UnityEngine;

public class MartinBackGroundControl : MonoBehaviour {
	
	Animator anim;
	Transform my;
	public Transform grusha;
	
	void Start () {
		anim = GetComponent<Animator>();
		my = this.transform;
	}
	
	void Update () {
		Transform pl = grusha;
		my.LookAt(new Vector3(pl.position.x,my.position.y,pl.position.z));
		if(Vector3.Distance(my.position,grusha.position)<2.5f){
			anim.SetBool("rast",true);
		}else{
			anim.SetBool("rast",false);
		}
	}
}
