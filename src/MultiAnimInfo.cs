/*
 * Drives one fighter's hits from its Animator's layer 0 state. Each frame it looks up the AnimInfo
 * entry whose hash matches the current state. While normalized time is inside that entry's hit
 * window, it sets at most one of the opponent's side bools and invokes the limb method named by
 * konech. A limb method tags the markers under one bone "hit" and keeps one of them in Konech,
 * while nothing() returns them to "empty". A queue of combo integer parameters, filled by
 * ComboAdd, is fed to the Animator one entry per new state.
 */
using UnityEngine;
using System.Collections.Generic;

public class MultiAnimInfo : MonoBehaviour {
	
	public List<AnimInfo> animInfo = new List<AnimInfo>();
	
	Animator anim;
	/// <summary>
	/// The other fighter's Animator (player2 for player1, player1 otherwise); every side and front
	/// bool set here goes to it.
	/// </summary>
	Animator animop;
	
	AnimatorStateInfo state;
	AnimatorStateInfo nextstate;
	/// <summary>
	/// The index here is the value AnimInfo.side uses: 0 left, 1 right, 2 down, 3 top, 4 front.
	/// </summary>
	List <string> sides = new List<string>(new string[] {"left", "right", "down","top","front"});
	
	public List<ComboEd> cmb = new List<ComboEd>();
	
	
	
	Transform pravayanoga;
	Transform levayanoga;
	Transform pravayaruka;
	Transform levayaruka;
	Transform golova;
	int curentStateName=0;
	/// <summary>
	/// Hash of the state in which a combo entry was last consumed, so each state consumes at most
	/// one.
	/// </summary>
	int curentStateName2=0;
	/// <summary>
	/// Set whenever no transition is running, so the lookup below also runs once on the first frame
	/// of each transition and fills nextStateAnimInfo.
	/// </summary>
	bool TransGo;
	
	public AnimInfo currentStateAnimInfo;
	public AnimInfo nextStateAnimInfo;
	public AnimInfo nullAnimInfo = new AnimInfo();
	
	void Start () {
		pravayanoga = GameObject.Find(this.name+"/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 R Thigh").transform;
		levayanoga = GameObject.Find(this.name+"/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 L Thigh").transform;
		levayaruka = GameObject.Find(this.name+"/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Spine2/Bip01 Spine3/Bip01 Neck/Bip01 L Clavicle").transform;
		pravayaruka = GameObject.Find(this.name+"/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Spine2/Bip01 Spine3/Bip01 Neck/Bip01 R Clavicle").transform;
		golova = GameObject.Find(this.name+"/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Spine2/Bip01 Spine3/Bip01 Neck/Bip01 Head").transform;
		
		
		anim = GetComponent<Animator>();
		if(anim.name=="player1"){
			animop = GameObject.Find("player2").GetComponent<Animator>();
		}else{
			animop = GameObject.Find("player1").GetComponent<Animator>();
		}
		for(int i = 0;i<animInfo.Count;i++){
			if(animInfo[i].konech == string.Empty){
				print(animInfo[i].StateName);
			}
		}
		nullAnimInfo.StateName = "NullState";
	}
	
	int currentStateNameHash = 0;
	
