/*
 * Keeps one fighter's Animator parameters in step across two peers. The owning side is player1 on
 * the server or player2 on a client. Each physics step it sends thirteen parameters and its
 * position through ser. After cutscene step 5, it also sends each base-layer state change through
 * ser3. The other peer's copy sends only its changes into states tagged low or Ulet. ser applies
 * the parameters, and ser3 cross-fades to a state unless it is already current or next.
 */
using UnityEngine;

public class syns : MonoBehaviour {
	
	Animator anim;
	float vperedfl;
	float vniz;
	bool vstaet;
	bool start;
	int hits;
	int hits2;
	int combo;
	bool Catch;
	bool blok;
	float hp;
	bool blok2;
	bool zadral;
	int env;
	
	bool podnojka;
	bool korpus;
	bool left;
	bool right;
	bool top;
	bool down;
	bool front;
	bool silno;
	bool lejit;
	bool headhit;
	Vector3 position;
	int curst;
	
	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator>();
	}
	
	void FixedUpdate () {
		
		
		// Reads the parameters into fields each step so the RPC below can send them.
		vperedfl = anim.GetFloat("vperedfl");
		vniz = anim.GetFloat("vniz");
		vstaet = anim.GetBool("vstaet");
		start = anim.GetBool("start");
		hits = anim.GetInteger("hits");
		hits2 = anim.GetInteger("hits2");
		combo = anim.GetInteger("combo");
		Catch = anim.GetBool("catch");
		blok = anim.GetBool("blok");
		hp = anim.GetFloat("hp");
		blok2 = anim.GetBool("blok2");
		zadral = anim.GetBool("zadral");
		env = anim.GetInteger("env");
		
		podnojka = anim.GetBool("podnojka");
		korpus = anim.GetBool("korpus");
		left = anim.GetBool("left");
		right = anim.GetBool("right");
		top = anim.GetBool("top");
		down = anim.GetBool("down");
		front = anim.GetBool("front");
		silno = anim.GetBool("silno");
		lejit = anim.GetBool("lejit");
		headhit = anim.GetBool("headhit");
		
		// The owned fighter's state changes are broadcast only once the cutscene sequence is past
		// step 5, so intro animations are never sent.
		if(anim.GetCurrentAnimatorStateInfo(0).nameHash!=curst && cutscenes.poryadok>5 && (name == "player2" && Network.isClient || name == "player1" && Network.isServer))
		{
			// Sends to Others unbuffered, so a peer that connects later does not receive earlier
			// state changes.
			networkView.RPC ("ser3", RPCMode.Others, anim.GetCurrentAnimatorStateInfo(0).nameHash );
			curst = anim.GetCurrentAnimatorStateInfo(0).nameHash;
		}

		// Sends every physics step whether or not a value changed. The position is packed in, but
		// ser does not apply it.
		if (name == "player2" && Network.isClient || name == "player1" && Network.isServer) {
				networkView.RPC ("ser", RPCMode.Others, vperedfl, vniz, vstaet, start, hits, hits2, combo, Catch, blok, hp, blok2, zadral, env, transform.position);
		}	
		
		// For a given object on a given peer, at most one of this branch and the owner branches
		// applies, so curst is advanced by only one of them.
		if (name == "player1" && Network.isClient || name == "player2" && Network.isServer) {
			
			if (cutscenes.poryadok > 5) {
					if (anim.GetCurrentAnimatorStateInfo (0).IsTag ("low") || anim.GetCurrentAnimatorStateInfo (0).IsTag ("Ulet")) {
							if (anim.GetCurrentAnimatorStateInfo (0).nameHash != curst) {
									networkView.RPC ("ser3", RPCMode.Others, anim.GetCurrentAnimatorStateInfo (0).nameHash);
									curst = anim.GetCurrentAnimatorStateInfo (0).nameHash;
							}
					} else {
							// Other states are not sent but followed, so a reaction that comes again is sent again.
							curst = anim.GetCurrentAnimatorStateInfo (0).nameHash;
					}
			}
		}
	}
	
	[RPC]
	void ser(	
	float vperedfl2,
	float vniz2,
	bool vstaet2,
	bool start2,
	int hits3,
	int hits22,
	int combo2,
	bool Catch2,
	bool blok3,
	float hp2,
	bool blok22,
	bool zadral2,
	int env,
	Vector3 pos)
	{
		anim.SetFloat("vperedfl",vperedfl2);
		anim.SetFloat("vniz",vniz2);
		anim.SetBool("vstaet",vstaet2);
		anim.SetBool("start",start2);
		anim.SetInteger("hits",hits3);
		anim.SetInteger("hits2",hits22);
		anim.SetInteger("combo",combo2);
		anim.SetBool("catch",Catch2);
		anim.SetBool("blok",blok3);
		anim.SetFloat("hp",hp2);
		anim.SetBool("blok2",blok22);
		anim.SetBool("zadral",zadral2);
		anim.SetInteger("env",env);

	}
	
	[RPC]
	void ser2 (
	bool podnojka2,
	bool korpus2,
	bool left2,
	bool right2,
	bool top2,
	bool down2,
	bool front2,
	bool silno2,
	bool lejit2,
	bool headhit2)
    {
		anim.SetBool("podnojka",podnojka2);
		anim.SetBool("korpus",korpus2);
		anim.SetBool("left",left2);
		anim.SetBool("right",right2);
		anim.SetBool("top",top2);
		anim.SetBool("down",down2);
		anim.SetBool("front",front2);
		anim.SetBool("silno",silno2);
		anim.SetBool("lejit",lejit2);
		anim.SetBool("headhit",headhit2);
	}

	[RPC]
	void ser3 (int state)
	{
		// Skips the cross-fade when the state is already playing or is already the transition
		// target, so repeated sends do not restart the blend.
		if (anim.GetCurrentAnimatorStateInfo(0).nameHash != state)
		{
			if (anim.GetNextAnimatorStateInfo(0).nameHash != state)
		anim.CrossFade(state,0.2f);
		}
	}
}
