/*
 * Converts a fighter's current block animation into object tags and per-style block registrations.
 * Each physics step it reads the base-layer state of the Animator on the NetworkView's object. For
 * each state in the blocks set, it tags the objects under chosen bones "blok" and resets this
 * fighter's other "hit" objects to "empty". On the owning peer it also passes the state name to
 * Fist.Add when a style flag allows it. When the two players come within 1.5 units and a hand flag
 * is set, the nos Rigidbody is made non-kinematic. The Fistik RPCs set Animator parameters that
 * retern clears two seconds later.
 */
using UnityEngine;

public class blok : MonoBehaviour {

	/// <summary>
	/// Only used to measure the distance between the two fighters each physics step.
	/// </summary>
	public Transform player1;
	public Transform player2;
	/// <summary>
	/// Looked up again at the start of every physics step rather than cached in Start.
	/// </summary>
	Transform nos;
	/// <summary>
	/// Bone transforms found once in Start; the helpers use them as IsChildOf roots, so every
	/// object anywhere below a bone counts as part of that limb.
	/// </summary>
	Transform pravayanoga;
	Transform levayanoga;
	Transform pravayaruka;
	Transform levayaruka;
	Transform golova;
	/// <summary>
	/// Filled lazily on the first physics step and kept after that.
	/// </summary>
	Animator anim;
	/// <summary>
	/// The opponent's Animator, found by name the first time left runs.
	/// </summary>
	Animator animop;
	/// <summary>
	/// Public and only read here; they gate both the release of nos and the per-state flags in
	/// boom.
	/// </summary>
	public bool lefthand;
	public bool righthand;
	/// <summary>
	/// Scratch flags rewritten by each boom call and read later in the same call; they carry
	/// nothing between steps.
	/// </summary>
	bool pravoruk;
	bool levoruk;
	bool zagarba;
	bool golov;
	bool blokpr;
	bool blokl;
	bool Blok;
	bool lowbalock;
	bool udarhands;
	/// <summary>
	/// Seconds counted by retern while car (time) or carar (time2) is set, in fixed-step
	/// increments.
	/// </summary>
	float time;
	float time2;
	/// <summary>
	/// Set by Fistik and cleared by retern once time reaches 2.
	/// </summary>
	bool car;
	/// <summary>
	/// Last seen value of cutscenes.poryadok; any difference triggers first.
	/// </summary>
	int currsast;
	
	/// <summary>
	/// Style flags that choose which block states are passed to Fist.Add, both per step and in
	/// first.
	/// </summary>
	public bool boks;
	public bool karate;
	public bool kung_fu;
	public bool tibet_kung_fu;
	public bool special_mood;
	public bool skeletime;
	/// <summary>
	/// Set by Fistik2 and cleared by retern once time2 reaches 2.
	/// </summary>
	bool carar;
	
	
	
	
	// Use this for initialization
	void Start () {
		// Paths are relative to this fighter's transform. The legs are rooted at the thigh bones
		// and the arms at the clavicles.
		pravayanoga = transform.Find ("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 R Thigh");
		levayanoga =   transform.Find ("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 L Thigh");

		levayaruka =   transform.Find ("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Spine2/Bip01 Spine3/Bip01 Neck/Bip01 L Clavicle");
		pravayaruka =  transform.Find ("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Spine2/Bip01 Spine3/Bip01 Neck/Bip01 R Clavicle");

		// The head root; only headtrue uses it.
		golova =  transform.Find ("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Spine2/Bip01 Spine3/Bip01 Neck/Bip01 Head");
		// Seeding with the current step means first runs only on a later change, not on the first
		// physics step.
		currsast = cutscenes.poryadok;
	}