	void Update () {
		state = anim.GetCurrentAnimatorStateInfo(0);
		nextstate = anim.GetNextAnimatorStateInfo(0);
		
		state = anim.GetCurrentAnimatorStateInfo(0);
		bool inTransition = anim.IsInTransition(0);
		
		
		
		// A non-looping state 98% through and not blending is sent back to Idle once; the recorded
		// hash stops the crossfade from repeating on later frames, and DIE and Ulet states are
		// left to finish.
		if(state.normalizedTime > 0.98f && !state.loop && !inTransition && state.nameHash!=currentStateNameHash && !state.IsName("DIE") && !state.IsTag("Ulet")){
			anim.CrossFade("Idle", 0.2f, 0, 0);
			currentStateNameHash = state.nameHash;
		}else if(state.IsName("Idle")){
			currentStateNameHash = state.nameHash;
		}
		
		//назначаем информацию
		bool useThis = false,here=false;
		// && binds tighter than ||, so this runs on a state change, or on a transition frame while
		// TransGo is set.
		if(curentStateName!=state.nameHash || inTransition && TransGo){
			for(int i = 0;i<animInfo.Count;i++){
				// The loop doesn't break, so if two entries share a hash the last one wins.
				if(state.nameHash.Equals(animInfo[i].StateNameHash)){
					currentStateAnimInfo = animInfo[i];
					useThis = true;
				}else if(nextstate.nameHash.Equals(animInfo[i].StateNameHash)){
					nextStateAnimInfo = animInfo[i];
				}else{
				}
			}
			curentStateName = state.nameHash;
			TransGo = false;
			here = true;
		}
		
		bool pronos = false;
		if(state.IsName("pronosniylevoyrukoy") || state.IsName("pronosniypravoyrukoy")){
			pronos = true;
		}
		
		//нестандартные инфо о анимациях
		if(!useThis && here){
			if(state.IsName("pronosniypravoyrukoy")){
				pruka();
				animop.SetBool("front",true);
				useThis = true;
			}else if(state.IsName("pronosniylevoyrukoy")){
				lruka();
				animop.SetBool("front",true);
				useThis = true;
			}
		}
		
		//назначаем НИЧЕГО если нет анимации с таким параметром
		if(!useThis && here){
			currentStateAnimInfo=nullAnimInfo;
		}
		
		if(!inTransition){
			nextStateAnimInfo=nullAnimInfo;
			TransGo=true;
		}
		
		float timeA = state.normalizedTime;
		// The window is in normalized time, e.g. starthit 0.3 and endhit 0.6 cover 30% to 60% of
		// the clip; past 1, any state with an entry stays in its hit phase.
		if((timeA>=currentStateAnimInfo.starthit && timeA<=currentStateAnimInfo.endhit || timeA>1 && currentStateAnimInfo.StateName!="NullState") && !pronos){
			for(int i = 0;i<sides.Count;i++){
				// Only the bool at index side is set true; a side outside 0 to 4 clears all five.
				if(i.Equals(currentStateAnimInfo.side) ){
					animop.SetBool(sides[i],true);
				}else{
					animop.SetBool(sides[i],false);
				}
			}
			
			// Schedules the method named by konech on this component with no delay, on every frame
			// of the window.
			Invoke(currentStateAnimInfo.konech,0);
		}else if(!pronos){
			nothing();
		}
		// Idle and catch states disarm even inside a hit window.
		if(state.IsTag("idle") || state.IsTag("catch")){
			nothing();
		}
		
		
		bool combotmp = false;
		
		// The front entry is consumed only in a state whose entry has a transist Property
		// containing "hits", or in Idle or an idle2 state.
		if(cmb.Count>0){
			for(int i = 0;i<currentStateAnimInfo.transist.Count;i++){
						if(currentStateAnimInfo.transist[i].Property.Contains("hits")){
							combotmp = true;
						}
			}
			if(combotmp || state.IsName("Base.Idle") || state.IsTag("idle2")){
				if(curentStateName2!=state.nameHash){
					anim.SetInteger(cmb[0].Property,cmb[0].Value);
					curentStateName2 = state.nameHash;
					cmb.RemoveAt(0);
				}
			}
			
			// In idle the next queued value is also applied without being removed.
			if(cmb.Count>0 && (state.IsName("Base.Idle") || state.IsTag("idle2"))){
				anim.SetInteger(cmb[0].Property,cmb[0].Value);
				Konech = null;
			}
		}
		
		// Heading into Idle ends the combo: the queue is dropped and the per-state guard reset.
		if(nextstate.IsName("Base.Idle")){
			cmb = new List<ComboEd>();
			curentStateName2 = 0;
		}
		
		
	}
	
	
	
	public void ComboAdd(string proper,int val){
		ComboEd data = new ComboEd();
		data.Property = proper ;
		data.Value = val;
		cmb.Add(data);
	}
	
	/// <summary>
	/// Marker currently tagged "hit" under the armed limb, or null after nothing() disarmed any.
	/// </summary>
	public Transform Konech;
	
