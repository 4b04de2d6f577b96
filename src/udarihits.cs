/*
 * Marks which of a fighter's limbs is striking and tells the opponent where the strike lands. Each
 * frame it matches the base-layer state against a fixed list of attacks. For a match it tags this
 * fighter's objects under one bone "hit", resets its other "hit" objects to "empty", and sets
 * exactly one of the opponent's left/right/top/down/front bools. Idle- and catch-tagged states
 * clear all "hit" tags. It also times how long the fighter stays in low-tagged states and raises
 * zadral once that reaches Vremya_dlya_zadral seconds.
 */
using UnityEngine;

public class udarihits : MonoBehaviour {
	
	float time;
	Animator anim;
	Animator animop;
	float vpered;
	float vniz;
	Transform pravayanoga;
	Transform levayanoga;
	Transform pravayaruka;
	Transform levayaruka;
	Transform golova;
	int combo1;
	int CurrentStateName;
	float bloktime;
	float zadraltime;
	float catchtime;
	bool pr5;
	bool cb11 = true;
	bool cb12 = true;
	bool cb13 = true ;
	bool catched = true ;
	bool catched2 = true ;
	/// <summary>
	/// Public, so a value set in the inspector replaces the default of 3 seconds.
	/// </summary>
	public float Vremya_dlya_zadral = 3;
	
	bool Catch = true;
	// Use this for initialization
	void Start () {
		pravayanoga = GameObject.Find (name+"/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 R Thigh").transform;
		levayanoga = GameObject.Find (name+"/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 L Thigh").transform;
		
		levayaruka = GameObject.Find (name+"/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Spine2/Bip01 Spine3/Bip01 Neck/Bip01 L Clavicle").transform;
		pravayaruka = GameObject.Find (name+"/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Spine2/Bip01 Spine3/Bip01 Neck/Bip01 R Clavicle").transform;
		
		golova = GameObject.Find (name+"/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Spine2/Bip01 Spine3/Bip01 Neck/Bip01 Head").transform;
		anim = GetComponent<Animator> ();
		// The opponent is chosen by name: player1 pairs with player2, and any other name pairs
		// with player1.
		if (anim.name == "player1")
			animop = GameObject.Find ("player2").GetComponent<Animator> ();
		else
			animop = GameObject.Find ("player1").GetComponent<Animator> ();
		CurrentStateName = anim.GetCurrentAnimatorStateInfo (0).nameHash;		
	}
	