	/// <summary>
	/// Order within a step: react to a cutscene change, force nos kinematic, maybe release it,
	/// count down the parameter timers, then walk the block states.
	/// </summary>
	void FixedUpdate () {
		// Any change counts, forward or back, and first then re-adds every state the active styles
		// allow.
		if (currsast != cutscenes.poryadok) {
						currsast = cutscenes.poryadok;
						first();
				}
			// nos is the object under the head bone path; the kinematic flag set here is the
			// default that the distance test below can undo in the same step.
			nos = transform.Find ("Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Spine2/Bip01 Spine3/Bip01 Neck/Bip01 Head/nos");
		nos.GetComponent<Rigidbody>().isKinematic = true;	
		// Example: fighters at (0,0,0) and (1,0,1) are about 1.41 apart, under 1.5, so this branch
		// runs.
		if(Vector3.Distance(player1.position,player2.position) <1.5f)
		{

			// Either hand flag alone makes the Rigidbody non-kinematic here, before boom checks
			// any animation state.
			if(lefthand || righthand)
			{
				nos.GetComponent<Rigidbody>().isKinematic = false;	
				boom();
			}
		}
		if (anim == null) {
				// The Animator comes from the GameObject that carries the NetworkView.
				anim = networkView.GetComponent<Animator> ();
		}

		// The timers advance once per physics step, whatever the animation state is.
		retern();
		// There is no else between these checks, but the layer has one current state, so at most
		// one of these branches matches per step. Per-step style gates do not always match first;
		// for example, first adds blocks.levoy-prav for boks, but here it is added only for
		// tibet_kung_fu or special_mood.
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.blok-left"))
		{
			// The two side blocks also call left, which sets the opponent's side bools to left.
			pruka();left();levo();
			if(networkView.isMine && karate) Fist.Add("blocks.blok-left");
		}
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.blok-right"))
		{
			pruka();left();levo();
			if(networkView.isMine && karate) Fist.Add("blocks.blok-right");
		}
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.pravoy-levoy"))
		{
			// The only state that uses lnoga, putting the left thigh into the block together with
			// both arms.
			levo();pruka();lnoga();
			if(networkView.isMine && (karate || boks|| tibet_kung_fu || special_mood)) Fist.Add("blocks.pravoy-levoy");
		}
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.pravoy-prav"))
		{
			pruka();
			if(networkView.isMine && boks) Fist.Add("blocks.pravoy-prav");
		}
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.levoy-lev"))
		{
			levo();
			if(networkView.isMine && boks) Fist.Add("blocks.levoy-lev");
		}
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.levoy-prav"))
		{
			levo();pruka();
			if(networkView.isMine && (tibet_kung_fu || special_mood)) Fist.Add("blocks.levoy-prav");
		}

		if(anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.prav-plech-iksom"))
		{
			levo();pruka();
			if(networkView.isMine && skeletime) Fist.Add("blocks.prav-plech-iksom");
		}
		
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.prav-plecho"))
		{
			levo();
			if(networkView.isMine && (skeletime || tibet_kung_fu)) Fist.Add("blocks.prav-plecho");
		}
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.lev-plech-iksom"))
		{
			levo();pruka();
			if(networkView.isMine && skeletime) Fist.Add("blocks.lev-plech-iksom");
		}
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.lev-plecho"))
		{
			pruka();
			if(networkView.isMine && skeletime) Fist.Add("blocks.lev-plecho");
		}

		if(anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.prav-korpus-lev"))
		{
			levo();pruka();
			if(networkView.isMine && (tibet_kung_fu || special_mood)) Fist.Add("blocks.prav-korpus-lev");
		}
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.prav-korpuso"))
		{
			// The body blocks use one thigh each: prav-korpuso the right thigh through penadol,
			// and lev-korpuso the left thigh through pelavadol.
			penadol();
			if(networkView.isMine && (tibet_kung_fu || boks || special_mood)) Fist.Add("blocks.prav-korpuso");
		}
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.lev-korpuso"))
		{
			pelavadol();
			if(networkView.isMine && (tibet_kung_fu || boks || special_mood)) Fist.Add("blocks.lev-korpuso");
		}
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.lev-korpus-diagon"))
		{
			pelavadol();pruka();
			if(networkView.isMine && (tibet_kung_fu || special_mood)) Fist.Add("blocks.lev-korpus-diagon");
		}
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.low-back"))
		{
			pelavadol();pruka();levo();
			if(networkView.isMine && skeletime) Fist.Add("blocks.low-back");
		}
		
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.low-front"))
		{
			penadol();pruka();levo();
			if(networkView.isMine && skeletime) Fist.Add("blocks.low-front");
		}
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.low-left"))
		{
			pelavadol();pruka();levo();
			if(networkView.isMine &&  ( karate  || boks || special_mood)) Fist.Add("blocks.low-left");
		}
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.low-right"))
		{
			penadol();pruka();levo();
			if(networkView.isMine &&  ( karate  || boks || special_mood)) Fist.Add("blocks.low-right");
		}
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.lev-korpus-iksom"))
		{
			pelavadol();pruka();levo();
			if(networkView.isMine && (boks || special_mood)) Fist.Add("blocks.lev-korpus-iksom");
		}
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.prav-korpus-iksom"))
		{
			penadol();pruka();levo();
			if(networkView.isMine && (boks || tibet_kung_fu || special_mood)) Fist.Add("blocks.prav-korpus-iksom");
		}
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.blok-head"))
		{
			// Calls run in sequence, so later helpers reset "hit" objects the earlier ones kept.
			// Objects already tagged "blok" are never reset, so every limb tagged earlier keeps
			// its "blok" tag.
			pruka();levo();pelavadol();penadol();headtrue();
			if(networkView.isMine && karate) Fist.Add("blocks.blok-head");
		}
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.blok-low"))
		{
			// Traced through, this order leaves every "empty" or "hit" object under the two thighs
			// and both clavicles tagged "blok", and this fighter's other "hit" objects "empty".
			// penadol resets left-thigh "hit" objects to "empty", and lowtrue then tags them
			// "blok".
			pelavadol();penadol();pruka();levo();lowtrue();
			if(networkView.isMine && karate) Fist.Add("blocks.blok-low");
		}
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.blok-high"))
		{
			headtrue();pruka();levo();
			if(networkView.isMine && karate) Fist.Add("blocks.blok-high");
		}
	
	}
	/// <summary>
	/// Clears the low/middle flags (after Fistik) or the prav/lev flags (after Fistik2) 2 s after
	/// the last of them, each on its own timer.
	/// </summary>
	void retern(){
		if(car)
		{
			time += Time.fixedDeltaTime;
			// Example: with a 0.02 s fixed step, about 100 steps bring time to 2 and the bools
			// clear. A Fistik call in the meantime restarts the count at zero.
			if(time>=2)
		{
			anim.SetBool("low",false);
			anim.SetBool("middle",false);
			car = false;
			time = 0;
			
		}
		}
		if(carar)
		{
			time2 += Time.fixedDeltaTime;
			// This timer is independent of the first one, so a Fistik call does not extend prav
			// and lev, nor does a Fistik2 call extend low and middle.
			if(time2>=2)
		{
			anim.SetBool("prav",false);
			anim.SetBool("lev",false);
			carar = false;
			time2 = 0;
			
		}
		}
	}
	/// <summary>
	/// Makes two scene-wide passes. First, objects tagged "empty" below the R Clavicle bone become
	/// "blok". Then this fighter's objects tagged "hit" outside that bone become "empty". A "hit"
	/// object below the bone keeps its tag, and no "blok" object is changed.
	/// </summary>
	void	pruka () {
		foreach(GameObject whatever in GameObject.FindGameObjectsWithTag("empty"))
		{
			if(whatever.transform.IsChildOf(pravayaruka))
				
				whatever.tag = "blok";
		}
		foreach(GameObject whatever in GameObject.FindGameObjectsWithTag("hit"))
		{
			if(!whatever.transform.IsChildOf(pravayaruka) && whatever.transform.IsChildOf(transform))
				whatever.tag = "empty";
		}
	}
	/// <summary>
	/// Makes the same two passes as pruka, rooted at the L Clavicle bone.
	/// </summary>
	void	levo () {
		foreach(GameObject whatever in GameObject.FindGameObjectsWithTag("empty"))
		{
			if(whatever.transform.IsChildOf(levayaruka))
				
				whatever.tag = "blok";
		}
		foreach(GameObject whatever in GameObject.FindGameObjectsWithTag("hit"))
		{
			if(!whatever.transform.IsChildOf(levayaruka) && whatever.transform.IsChildOf(transform))
				whatever.tag = "empty";
		}
	}
	/// <summary>
	/// As in the strike helpers, tells the opponent's Animator that the side is left.
	/// </summary>
	void left () {
		if (animop == null)
			animop = GameObject.Find (name == "player1" ? "player2" : "player1").GetComponent<Animator> ();
		animop.SetBool("right",false);
		animop.SetBool("top",false);
		animop.SetBool("down",false);
		animop.SetBool("front",false);
		animop.SetBool("left",true);
	}
	/// <summary>
	/// Makes the same two passes as pruka, rooted at the R Thigh bone.
	/// </summary>
	void	penadol () {
		foreach(GameObject whatever in GameObject.FindGameObjectsWithTag("empty"))
		{
			if(whatever.transform.IsChildOf(pravayanoga))
				
				whatever.tag = "blok";
		}
		foreach(GameObject whatever in GameObject.FindGameObjectsWithTag("hit"))
		{
			if(!whatever.transform.IsChildOf(pravayanoga) && whatever.transform.IsChildOf(transform))
				whatever.tag = "empty";
		}
	}
	/// <summary>
	/// Makes the same two passes as pruka, rooted at the L Thigh bone.
	/// </summary>
	void lnoga () {
		foreach(GameObject whatever in GameObject.FindGameObjectsWithTag("empty"))
		{
			if(whatever.transform.IsChildOf(levayanoga))
				
				whatever.tag = "blok";
		}
		foreach(GameObject whatever in GameObject.FindGameObjectsWithTag("hit"))
		{
			if(!whatever.transform.IsChildOf(levayanoga) && whatever.transform.IsChildOf(transform))
				whatever.tag = "empty";
		}
	}
	/// <summary>
	/// Promotes "empty" objects under either thigh, and its reset spares "hit" objects under both
	/// thighs.
	/// </summary>
	void pelavadol () {
		foreach(GameObject whatever in GameObject.FindGameObjectsWithTag("empty"))
		{
			if(whatever.transform.IsChildOf(pravayanoga) || whatever.transform.IsChildOf(levayanoga))
				
				whatever.tag = "blok";
		}
		foreach(GameObject whatever in GameObject.FindGameObjectsWithTag("hit"))
		{
			if(!whatever.transform.IsChildOf(levayanoga) && !whatever.transform.IsChildOf(pravayanoga) && whatever.transform.IsChildOf(transform))
				whatever.tag = "empty";
		}
	}
	/// <summary>
	/// Makes the same two passes as pruka, rooted at the head bone; blocks.blok-head and
	/// blocks.blok-high use it.
	/// </summary>
	void headtrue () {
		foreach(GameObject whatever in GameObject.FindGameObjectsWithTag("empty"))
		{
			if(whatever.transform.IsChildOf(golova))
				
				whatever.tag = "blok";
		}
		foreach(GameObject whatever in GameObject.FindGameObjectsWithTag("hit"))
		{
			if(!whatever.transform.IsChildOf(golova) && whatever.transform.IsChildOf(transform))
				whatever.tag = "empty";
		}
	}
	/// <summary>
	/// Uses the same two bone sets as pelavadol in both passes, so the two have the same effect.
	/// </summary>
	void lowtrue () {
		foreach(GameObject whatever in GameObject.FindGameObjectsWithTag("empty"))
		{
			if(whatever.transform.IsChildOf(levayanoga) || whatever.transform.IsChildOf(pravayanoga))
				whatever.tag = "blok";
		}
		foreach(GameObject whatever in GameObject.FindGameObjectsWithTag("hit"))
		{
			if(!whatever.transform.IsChildOf(pravayanoga) && !whatever.transform.IsChildOf(levayanoga) && whatever.transform.IsChildOf(transform))
				whatever.tag = "empty";
		}
	}
	/// <summary>
	/// Runs when the cutscene step changes. It adds every block state each active style allows, so
	/// overlapping styles add the same names again, which Fist keeps once.
	/// </summary>
	void first () {

			// Only the owning peer registers states; on the other peer this method does nothing.
			if(networkView.isMine)
			{
				if(boks)
				{
					Fist.Add("blocks.pravoy-levoy");
					Fist.Add("blocks.pravoy-prav");
					Fist.Add("blocks.levoy-prav");
					Fist.Add("blocks.levoy-lev");
					Fist.Add("blocks.lev-korpus-iksom");
					Fist.Add("blocks.prav-korpus-iksom");
					Fist.Add("blocks.lev-korpuso");
					Fist.Add("blocks.prav-korpuso");
				}
				if(karate)
				{
					Fist.Add("blocks.blok-head");
					Fist.Add("blocks.blok-low");
					Fist.Add("blocks.blok-high");
					Fist.Add("blocks.pravoy-levoy");
					Fist.Add("blocks.blok-left");
					Fist.Add("blocks.blok-right");
					Fist.Add("blocks.low-left");
					Fist.Add("blocks.low-right");
				}
				if(tibet_kung_fu)
				{
					Fist.Add("blocks.pravoy-levoy");
					Fist.Add("blocks.levoy-prav");
					Fist.Add("blocks.prav-plecho");
					Fist.Add("blocks.lev-korpus-diagon");
					Fist.Add("blocks.prav-korpus-lev");
					Fist.Add("blocks.lev-korpuso");
					Fist.Add("blocks.prav-korpus-iksom");
					Fist.Add("blocks.lev-korpus-iksom");
					Fist.Add("blocks.prav-korpuso");
				}
				if(kung_fu)
				{
					Fist.Add("");
				}
				if(skeletime)
				{
					Fist.Add("blocks.low-back");
					Fist.Add("blocks.low-front");
					Fist.Add("blocks.prav-plech-iksom");
					Fist.Add("blocks.prav-plecho");
					Fist.Add("blocks.lev-plech-iksom");
					Fist.Add("blocks.lev-plecho");
				}
				if(special_mood){
					Fist.Add("blocks.pravoy-levoy");
					Fist.Add("blocks.levoy-prav");
					Fist.Add("blocks.prav-korpus-lev");
					Fist.Add("blocks.low-right");
					Fist.Add("blocks.low-left");
					Fist.Add("blocks.prav-korpus-iksom");
					Fist.Add("blocks.lev-korpus-iksom");
					Fist.Add("blocks.prav-korpuso");
					Fist.Add("blocks.lev-korpuso");
				}
			}
	}
	
	/// <summary>
	/// Recomputes the scratch flags from the current state and the hand flags, then makes nos
	/// non-kinematic when a flag and a state condition both hold.
	/// </summary>
	void boom() {
		// Each flag pairs one block state with one hand flag; zagarba and Blok depend on the state
		// alone.
		lowbalock = righthand && anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.blok-low");

		golov = lefthand && anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.blok-head");

		blokpr = righthand && anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.blok-right");

		blokl = lefthand && anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.blok-left");

		levoruk = lefthand && anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.blok-high");

		pravoruk = righthand && anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.blok-high");

		udarhands = lefthand && anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.pravoy-levoy");

		zagarba = anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.blok-middle");

		Blok = anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.blok");
		
		// This twelve-name list guards each release below. Only the blokl check also accepts
		// blocks.count.
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.p-k-valter") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.pravoy-levoy") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.levoy-prav") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.prav-plecho") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.low-left") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.low-right") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.lev-korpus-iksom") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.prav-korpus-iksom") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.lev-korpus-diagon") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.prav-korpus-lev") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.prav-korpuso") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.lev-korpuso"))
			{
			if(lowbalock)
			{
					nos.GetComponent<Rigidbody>().isKinematic = false;

			}
		}
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.p-k-valter") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.pravoy-levoy") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.levoy-prav") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.prav-plecho") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.low-left") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.low-right") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.lev-korpus-iksom") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.prav-korpus-iksom") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.lev-korpus-diagon") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.prav-korpus-lev") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.prav-korpuso") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.lev-korpuso"))
		{if(golov)
			{


					nos.GetComponent<Rigidbody>().isKinematic = false;
				
			} 
		}
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.p-k-valter") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.pravoy-levoy") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.levoy-prav") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.prav-plecho") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.low-left") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.low-right") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.lev-korpus-iksom") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.prav-korpus-iksom") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.lev-korpus-diagon") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.prav-korpus-lev") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.prav-korpuso") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.lev-korpuso"))
			{if(blokpr)
			{


					nos.GetComponent<Rigidbody>().isKinematic = false;
				

			}
		}
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.count") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.p-k-valter") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.pravoy-levoy") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.levoy-prav") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.prav-plecho") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.low-left") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.low-right") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.lev-korpus-iksom") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.prav-korpus-iksom") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.lev-korpus-diagon") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.prav-korpus-lev") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.prav-korpuso") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.lev-korpuso"))
		{if(blokl)
			{
										nos.GetComponent<Rigidbody>().isKinematic = false;
					
			} 
		}
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.p-k-valter") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.pravoy-levoy") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.levoy-prav") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.prav-plecho") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.low-left") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.low-right") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.lev-korpus-iksom") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.prav-korpus-iksom") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.lev-korpus-diagon") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.prav-korpus-lev") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.prav-korpuso") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.lev-korpuso"))
			{if(levoruk)
			{


					
					nos.GetComponent<Rigidbody>().isKinematic = false;

			}
		}
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.p-k-valter") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.pravoy-levoy") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.levoy-prav") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.prav-plecho") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.low-left") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.low-right") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.lev-korpus-iksom") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.prav-korpus-iksom") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.lev-korpus-diagon") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.prav-korpus-lev") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.prav-korpuso") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.lev-korpuso"))
		{if(pravoruk)
			{


					nos.GetComponent<Rigidbody>().isKinematic = false;
				
			} 
		}
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.p-k-valter") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.pravoy-levoy") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.levoy-prav") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.prav-plecho") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.low-left") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.low-right") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.lev-korpus-iksom") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.prav-korpus-iksom") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.lev-korpus-diagon") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.prav-korpus-lev") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.prav-korpuso") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.lev-korpuso"))
		{if(udarhands)
			{


					nos.GetComponent<Rigidbody>().isKinematic = false;
					
			}
		}
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.p-k-valter") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.pravoy-levoy") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.levoy-prav") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.prav-plecho") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.low-left") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.low-right") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.lev-korpus-iksom") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.prav-korpus-iksom") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.lev-korpus-diagon") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.prav-korpus-lev") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.prav-korpuso") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.lev-korpuso"))
		{if(zagarba)
			{


					
					nos.GetComponent<Rigidbody>().isKinematic = false;
					
			} 
		}
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.p-k-valter") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.pravoy-levoy") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.levoy-prav") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.prav-plecho") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.low-left") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.low-right") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.lev-korpus-iksom") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.prav-korpus-iksom") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.lev-korpus-diagon") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.prav-korpus-lev") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.prav-korpuso") || anim.GetCurrentAnimatorStateInfo(0).IsName("blocks.lev-korpuso"))
		{if(Blok)
			{


					
					nos.GetComponent<Rigidbody>().isKinematic = false;
					
			} 
		}

		// Base-layer strikes pair with one hand flag each: lefthand for pronosniylevoyrukoy,
		// jum-udar-nogi, teck-vverhpravoy and back-around-kick; righthand for pronosniypravoyrukoy
		// and teck-vverhlevoy.
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("Base.pronosniylevoyrukoy") || anim.GetCurrentAnimatorStateInfo(0).IsName("Base.jum-udar-nogi"))
			{if(lefthand)
			{
			        
					
					nos.GetComponent<Rigidbody>().isKinematic = false;
					
			} 
		}
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("Base.pronosniypravoyrukoy"))
			{if(righthand)
			{
			        
					

					nos.GetComponent<Rigidbody>().isKinematic = false;
					
			} 
		}
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("Base.teck-vverhlevoy"))
			{if(righthand)
			{
			      
					
					nos.GetComponent<Rigidbody>().isKinematic = false;
					
			} 
		}
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("Base.teck-vverhpravoy"))
			{if(lefthand)
			{
			       
					
					nos.GetComponent<Rigidbody>().isKinematic = false;
					
			} 
		}
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("Base.back-around-kick"))
			{if(lefthand)
			{
			        
					
				nos.GetComponent<Rigidbody>().isKinematic = false;
					
			} 
		}
	}
	/// <summary>
	/// Sets fistik together with the low and middle bools and restarts the first timer, so those
	/// bools stay set for two seconds after the last call.
	/// </summary>
	[RPC]
	void Fistik (int num,bool up,bool utz)
	{
		anim.SetInteger("fistik",num);
		anim.SetBool("low",up);
		anim.SetBool("middle",utz);
		car = true;
		time = 0;
	}
	/// <summary>
	/// Sets fistik together with the prav and lev bools and restarts the second timer. Both RPCs
	/// write the same fistik integer, and retern never clears it.
	/// </summary>
	[RPC]
	void Fistik2 (int num,bool prav,bool lev)
	{
		anim.SetInteger("fistik",num);
		anim.SetBool("prav",prav);
		anim.SetBool("lev",lev);
		carar = true;
		time2 = 0;
	}

}