	/// <summary>
	/// Objects tagged "empty" under the R Clavicle bone become "hit", the last one found goes to
	/// Konech, then this character's other "hit" objects return to "empty"; the other limb methods
	/// differ only in the bone.
	/// </summary>
	void pruka(){
		GameObject[] axes;
		axes = GameObject.FindGameObjectsWithTag("empty");
		foreach(GameObject axis in axes){
			if(axis.transform.IsChildOf(pravayaruka)){
				axis.tag = "hit";
				Konech = axis.transform;
			}
		}
		axes = GameObject.FindGameObjectsWithTag("hit");
		foreach(GameObject axis in axes){
			if(!axis.transform.IsChildOf(pravayaruka) && axis.transform.IsChildOf(this.transform)){
				axis.tag = "empty";
			}
		}
	}
	
	
	void lruka(){
		
		GameObject[] axes;
		axes = GameObject.FindGameObjectsWithTag("empty");
		foreach(GameObject axis in axes){
			if(axis.transform.IsChildOf(levayaruka)){
				axis.tag = "hit";
				Konech = axis.transform;
			}
		}
		axes = GameObject.FindGameObjectsWithTag("hit");
		foreach(GameObject axis in axes){
			if(!axis.transform.IsChildOf(levayaruka) && axis.transform.IsChildOf(this.transform)){
				axis.tag = "empty";
			}
		}
	}
	
	
	void pnoga(){
		GameObject[] axes;
		axes = GameObject.FindGameObjectsWithTag("empty");
		foreach(GameObject axis in axes){
			if(axis.transform.IsChildOf(pravayanoga)){
				axis.tag = "hit";
				Konech = axis.transform;
			}
		}
		axes = GameObject.FindGameObjectsWithTag("hit");
		foreach(GameObject axis in axes){
			if(!axis.transform.IsChildOf(pravayanoga) && axis.transform.IsChildOf(this.transform)){
				axis.tag = "empty";
			}
		}
	}
	
	
	void lnoga(){
		
		GameObject[] axes;
		axes = GameObject.FindGameObjectsWithTag("empty");
		foreach(GameObject axis in axes){
			if(axis.transform.IsChildOf(levayanoga)){
				axis.tag = "hit";
				Konech = axis.transform;
			}
		}
		axes = GameObject.FindGameObjectsWithTag("hit");
		foreach(GameObject axis in axes){
			if(!axis.transform.IsChildOf(levayanoga) && axis.transform.IsChildOf(this.transform)){
				axis.tag = "empty";
			}
		}
	}
	
	
	/// <summary>
	/// Arms both thighs at once, so Konech ends up as whichever marker was found last.
	/// </summary>
	void dnoga(){
		GameObject[] axes;
		axes = GameObject.FindGameObjectsWithTag("empty");
		foreach(GameObject axis in axes){
			if(axis.transform.IsChildOf(levayanoga) || axis.transform.IsChildOf(pravayanoga)){
				axis.tag = "hit";
				Konech = axis.transform;
			}
		}
		axes = GameObject.FindGameObjectsWithTag("hit");
		foreach(GameObject axis in axes){
			if(!axis.transform.IsChildOf(levayanoga) && !axis.transform.IsChildOf(pravayanoga) && axis.transform.IsChildOf(this.transform)){
				axis.tag = "empty";
			}
		}
	}
	
	void head(){
		GameObject[] axes;
		axes = GameObject.FindGameObjectsWithTag("empty");
		foreach(GameObject axis in axes){
			if(axis.transform.IsChildOf(golova)){
				axis.tag = "hit";
				Konech = axis.transform;
			}
		}
		axes = GameObject.FindGameObjectsWithTag("hit");
		foreach(GameObject axis in axes){
			if(!axis.transform.IsChildOf(golova) && axis.transform.IsChildOf(this.transform)){
				axis.tag = "empty";
			}
		}
	}
	
	/// <summary>
	/// Konech keeps its value when this character has no "hit" object.
	/// </summary>
	void nothing(){
		GameObject[] axes;
		axes = GameObject.FindGameObjectsWithTag("hit");
		foreach(GameObject axis in axes){
			if(axis.transform.IsChildOf(this.transform)){
				axis.tag = "empty";
				Konech = null;
			}
		}
	}
	
	
}
[System.Serializable]
public class AnimInfo{
	
	public string StateName;
	public int StateNameHash;
	public int side;
	/// <summary>
	/// Name of the method on MultiAnimInfo that is invoked during the hit window.
	/// </summary>
	public string konech;
	public float starthit;
	public float endhit;
	public List<Transits> transist = new List<Transits>();
}

[System.Serializable]
public class Transits{
	public string Property;
	public int Value;
	public string parameter;
}
[System.Serializable]
public class ComboEd{
	public string Property;
	public int Value;
}
