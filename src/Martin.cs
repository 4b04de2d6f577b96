/*
 * Drives one of the two fighters, player1 or player2, frame by frame. On the peer that owns this
 * fighter it turns peredvijv2 values, sensupravruki/sensupravnogi flags and keys into Animator
 * parameters. From the current animator state it retags the striking limb's children from "empty"
 * to "hit" and sets a side flag on the opponent's animator. A catch runs across Update, which
 * starts catches through InvokeRepeating, and catches itself, which pulls the opponent in and ends
 * or aborts the catch. The pr5, cancel and catchtime fields carry the result back to Update. Start
 * must run first, because every other method uses the bone transforms and both animators it looks
 * up.
 */
using UnityEngine;

/// <summary>
/// Each instance looks up the other fighter by name, so the scene needs one object named player1
/// and one named player2.
/// </summary>
public class Martin : MonoBehaviour {
	/// <summary>
	/// Seconds since the last reset. Update shares it between the combo window (more than 1 s
	/// resets the combo) and the catch, where it is zeroed when catches starts and compared with
	/// 0.5 s inside it.
	/// </summary>
	private float time = 0;
	private Animator anim;
	private Animator animop;
	private float vpered;
	private float vniz;
	private Transform pravayanoga;
	private Transform levayanoga;
	private Transform pravayaruka;
	private Transform levayaruka;
	private Transform golova;
	/// <summary>
	/// Counts combo steps from 0 to 3; cb11, cb13 and cb12 each let one step count once until the
	/// combo resets.
	/// </summary>
	private int combo1 = 0;
	private int CurrentStateName;
	private float bloktime = 0;
	/// <summary>
	/// Adds up time spent in states tagged "low". It is not cleared when the fighter leaves such a
	/// state, only by the "off" transition or the Base pronosniy states, so separate low periods
	/// add together.
	/// </summary>
	private float zadraltime = 0;
	private float catchtime = 0;
	private bool pr5 = false;
	private bool cancel = false;
	private bool cb11 = true;
	private bool cb12 = true;
	private bool cb13 = true;
	/// <summary>
	/// While true a new catch may start. Starting a catch sets it false, and finishing or
	/// cancelling sets it true again.
	/// </summary>
	private bool catched = true;
	/// <summary>
	/// Lets catches write the start values 2 and 3 on its first call only.
	/// </summary>
	private bool catched2 = true;
	/// <summary>
	/// Seconds of accumulated zadraltime needed before zadral is set; with the default 3, a 2 s and
	/// then a 1 s low period are enough.
	/// </summary>
	public float Vremya_dlya_zadral = 3;
	private bool Catch = true;
	void Start () {
		// Bone paths begin with this object's name. If a path is missing, Find returns null and
		// reading .transform throws in Start.
		pravayanoga = GameObject.Find(name+"/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 R Thigh").transform;
		levayanoga = GameObject.Find(name+"/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 L Thigh").transform;
		levayaruka = GameObject.Find(name+"/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Spine2/Bip01 Spine3/Bip01 Neck/Bip01 L Clavicle").transform;
		pravayaruka = GameObject.Find(name+"/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Spine2/Bip01 Spine3/Bip01 Neck/Bip01 R Clavicle").transform;
		golova = GameObject.Find(name+"/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Spine2/Bip01 Spine3/Bip01 Neck/Bip01 Head").transform;
		anim = GetComponent<Animator>();
		// Component.name is the GameObject's name, so the opponent is whichever of player1 or
		// player2 this object is not.
		if(anim.name=="player1") {
		animop = GameObject.Find("player2").GetComponent<Animator>();
		}
		else {
		animop = GameObject.Find("player1").GetComponent<Animator>();
		}
		CurrentStateName = anim.GetCurrentAnimatorStateInfo(0).nameHash; 
	}
	
