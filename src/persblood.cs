/*
 * Ties a blood projector to whichever fighter it sits under. Start moves that fighter onto its own
 * layers, narrows the projector's ignore mask and prepares a disabled CreateDec decal from the
 * projector's texture. Update turns the decal on once the projector is off and the fighter's hp is
 * below 50.
 */
using UnityEngine;

public class persblood : MonoBehaviour {
	private GameObject player1;
	private GameObject player2;
	private Animator anim;
	private Projector proj;
	CreateDec dec;
	// Use this for initialization
	void Start () {
		proj = GetComponent<Projector>();
		player1 = GameObject.Find ("player1");
		player2 = GameObject.Find ("player2");
		if (transform.IsChildOf (player1.transform)) {
			anim = player1.GetComponent<Animator>();
		}
		else {
			anim = player2.GetComponent<Animator>();
		}
		if (transform.IsChildOf (player1.transform)) {
			foreach (Transform child in player1.GetComponentsInChildren<Transform>()) {
				child.gameObject.layer = 10;
			}
			player1.layer = 9;
			// ANDing with 2065 clears bits 9 and 10, so at this point the projector does not
			// ignore the layers just given to player1.
			proj.ignoreLayers &= 2065;
		}
		else {
			foreach (Transform child in player2.GetComponentsInChildren<Transform>()) {
				child.gameObject.layer = 11;
			}
			player2.layer = 9;
			proj.ignoreLayers &= 1041;
		}

		dec = gameObject.AddComponent<CreateDec>();
		// This is read before the material is swapped below, so the decal takes its texture from
		// the material assigned in the editor.
		dec.Decal = proj.material.GetTexture("_Dec");
		dec.Obj = anim.gameObject;
		dec.enabled = false;
		if (Application.platform == RuntimePlatform.WindowsPlayer) {
			proj.material = Resources.Load ("bl2") as Material;
		} else {

			proj.material = Resources.Load ("bl") as Material;
		}
	}
	void Update() {
		if (Viborpers.rejim == "surv") {
			if(name=="player2")
			{
				Destroy(gameObject);
			}
			if(!anim)
			{
				anim = GameObject.Find("player2").GetComponent<Animator>();
			}
		}
		if (!proj.enabled && anim.GetFloat ("hp") < 50) {

			dec.enabled = true;
		}
	}

}
