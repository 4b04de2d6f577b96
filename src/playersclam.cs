/*
 * Keeps the two fighters on one line inside a movable arena. Both fighters and two boundary
 * objects are parented to a shared centre. FixedUpdate flattens their local z, holds them at least
 * 0.7 apart and at least 2 inside the boundaries, and separates them when their heads meet. The
 * boundaries close in behind the fighters once when the cutscene counter reaches 5, and again
 * every frame in LateUpdate while CCamera.dist is under 5.
 */
using UnityEngine;

public class playersclam : MonoBehaviour {
	private Transform player1;
	private Transform player2;
	private Transform player1clamp;
	private Transform player2clamp;
	private Transform camera;
	private Transform clamp1;
	private Transform clamp2;
	private Transform clamp3;
	private Transform clamp4;
	private Transform centre;
	private float positive;
	private Transform h1;
	private Transform h2;
	private salterfalls falls1;
	private salterfalls falls2;
	public static bool clamp = true;
	private Animator anim;
	private Animator animop;
	private Transform animpn;
	private Transform animln;
	private Transform animpr;
	private Transform animlr;
	private Transform animhead;
	private Transform animspine;
	private Transform animoppn;
	private Transform animopln;
	private Transform animoppr;
	private Transform animoplr;
	private Transform animophead;
	private Transform animopspine;
	private Transform[] animlist;
	private Transform[] animoplist;
	private float clpos1;
	private float clpos2;
	private static bool pulse;

	private bool cl = true;
	// Use this for initialization
	void Start () {
		camera = GameObject.FindGameObjectWithTag ("MainCamera").transform;
		player1 = GameObject.Find ("player1").transform;
		player2 = GameObject.Find ("player2").transform;
		clamp1 = GameObject.Find ("clamp1").transform;
		clamp2 = GameObject.Find ("clamp2").transform;
		player1clamp = GameObject.Find ("player1/Bip01").transform;
		player2clamp = GameObject.Find ("player2/Bip01").transform;
		centre = GameObject.Find ("centre").transform;
		if ( Vector3.Distance(player1.position,clamp1.position) < Vector3.Distance(player1.position,clamp2.position)) {
			clamp3 = clamp2;
			clamp4 = clamp1;
		} else {
			clamp3 = clamp1;
			clamp4 = clamp2;		
		}
		if (player1.position.z > camera.position.z) {
			    positive = -1f;
		} else {
				positive = 1f;
		}
		player1.parent = centre;
		player2.parent = centre;
		falls1 = player1.GetComponent<salterfalls> ();
		falls2 = player2.GetComponent<salterfalls> ();
		anim = GameObject.Find ("player1").GetComponent<Animator> ();
		animop = GameObject.Find ("player2").GetComponent<Animator> ();
		animpn = anim.GetBoneTransform(HumanBodyBones.RightFoot);
		animln = anim.GetBoneTransform(HumanBodyBones.LeftFoot);
		animpr = anim.GetBoneTransform(HumanBodyBones.RightHand);
		animlr = anim.GetBoneTransform(HumanBodyBones.LeftHand);
		animhead = anim.GetBoneTransform(HumanBodyBones.Head);
		animspine = anim.GetBoneTransform(HumanBodyBones.Spine);
		animoppn = animop.GetBoneTransform(HumanBodyBones.RightFoot);
		animopln = animop.GetBoneTransform(HumanBodyBones.LeftFoot);
		animoppr = animop.GetBoneTransform(HumanBodyBones.RightHand);
		animoplr = animop.GetBoneTransform(HumanBodyBones.LeftHand);
		animophead = animop.GetBoneTransform(HumanBodyBones.Head);
		animopspine = animop.GetBoneTransform(HumanBodyBones.Spine);
		animlist = new Transform[] {animpn,animln,animpr,animlr,animhead,animspine};
		animoplist = new Transform[] {animoppn,animopln,animoppr,animoplr,animophead,animopspine};
			clamp1.parent = centre;
		clamp2.parent = centre;
		// These are read after the reparenting above, so the starting x values are in the centre's
		// local space, the same space all the clamps below use.
		clpos1 = clamp1.localPosition.x;
		clpos2 = clamp2.localPosition.x;

	}

	void FixedUpdate () {
		if (cutscenes.poryadok >= 5 && cl) {
			// Runs once: clamp2 goes 2.3 behind player1, but not past its start x or past player1.
			// For example, player1 at 1 with clpos2 at -5 gives -1.3, while player1 at -4 gives
			// -5; clamp1 mirrors this behind player2 within clpos1.
			clamp2.localPosition = new Vector3 (Mathf.Clamp (player1.localPosition.x - 2.3f  , clpos2 ,player1.localPosition.x),player1.localPosition.y,player1.localPosition.z);
			clamp1.localPosition = new Vector3 (Mathf.Clamp (player2.localPosition.x + 2.3f , player2.localPosition.x,clpos1),player2.localPosition.y,player2.localPosition.z);
			cl = false;
		}
		// When the heads come within 0.2, the fighters are pushed 0.2 apart each.
		if (Vector3.Distance(animophead.position,animhead.position)< 0.2)
		{
			// Pulse only raises a static flag, which the block below consumes in this same step;
			// other code can call it too.
			Pulse();
		}
		if (pulse) {
			player1.localPosition = new Vector3(player1.localPosition.x - 0.2f,player1.localPosition.y,player1.localPosition.z);
			// Here player2 takes player1's y and z.
			player2.localPosition = new Vector3(player2.localPosition.x + 0.2f,player1.localPosition.y,player1.localPosition.z);
			pulse = false;
				}
		// clamp is a static switch, on by default; turning it off leaves both fighters
		// unconstrained here.
		if(clamp)
		{
			player1.localPosition = new Vector3(player1.localPosition.x,player1.localPosition.y,0);
			player2.localPosition = new Vector3(player2.localPosition.x,player2.localPosition.y,0);
			// player1 is clamped first and player2 then uses the new value, which keeps a 0.7 gap:
			// with boundaries at -5 and 5, player1 at 0 and player2 at 0.3 end at -0.4 and 0.3.
			player1.localPosition = new Vector3(Mathf.Clamp(player1.localPosition.x, clamp2.localPosition.x + 2f ,player2.localPosition.x - 0.7f),player1.localPosition.y,player1.localPosition.z);
			player2.localPosition = new Vector3(Mathf.Clamp(player2.localPosition.x, player1.localPosition.x + 0.7f ,clamp1.localPosition.x - 2f),player2.localPosition.y,player2.localPosition.z);
		}
	}

	void Update() {
		if(Viborpers.rejim=="surv")
		{
			// In survival the opponent object can be replaced, so the new player2's transform,
			// animator and head bone are fetched for the head check.
			if(!player2)
			{
				player2 = GameObject.Find("player2").transform;
				animop = GameObject.Find ("player2").GetComponent<Animator> ();
				animophead = animop.GetBoneTransform(HumanBodyBones.Head);
			}
		}
	}
	void LateUpdate() {
		// Same boundary move as the one-shot step in FixedUpdate, but with a gap of 3 and repeated
		// every frame.
		if(CCamera.dist<5 && cutscenes.poryadok>4)
		{
			clamp2.localPosition = new Vector3 (Mathf.Clamp (player1.localPosition.x - 3  , clpos2 ,player1.localPosition.x),player1.localPosition.y,player1.localPosition.z);
			clamp1.localPosition = new Vector3 (Mathf.Clamp (player2.localPosition.x + 3 , player2.localPosition.x,clpos1),player2.localPosition.y,player2.localPosition.z);
		}
	}
	public static void Pulse () {
		pulse = true;
	}
}