	/// <summary>
	/// Limits "hit" tags to the right arm. The first pass promotes this arm's "empty" children, and
	/// the second demotes every other "hit" object under this fighter. The opponent's tags are left
	/// alone because of the IsChildOf(transform) test.
	/// </summary>
	void pruka () {
		foreach(GameObject mesto in GameObject.FindGameObjectsWithTag("empty")) {
			if(mesto.transform.IsChildOf(pravayaruka)) {
				mesto.tag = "hit";
			}
		}
		foreach(GameObject imia in GameObject.FindGameObjectsWithTag("hit")) {
			if(!imia.transform.IsChildOf(pravayaruka)&&imia.transform.IsChildOf(transform)) {
				imia.tag = "empty";
			}
		}
	}
	/// <summary>
	/// Same two passes as pruka, for the left clavicle.
	/// </summary>
	void lruka () {
		foreach(GameObject mesto in GameObject.FindGameObjectsWithTag("empty")) {
			if(mesto.transform.IsChildOf(levayaruka)) {
				mesto.tag = "hit";
			}
		}
		foreach(GameObject imia in GameObject.FindGameObjectsWithTag("hit")) {
			if(!imia.transform.IsChildOf(levayaruka)&&imia.transform.IsChildOf(transform)) {
				imia.tag = "empty";
			}
		}
	}
	/// <summary>
	/// Same two passes, for the right thigh.
	/// </summary>
	void pnoga () {
		foreach(GameObject mesto in GameObject.FindGameObjectsWithTag("empty")) {
			if(mesto.transform.IsChildOf(pravayanoga)) {
				mesto.tag = "hit";
			}
		}
		foreach(GameObject imia in GameObject.FindGameObjectsWithTag("hit")) {
			if(!imia.transform.IsChildOf(pravayanoga)&&imia.transform.IsChildOf(transform)) {
				imia.tag = "empty";
			}
		}
	}
	/// <summary>
	/// Same two passes, for the left thigh.
	/// </summary>
	void lnoga () {
		foreach(GameObject mesto in GameObject.FindGameObjectsWithTag("empty")) {
			if(mesto.transform.IsChildOf(levayanoga)) {
				mesto.tag = "hit";
			}
		}
		foreach(GameObject imia in GameObject.FindGameObjectsWithTag("hit")) {
			if(!imia.transform.IsChildOf(levayanoga)&&imia.transform.IsChildOf(transform)) {
				imia.tag = "empty";
			}
		}
	}
	/// <summary>
	/// Both thighs count as the striking limb, so the second pass keeps either leg's "hit" tags.
	/// </summary>
	void dnoga () {
		foreach(GameObject mesto in GameObject.FindGameObjectsWithTag("empty")) {
			if(mesto.transform.IsChildOf(levayanoga)||mesto.transform.IsChildOf(pravayanoga)) {
				mesto.tag = "hit";
			}
		}
		foreach(GameObject imia in GameObject.FindGameObjectsWithTag("hit")) {
			if(!imia.transform.IsChildOf(levayanoga)&&!imia.transform.IsChildOf(pravayanoga)&&imia.transform.IsChildOf(transform)) {
				imia.tag = "empty";
			}
		}
	}
	/// <summary>
	/// Same two passes, for the head bone.
	/// </summary>
	void head () {
		foreach(GameObject mesto in GameObject.FindGameObjectsWithTag("empty")) {
			if(mesto.transform.IsChildOf(golova)) {
				mesto.tag = "hit";
			}
		}
		foreach(GameObject imia in GameObject.FindGameObjectsWithTag("hit")) {
			if(!imia.transform.IsChildOf(golova)&&imia.transform.IsChildOf(transform)) {
				imia.tag = "empty";
			}
		}
	}
	/// <summary>
	/// Demotes every "hit" object under this fighter, leaving none of its limbs marked.
	/// </summary>
	void nothing () {
		foreach(GameObject imia in GameObject.FindGameObjectsWithTag("hit")) {
			if(imia.transform.IsChildOf(transform)) {
				imia.tag = "empty";
			}
		}
	}
	/// <summary>
	/// Leaves exactly one of the five side bools true on the opponent's animator; right, top, down
	/// and front work the same way for their own flag.
	/// </summary>
	void left () {
		animop.SetBool("right", false);
		animop.SetBool("top", false);
		animop.SetBool("down", false);
		animop.SetBool("front", false);
		animop.SetBool("left", true);
	}
	void right () {
		animop.SetBool("left", false);
		animop.SetBool("top", false);
		animop.SetBool("down", false);
		animop.SetBool("front", false);
		animop.SetBool("right", true);
	}
	void top () {
		animop.SetBool("right", false);
		animop.SetBool("left", false);
		animop.SetBool("down", false);
		animop.SetBool("front", false);
		animop.SetBool("top", true);
	}
	void down () {
		animop.SetBool("right", false);
		animop.SetBool("top", false);
		animop.SetBool("left", false);
		animop.SetBool("front", false);
		animop.SetBool("down", true);
	}
	void front () {
		animop.SetBool("right", false);
		animop.SetBool("top", false);
		animop.SetBool("down", false);
		animop.SetBool("left", false);
		animop.SetBool("front", true);
	}
	/// <summary>
	/// Runs every 0.03 s via InvokeRepeating and stops itself with CancelInvoke. Lerp
	/// with Time.deltaTime*40 at 60 fps gives t≈0.67, so the opponent covers about two thirds of
	/// the remaining gap per call. Lerp clamps t at 1, so a frame longer than 0.025 s snaps it
	/// fully.
	/// </summary>
	void catches () {
		animop.transform.position = Vector3.Lerp(animop.transform.position, anim.transform.position, Time.deltaTime*40);
		// The first call of each catch starts the paired animations, 2 for this fighter and 3 for
		// the opponent.
		if(catched2) {
			anim.SetInteger("catches", 2);
			animop.SetInteger("catches", 3);
			catched2 = false;
		}
		// time was zeroed when the catch started. For the first 0.5 s only an interruption is
		// checked; after that the catch ends once the gap is under 0.1.
		if(time>0.5f) {
			if(Vector3.Distance(animop.transform.position, anim.transform.position)<0.1&&Vector3.Distance(animop.transform.position, anim.transform.position)>=0) {
				animop.transform.position = anim.transform.position;
				anim.SetInteger("catches", 0);
				animop.SetInteger("catches", 0);
				catched = true;
				catched2 = true;
				catchtime = 0;
				// pr5 makes Update send "Catch" once catchtime reaches 0.5 s, unless the opponent
				// catches or hits first.
				pr5 = true;
				CancelInvoke("catches");
			}
		}
		else if(animop.GetBool("catch")==true||animop.GetInteger("hits")>0)
		{
				catchtime = 0;
				cancel = true;
				CancelInvoke("catches");
		}
	}
	// Update is called once per frame