	/// <summary>
	/// Makes two scene-wide passes. First, "empty" objects below the R Clavicle bone become "hit".
	/// Then this fighter's "hit" objects outside that bone become "empty". Objects tagged "blok"
	/// are not touched.
	/// </summary>
	void pruka() {
			foreach(GameObject whatever in GameObject.FindGameObjectsWithTag("empty"))
			{
				if(whatever.transform.IsChildOf(pravayaruka))
			
				whatever.tag = "hit";
			}
		foreach(GameObject whatever in GameObject.FindGameObjectsWithTag("hit"))
		{
		   if(!whatever.transform.IsChildOf(pravayaruka) && whatever.transform.IsChildOf(transform))
			    whatever.tag = "empty";
		}
	}
	/// <summary>
	/// Makes the same passes as pruka, rooted at the L Clavicle bone.
	/// </summary>
	void lruka() {
		foreach(GameObject whatever in GameObject.FindGameObjectsWithTag("empty"))
		{
			if(whatever.transform.IsChildOf(levayaruka))
			
				whatever.tag = "hit";
		}
		foreach(GameObject whatever in GameObject.FindGameObjectsWithTag("hit"))
		{
			if(!whatever.transform.IsChildOf(levayaruka) && whatever.transform.IsChildOf(transform))
			whatever.tag = "empty";
		}
	}
	/// <summary>
	/// Makes the same passes as pruka, rooted at the R Thigh bone; most kicks use it.
	/// </summary>
	void pnoga() {
			foreach(GameObject whatever in GameObject.FindGameObjectsWithTag("empty"))
			{
				if(whatever.transform.IsChildOf(pravayanoga))
				
					whatever.tag = "hit";
			}
		foreach(GameObject whatever in GameObject.FindGameObjectsWithTag("hit"))
					{
			if(!whatever.transform.IsChildOf(pravayanoga) && whatever.transform.IsChildOf(transform))
			whatever.tag = "empty";
		}
	}
	/// <summary>
	/// Makes the same passes as pruka, rooted at the L Thigh bone; only teck-vverhlevoy uses it.
	/// </summary>
	void lnoga() {
			foreach(GameObject whatever in GameObject.FindGameObjectsWithTag("empty"))
			{
				if(whatever.transform.IsChildOf(levayanoga))
					
					whatever.tag = "hit";
			}
		foreach(GameObject whatever in GameObject.FindGameObjectsWithTag("hit"))
					{
			if(!whatever.transform.IsChildOf(levayanoga) && whatever.transform.IsChildOf(transform))
			whatever.tag = "empty";
		}
	}
	/// <summary>
	/// Makes the same passes as pruka, rooted at the head bone; catches.cancel uses it.
	/// </summary>
	void head() {
			foreach(GameObject whatever in GameObject.FindGameObjectsWithTag("empty"))
			{
				
				if(whatever.transform.IsChildOf(golova))
				whatever.tag = "hit";
			}
		foreach(GameObject whatever in GameObject.FindGameObjectsWithTag("hit"))
		
					{
			if(!whatever.transform.IsChildOf(golova) && whatever.transform.IsChildOf(transform))
			whatever.tag = "empty";
		}
	}
	/// <summary>
	/// Turns every "hit" object of this fighter back to "empty"; "blok" tags stay.
	/// </summary>
	void nothing(){
		foreach(GameObject whatever in GameObject.FindGameObjectsWithTag("hit"))
		      
			if(whatever.transform.IsChildOf(transform))
				     whatever.tag = "empty";
	}
	/// <summary>
	/// Each direction helper clears the other four bools on the opponent and sets its own, so
	/// exactly one of the five is true after the call.
	/// </summary>
	void left(){
		animop.SetBool("right",false);
		animop.SetBool("top",false);
		animop.SetBool("down",false);
		animop.SetBool("front",false);
		animop.SetBool("left",true);
	}
	void right(){
		animop.SetBool("left",false);
		animop.SetBool("top",false);
		animop.SetBool("down",false);
		animop.SetBool("front",false);
		animop.SetBool("right",true);
	}
	void top(){
		animop.SetBool("right",false);
		animop.SetBool("left",false);
		animop.SetBool("down",false);
		animop.SetBool("front",false);
		animop.SetBool("top",true);
	}
	void down(){
		animop.SetBool("right",false);
		animop.SetBool("top",false);
		animop.SetBool("left",false);
		animop.SetBool("front",false);
		animop.SetBool("down",true);
	}
	void front(){
		animop.SetBool("right",false);
		animop.SetBool("top",false);
		animop.SetBool("down",false);
		animop.SetBool("left",false);
		animop.SetBool("front",true);
	}
	

	
	// Update is called once per frame
	void Update () {
		// zadraltime grows only in low-tagged states. Idle states and the two pronosniy strikes
		// reset it.
		if (anim.GetCurrentAnimatorStateInfo (0).IsTag ("low")) zadraltime += Time.deltaTime;
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("Base.lej-hit"))
		{
			pnoga();
			top();
			
		}
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("Base.backstab"))
		{
			pnoga();
			right();
		}
		
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("Base.perednee-hit"))
		{
			pnoga();
			top();
			
		}
		
		// Jabs cross sides: the right-hand jab reports left to the opponent, and the left-hand jab
		// reports right.
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("Base.jab-right-v2"))
		{
			pruka();
			left();
		}
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("Base.pronosniylevoyrukoy"))
		{
			// These two strikes also drop zadral and restart its timer.
			anim.SetBool("zadral",false);
			zadraltime = 0;
			lruka();
			front();
		}
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("Base.pronosniypravoyrukoy"))
		{
			anim.SetBool("zadral",false);
			zadraltime = 0;
			pruka();
			front();
		}
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("Base.back-around-kick"))
		{
			pnoga();
			right();
			
		}
		
		
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("Base.s-razvorota"))
		{
			pnoga();
			right();
		}
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("Base.jab-left-v2"))
		{
			lruka();
			right();
		}
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("Base.teck-vverhpravoy"))
		{
			pnoga();
			down();
		}
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("Base.teck-vverhlevoy"))
		{
			lnoga();
			down();
		}

		if(anim.GetCurrentAnimatorStateInfo(0).IsName("catches.cancel"))
		{
			head();
			front();
		}
		if(anim.GetCurrentAnimatorStateInfo(0).IsTag("idle") || anim.GetCurrentAnimatorStateInfo(0).IsTag("catch"))
		{
			nothing();
		}
		// Example: with the default of 3, a fighter kept in low-tagged states for 3 s of frames
		// gets zadral set true. Leaving the low tag sets zadral false at once, but the timer keeps
		// its count until an idle state or a pronosniy strike resets it. A quick return to low can
		// therefore raise zadral sooner.
		if (anim.GetCurrentAnimatorStateInfo (0).IsTag ("low") && zadraltime >= Vremya_dlya_zadral)
		{
			anim.SetBool("zadral",true);
		}
		else anim.SetBool("zadral",false);
		if (anim.GetCurrentAnimatorStateInfo (0).IsTag ("idle")) zadraltime = 0;
	}
}
