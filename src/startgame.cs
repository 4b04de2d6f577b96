/*
 * Spawns the two chosen fighters at the start markers, names them player1 and player2, and keeps
 * their network view IDs matched to IDs handed out by RPC. Awake picks the prefabs by the names in
 * Viborpers.p1 and p2. Start has the server and the client each allocate one ID. Update reapplies
 * those IDs every frame, sets up rim shaders on the first frame, deactivates both fighters on the
 * third and enables the AI in single-player modes. startup resets poses, health and camera for a
 * round.
 */
using UnityEngine;

public class startgame : MonoBehaviour {
	/// <summary>
	/// The ten fighter prefabs, copied from the pers fields in Awake so other classes can reach
	/// them statically.
	/// </summary>
	public static GameObject salt;
	public static GameObject br;
	public static GameObject secur;
	public static GameObject sold;
	public static GameObject muay;
	public static GameObject teck;
	public static GameObject ment;
	public static GameObject capo;
	public static GameObject under;
	public static GameObject cy;
		
		public GameObject pers1;
		public GameObject pers2;
		public GameObject pers3;
		public GameObject pers4;
		public GameObject pers5;
		public GameObject pers6;
		public GameObject pers7;
		public GameObject pers8;
		public GameObject pers9;
		public GameObject pers10;

    public static GameObject player1;
    public static GameObject player2;
	private Transform start1;
	private Transform start2;

	private float predel;

	private Animator anim1;
	private Animator anim2;
	private GameObject GameManager;
	private bool visible1;
	private bool visible2;
	private bool pr1 = true;
	private bool pr2 = true;
	private bool ujevse = true;
	private float time;

	private NetworkView view1;
	private NetworkView view2;
	
	private NetworkViewID p1v1;
	private NetworkViewID p2v2;
	
	public float RIMsila = 5.0f;
	public float RIMshir = 8.0f;
	
	public Color Colorr;


	
	void Awake () {

		GameObject t1 = null;
		GameObject t2 = null;
		
		salt = pers1;
		br = pers2;
		secur = pers3;
		sold = pers4;
		muay = pers5;
		teck = pers6;
		ment = pers7;
		capo = pers8;
		under = pers9;
		cy = pers10;
			
		// p1 and p2 must each match one of the ten names exactly; otherwise t1 or t2 stays null
		// and Instantiate gets no prefab.
		if (Viborpers.p1 == "salt"){t1 = salt;}
		if (Viborpers.p1 == "br"){t1 = br;}
		if (Viborpers.p1 == "secur"){t1 = secur;}
		if (Viborpers.p1 == "sold"){t1 = sold;}
		if (Viborpers.p1 == "muay"){t1 = muay;}
		if (Viborpers.p1 == "teck"){t1 = teck;}
		if (Viborpers.p1 == "ment"){t1 = ment;}
		if (Viborpers.p1 == "capo"){t1 = capo;}
		if (Viborpers.p1 == "under"){t1 = under;}
		if (Viborpers.p1 == "cy"){t1 = cy;}
			
		if (Viborpers.p2 == "salt"){t2 = salt;}
		if (Viborpers.p2 == "br"){t2 = br;}
		if (Viborpers.p2 == "secur"){t2 = secur;}
		if (Viborpers.p2 == "sold"){t2 = sold;}
		if (Viborpers.p2 == "muay"){t2 = muay;}
		if (Viborpers.p2 == "teck"){t2 = teck;}
		if (Viborpers.p2 == "ment"){t2 = ment;}
		if (Viborpers.p2 == "capo"){t2 = capo;}
		if (Viborpers.p2 == "under"){t2 = under;}
		if (Viborpers.p2 == "cy"){t2 = cy;}
		
		start1 = GameObject.Find("start1").transform;
		start2 = GameObject.Find("start2").transform;
		
		// All-zero quaternion used as the spawn rotation; facing is then set through forward.
		Quaternion zero;
		zero.x = 0.0f;
		zero.y = 0.0f;
		zero.z = 0.0f;
		zero.w = 0.0f;
		
		player1 = (GameObject)Instantiate(t1, start1.position, zero);
		player2 = (GameObject)Instantiate(t2, start2.position, zero);
		// Each fighter faces along its start marker's right axis.
		player1.transform.forward = start1.right;
		player2.transform.forward = start2.right;
		// These names are what the Find calls below and in Update look up.
		player1.name = "player1";
		player2.name ="player2";
		
		GameManager = GameObject.Find("magegame");
		anim1 = GameObject.Find("player1").GetComponent<Animator>();
		anim2 = GameObject.Find("player2").GetComponent<Animator>();

		view1 = player1.networkView;
		view2 = player2.networkView;


	}