	void Update () {
		time = time + Time.deltaTime;
		if(anim.GetCurrentAnimatorStateInfo(0).IsTag("low")) {
			zadraltime = zadraltime + Time.deltaTime;
		}
		// Grows without bound; only the time since the last reset to 0 is used.
		catchtime = catchtime + Time.deltaTime;
		if(catchtime>=0.5f&&pr5) {
			SendMessage("Catch");
			pr5 = false;
		}
		// Ends an aborted catch: the opponent snaps onto this fighter, the animators get 90 and
		// 91, and both catch flags are re-armed.
		if(cancel==true&&catchtime>=0.3f) {
			animop.transform.position = anim.transform.position;
			anim.SetInteger("catches", 90);
			animop.SetInteger("catches", 91);
			catched = true;
			catched2 = true;
			cancel = false;
		}
		else if(pr5) {
			if(animop.GetBool("catch")==true||animop.GetInteger("hits")>0) {
				cancel = true;
				pr5 = false;
			}
		}
		// && binds tighter than ||, so the test is (player1 and not a client) or (a client and
		// player2): each peer controls one fighter.
		if(name=="player1"&&Network.isClient==false||Network.isClient==true&&name=="player2") {
			// While gamemanage_Lite.Lock is true, no input is read at all.
			if(gamemanage_Lite.Lock==false) {
				// osx rests at 0.5, leaving a dead band of 0.49–0.51. Keyboard keys
				// bypass the usl test. At 60 fps, Time.deltaTime*5 ≈ 0.083 moves vpered about 8%
				// toward the target each frame.
				if(peredvijv2.osx > 0.51f&&peredvijv2.usl==true||Input.GetKey(KeyCode.D)==true) { 
					vpered = Mathf.Lerp(vpered, 1.5f, Time.deltaTime*5);
					anim.SetFloat("vperedfl", vpered);
				}
				if(peredvijv2.osx < 0.49f&&peredvijv2.usl==true||Input.GetKey(KeyCode.A)==true) { 
					vpered = Mathf.Lerp(vpered, -0.5f, Time.deltaTime*5);
					anim.SetFloat("vperedfl", vpered);
				}
				if(peredvijv2.osy < -0.2f&&peredvijv2.osx < 0.49f&&peredvijv2.usl==true||Input.GetKey(KeyCode.Q)==true) { 
					vniz = Mathf.Lerp(vniz, -1, Time.deltaTime*5);
					anim.SetFloat("vniz", vniz);
					vpered = Mathf.Lerp(vpered, -0.5f, Time.deltaTime*5);
					anim.SetFloat("vperedfl", vpered);
				}
				if(peredvijv2.osy < -0.2f&&peredvijv2.osx > 0.51f&&peredvijv2.usl==true||Input.GetKey(KeyCode.E)==true) { 
					vniz = Mathf.Lerp(vniz, -1, Time.deltaTime*5);
					anim.SetFloat("vniz", vniz);
					vpered = Mathf.Lerp(vpered, 2, Time.deltaTime*5);
					anim.SetFloat("vperedfl", vpered);
				}
				if(peredvijv2.osy > 0.2f&&peredvijv2.osx < 0.49f&&peredvijv2.usl==true||Input.GetKey(KeyCode.Z)==true) { 
					vniz = Mathf.Lerp(vniz, 1, Time.deltaTime*5);
					anim.SetFloat("vniz", vniz);
					vpered = Mathf.Lerp(vpered, -0.5f, Time.deltaTime*5);
					anim.SetFloat("vperedfl", vpered);
				}
				if(peredvijv2.osy > 0.2f&&peredvijv2.osx > 0.51f&&peredvijv2.usl==true||Input.GetKey(KeyCode.C)==true) { 
					vniz = Mathf.Lerp(vniz, 1, Time.deltaTime*5);
					anim.SetFloat("vniz", vniz);
					vpered = Mathf.Lerp(vpered, 2, Time.deltaTime*5);
					anim.SetFloat("vperedfl", vpered);
				}
				// Exact float equality, so vpered eases back toward 0.5 only when the stick reads
				// exactly 0.5 and 0.
				if(peredvijv2.osx==0.5f&&peredvijv2.osy==0) { 
					vpered = Mathf.Lerp(vpered, 0.5f, Time.deltaTime*5);
					anim.SetFloat("vperedfl", vpered);
				}
				// X appears only here: holding it keeps vniz from easing back to 0.
				if(peredvijv2.osy==0&&!Input.GetKey(KeyCode.Z)&&!Input.GetKey(KeyCode.X)&&!Input.GetKey(KeyCode.C)&&!Input.GetKey(KeyCode.Q)&&!Input.GetKey(KeyCode.E)) { 
					vniz = Mathf.Lerp(vniz, 0, Time.deltaTime*5);
					anim.SetFloat("vniz", vniz);
				}
				// Strikes are read unless both attach flags are true.
				if(sensupravnogi.attach==false||sensupravruki.attach==false) {
					// Sensor flags count when usl is false; otherwise only while some key is held.
					if(sensupravruki.usl==false||Input.anyKey==true) {
						// No new strike is read while the transition named "off" plays. The test below
						// clears hits and hits2 during it so a strike does not repeat.
						if(!anim.GetAnimatorTransitionInfo(0).IsUserName("off")) {
							// If both arm inputs arrive in one frame, hits ends as 2 because the
							// left check runs second.
							if(sensupravruki.right==true || Input.GetKeyDown(KeyCode.Y)==true) {
								CurrentStateName = anim.GetCurrentAnimatorStateInfo(0).nameHash;
								anim.SetInteger("hits", 1);
							}
							if(sensupravruki.left==true || Input.GetKeyDown(KeyCode.U)==true) {
								CurrentStateName = anim.GetCurrentAnimatorStateInfo(0).nameHash;
								anim.SetInteger("hits", 2);
							}
						}
					}
					if(anim.GetAnimatorTransitionInfo(0).IsUserName("off")) { 
						anim.SetInteger("hits", 0);
						anim.SetInteger("hits2", 0);
					}
					if(sensupravnogi.usl==false||Input.anyKey==true) {
						if(!anim.GetAnimatorTransitionInfo(0).IsUserName("off")) {
							if(sensupravnogi.right==true || Input.GetKeyDown(KeyCode.H)==true) {
								// Later tests can overwrite hits2 in the same frame. With osx at
								// 0.45 and the left sensor, hits2 is set to 4 here, then to 5 at
								// a test further down.
								if(peredvijv2.osx > 0.4f&&peredvijv2.osx < 0.6f) {
									CurrentStateName = anim.GetCurrentAnimatorStateInfo(0).nameHash;
									anim.SetInteger("hits2", 3);
								}
							}
							if(sensupravnogi.left==true || Input.GetKeyDown(KeyCode.J)==true) {
								if(peredvijv2.osx > 0.4f&&peredvijv2.osx < 0.6f) {
									CurrentStateName = anim.GetCurrentAnimatorStateInfo(0).nameHash;
									anim.SetInteger("hits2", 4);
								}
							}
							// Parsed as (osx < 0.5 and left sensor) or (H pressed while A is
							// held). It picks 7 when the opponent is in one of the three named
							// states or a state tagged Ulet, and 5 otherwise.
							if(peredvijv2.osx < 0.5f && sensupravnogi.left==true || Input.GetKeyDown(KeyCode.H)==true && Input.GetKey(KeyCode.A)==true) {
								CurrentStateName = anim.GetCurrentAnimatorStateInfo(0).nameHash;
								if(animop.GetCurrentAnimatorStateInfo(0).IsName("Base.vstal s jivota v pravo")||animop.GetCurrentAnimatorStateInfo(0).IsName("Base.vstal-s-levogo-boka")||animop.GetCurrentAnimatorStateInfo(0).IsName("Base.vstal-so-spini-v3")||animop.GetCurrentAnimatorStateInfo(0).IsTag("Ulet")) {
									anim.SetInteger("hits2", 7);
								}
								else {
								anim.SetInteger("hits2", 5);
								}
							}
							// Parsed the same way as the test above; the three tests below follow
							// the same pattern for their own sides.
							if(peredvijv2.osx < 0.5f && sensupravnogi.right==true || Input.GetKeyDown(KeyCode.J)==true && Input.GetKey(KeyCode.A)==true) {
								CurrentStateName = anim.GetCurrentAnimatorStateInfo(0).nameHash;
								anim.SetInteger("hits2", 6);
							}
							if(peredvijv2.osx > 0.5f && sensupravnogi.right==true || Input.GetKeyDown(KeyCode.J)==true && Input.GetKey(KeyCode.D)==true) {
								CurrentStateName = anim.GetCurrentAnimatorStateInfo(0).nameHash;
								anim.SetInteger("hits2", 8);
							}
							if(peredvijv2.osx > 0.5f && sensupravnogi.left==true || Input.GetKeyDown(KeyCode.H)==true && Input.GetKey(KeyCode.D)==true) {
								CurrentStateName = anim.GetCurrentAnimatorStateInfo(0).nameHash;
								anim.SetInteger("hits2", 9);
							}
						}
					}
				}
			}
		}
		// Each attack state marks its striking limb and tells the opponent the side of the hit.
		// Idle and catch states clear the marks.
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("Base.kork")) {
			dnoga();
			right();
		}
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("Base.zahod-s-flayera")) {
			lnoga();
			top();
		}
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("Base.vint-so-sprite")) {
			dnoga();
			right();
		}
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("Base.flikflyak")) {
			dnoga();
			top();
		}
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("Base.sprite-pra")) {
			dnoga();
			top();
		}
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("Base.sprite-lev")) {
			dnoga();
			top();
		}
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("Base.arabian")) {
			dnoga();
			top();
		}
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("Base.Cartwheel")) {
			dnoga();
			top();
		}
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("Base.vihod-na-sprite")) {
			dnoga();
			top();
		}
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("Base.zadnee-na stoyku")) {
			lnoga();
			top();
		}
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("Base.flyak-orig")) {
			lnoga();
			top();
		}
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("Base.roundat-v2")) {
			lnoga();
			top();
		}
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("Base.flyak-orig2")) {
			pnoga();
			top();
		}
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("Base.backflip3")) {
			pnoga();
			front();
		}
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("Base.kulbit")) {
			pnoga();
			top();
		}
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("Base.lej-hit")) {
			pnoga();
			top();
		}
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("Base.backstab")) {
			pnoga();
			right();
		}
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("Base.perednee-hit")) {
			lnoga();
			top();
		}
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("Base.jab-right-v2")) {
			pruka();
			front();
		}
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("Base.back-around-kick")) {
			pnoga();
			right();
		}
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("Base.s-razvorota")) {
			pnoga();
			right();
		}
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("Base.jab-left-v2")) {
			lruka();
			front();
		}
		// Entering either Base pronosniy state also zeroes zadraltime; the Base2 versions below
		// leave it.
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("Base.pronosniylevoyrukoy")) {
			anim.SetBool("zadral", false);
			zadraltime = 0;
			lruka();
			front();
		}
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("Base.pronosniypravoyrukoy")) {
			anim.SetBool("zadral", false);
			zadraltime = 0;
			pruka();
			front();
		}
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("Base2.pronosniylevoyrukoy")) {
			anim.SetBool("zadral", false);
			lruka();
			front();
		}
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("Base2.pronosniypravoyrukoy")) {
			anim.SetBool("zadral", false);
			pruka();
			front();
		}
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("Base.teck-vverhpravoy")) {
			pnoga();
			left();
		}
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("Base.teck-vverhlevoy")) {
			lnoga();
			down();
		}
		// Idle and catch states remove all of this fighter's "hit" marks.
		if(anim.GetCurrentAnimatorStateInfo(0).IsTag("idle")||anim.GetCurrentAnimatorStateInfo(0).IsTag("catch")) {
			nothing();
		}
			// A combo is left sensor, then right sensor, then left sensor, each within 1 s of the
			// previous step. Each step zeroes time, and more than 1 s between steps resets every
			// gate and combo1.
			if(sensupravnogi.left==true || combo1 > 0) {
				if(time > 1) {
					cb11 = true;
					cb12 = true;
					cb13 = true;
					combo1 = 0;
					anim.SetBool("combo1", false);
				}
				if(cb11&&sensupravnogi.left==true) {
					time = 0;
					combo1 += 1;
					cb11 = false;
				}
				// At combo1 3, combo stays 1 and time keeps being zeroed until the transition
				// named "combo1" starts. That transition then resets the counter and sets combo
				// back to 0.
				if(combo1 > 1) {			
					if(combo1 > 2) {
						if(!anim.GetAnimatorTransitionInfo(0).IsUserName("combo1")) {
							time = 0;
							anim.SetInteger("combo", 1);
						}					
						else {
							cb11 = true;
							cb12 = true;
							cb13 = true;
							combo1 = 0;
							anim.SetInteger("combo", 0);
						}
					}
					else if(sensupravnogi.left==true && cb13) {
						time = 0;
						combo1 += 1;
						cb13 = false;
					}
				}
				else if(sensupravnogi.right==true && cb12) {
					time = 0;
					combo1 += 1;
					cb12 = false;
				}
			}
			// A catch starts only from catch-fire, with the opponent idle, low or blocking within
			// 1 unit and no catch already running.
			if(anim.GetCurrentAnimatorStateInfo(0).IsName("catches.catch-fire")) {
				if(animop.GetCurrentAnimatorStateInfo(0).IsTag("idle")||animop.GetCurrentAnimatorStateInfo(0).IsTag("low")||animop.GetCurrentAnimatorStateInfo(0).IsTag("blok")) {
					if(Vector3.Distance(anim.transform.position, animop.transform.position)<=1&&catched) {
						// Both colliders are turned off and playersclam.clamp is cleared, so
						// catches can move the opponent onto this fighter.
						anim.collider.enabled = false;
						animop.collider.enabled = false;
						playersclam.clamp = false;
						catched = false;
						// catches runs at once and then every 0.03 s until it calls CancelInvoke.
						InvokeRepeating("catches", 0, 0.03f);
						time = 0;
					}
				}
			}
			// Only the locally owned fighter can set catch, as for input; this runs on every peer,
			// outside the input check, so the other fighter's copy is written false.
			if((Input.GetKey(KeyCode.R)||sensupravruki.right==true && sensupravnogi.right==true) && (name=="player1"&&Network.isClient==false||Network.isClient==true&&name=="player2")) {
				anim.SetBool("catch", true);
			}
			else {
				anim.SetBool("catch", false);
			}
			// Written every frame, so zadral drops back to false as soon as the state is no longer
			// tagged "low".
			if(anim.GetCurrentAnimatorStateInfo(0).IsTag("low")&&zadraltime>=Vremya_dlya_zadral) {
				anim.SetBool("zadral", true);
			}
			else {
				anim.SetBool("zadral", false);
			}
			// The "off" transition clears the accumulated low time, so zadral needs a fresh
			// Vremya_dlya_zadral seconds after each strike.
			if(anim.GetAnimatorTransitionInfo(0).IsUserName("off")) {
				zadraltime = 0;
			}
		}
	}