	void Start () {
		
		if (Network.isClient){
			// The client allocates the ID for player2 and the server allocates the one for
			// player1. AllBuffered also runs the RPC locally and replays it for peers that connect
			// later.
			networkView.RPC("serik2", RPCMode.AllBuffered, Network.AllocateViewID());
		}
		
		if(Network.isServer){
			networkView.RPC("serik", RPCMode.AllBuffered, Network.AllocateViewID());
		}

	}
	
	
	void Update () {

		// In survival mode player2 can appear later, so it and its Animator are looked up until
		// found.
		if(Viborpers.rejim == "surv"){
			if(!player2){
				player2 = GameObject.Find("player2");
			}
			if(!anim2){
				anim2 = player2.GetComponent<Animator>();
			}
		}
		// In a fight against the computer it takes player2 while the round's clock runs; it lets go
		// by itself on Lock, which a knockout holds until the next round's fight banner.
		if(Timer.start && !gamemanage_Lite.Lock && (Viborpers.rejim == "odin" || Viborpers.rejim == "arcad" || Viborpers.rejim == "surv")){
			player2.GetComponent<valter_ai_rec>().enabled = true;
		}
		time += Time.deltaTime;
		// For the first three seconds, DisplayEF.Udalenie is called on PersVS and VS each frame
		// with a step of 27.5 × frame time.
		if (time > 0 && time < 3){
			DisplayEF.Udalenie("PersVS", 0.5f*Time.deltaTime*55);
			DisplayEF.Udalenie("VS", 0.5f*Time.deltaTime*55);
		}

		// predel counts frames; the exact checks below fire only on the first and third frames.
		predel += 1;
		if (predel == 1) {
			foreach(Renderer fw in player1.GetComponentsInChildren<Renderer>()){
				// In low quality, only materials with a main texture get Rim2 and the rest keep
				// their shader, though all of them get the rim values.
				if(Quality_Control.LowPers){
					if(fw.material.mainTexture){
						fw.material.shader = Shader.Find("Example/Rim2");
					}
				}
				else{
					fw.material.shader = Shader.Find("Example/Rim");
				}
				fw.material.SetFloat("_RimSila", RIMsila);
				fw.material.SetFloat("RimShir", RIMshir);	
				fw.material.SetColor("_RimColor", Colorr);
				// Renderers are hidden on the first frame; on the third frame both fighters are
				// deactivated outside survival mode.
				fw.renderer.enabled = false;
			}
			if(Viborpers.rejim != "surv"){
				foreach(Renderer fg in player2.GetComponentsInChildren<Renderer>()){
					if(Quality_Control.LowPers){
						if(fg.material.mainTexture){
							fg.material.shader = Shader.Find("Example/Rim2");
						}
					}
					else{
						fg.material.shader = Shader.Find("Example/Rim");
					}
					fg.material.SetFloat("_RimSila", RIMsila);
					fg.material.SetFloat("RimShir", RIMshir);	
					fg.material.SetColor("_RimColor", Colorr);
					fg.renderer.enabled = false;
				}
			}
		}

		if (predel == 3 && Viborpers.rejim != "surv"){
			GameObject.Find("player1").SetActive(false);
			GameObject.Find("player2").SetActive(false);
		}

		// Reapplies the IDs stored by the RPCs, so any other ID set on the views is overwritten on
		// the next frame. Until the RPCs arrive, p1v1 and p2v2 hold their default values.
		if(view1.viewID != p1v1){
			view1.viewID = p1v1;
		}
		if(view2.viewID != p2v2){
			view2.viewID = p2v2;
		}
	}

	void startup(){	
		// Before cutscene step 6, poses, positions and facing are fully reset; later, only the
		// fighters lying in DIE are sent to RISE.
		if(cutscenes.poryadok < 6 && Viborpers.rejim != "surv"){
			anim1.Play("env2", 0, 0);
			anim2.Play("env2", 0, 0);
			GameManager.SendMessage("Again");
			player1.transform.position = start1.position;
			player2.transform.position = start2.position;
			player1.transform.forward = start1.right;
			player2.transform.forward = start2.right;
		}
		else if(anim1.GetCurrentAnimatorStateInfo(0).IsName("pack.DIE") && Viborpers.rejim != "surv"){
			anim1.CrossFade("pack.RISE", 0.15f, 0, 0.2f);
		}
		if(cutscenes.poryadok >= 6 && anim2.GetCurrentAnimatorStateInfo(0).IsName("pack.DIE") && Viborpers.rejim != "surv"){
			anim2.CrossFade("pack.RISE", 0.15f, 0, 0.2f);
		}
		anim1.SetBool("vzglyad", true);
		anim2.SetBool("vzglyad", true);
		

		if(Viborpers.rejim != "surv"){
			// Player1's hp reset is skipped in survival mode; player2's is always done.
			anim1.SetFloat("hp", 100);
		}
		anim2.SetFloat("hp", 100);
		CCamera.Enabled = true;
		CCamera.stnd2.forward = CCamera.stnd.forward;
		salterfalls.ruki = true;

		if(Viborpers.rejim == "odin"){

		}

        else if(Viborpers.rejim == "mult" && cutscenes.poryadok < 8){
            player1.AddComponent<syns2>();
            player2.AddComponent<syns2>();
        }
	}
	
	/// <summary>
	/// Runs on every peer: gives player1's view the server's ID and keeps it in p1v1 for Update.
	/// </summary>
	[RPC]void serik(NetworkViewID pla1) {
		view1.viewID = pla1;
		p1v1 = pla1;	
	}
	
	/// <summary>
	/// Runs on every peer: gives player2's view the client's ID and keeps it in p2v2.
	/// </summary>
	[RPC]void serik2(NetworkViewID pla2) {
		view2.viewID = pla2;
		p2v2 = pla2;	
	}
}
