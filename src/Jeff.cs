/*
 * Drives one fighter in a two-player fight each frame. It reads keys and shared input statics into
 * movement and defence parameters on its own Animator. From its current animator state, it retags
 * objects under the attacking limb from "empty" to "hit" and sets one direction flag on the
 * opponent's Animator. A grab starts in the "catches.catch-fire" state when the opponent is within
 * reach and in an idle, low or blok state. `catches` is then invoked repeatedly to pull the
 * opponent in, while the catchtime, pr5 and cancel fields in Update finish or abort the grab.
 */
using UnityEngine;

public class Jeff : MonoBehaviour {

	Transform pravayanoga;
	Transform levayanoga;
	Transform pravayaruka;
	Transform levayaruka;
	Transform golova;
	/// <summary>
	/// Seconds since the last grab started; Update adds to it every frame, and catches only allows
	/// the grab to finish once it exceeds 0.5.
	/// </summary>
	private float time;
	Animator anim;
	Animator animop;
	float vpered;
	float vniz;
	int combo1;
	int CurrentStateName;
	float bloktime;
	/// <summary>
	/// Grows only while the current state is tagged "low", and is reset only when a transition
	/// named "off" is active, so time spent in several separate low spells adds up.
	/// </summary>
	float zadraltime;
	/// <summary>
	/// Reset to 0 when a grab ends or aborts; Update measures the 0.5 s delay before sending
	/// "Catch" and the 0.3 s delay before the cancel snap from that reset.
	/// </summary>
	float catchtime;
	/// <summary>
	/// Set when a grab completes; while set, Update waits for catchtime to reach 0.5, sends "Catch"
	/// once and clears it.
	/// </summary>
	bool pr5;
	/// <summary>
	/// Set when the opponent catches or hits during a grab; Update acts on it once catchtime
	/// reaches 0.3.
	/// </summary>
	bool cancel;
	public float Vremya_dlya_zadral=3;
	AnimatorStateInfo state;
	/// <summary>
	/// Captured once in Start and written back every Update, so root motion can never leave the
	/// fighter turned.
	/// </summary>
	Quaternion startrot;
	bool Catch=true;
	bool cb11=true;
	bool cb12=true;
	bool cb13=true;
	/// <summary>
	/// True while no grab is running; cleared when a grab starts so the catch-fire branch cannot
	/// launch a second InvokeRepeating on later frames.
	/// </summary>
	bool catched=true;
	/// <summary>
	/// Makes catches set the grab integers (2 here, 3 on the opponent) only on its first call of
	/// each grab.
	/// </summary>
	bool catched2=true;
	MultiAnimInfo mu;
void Start () {
		mu = GetComponent<MultiAnimInfo>();
		// Bone paths are resolved under this object's name; if a path is absent, Find returns null
		// and reading .transform throws.
		pravayanoga = GameObject.Find(name+"/"+"Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 R Thigh").transform;
		levayanoga = GameObject.Find(name+"/"+"Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 L Thigh").transform;
		levayaruka = GameObject.Find(name+"/"+"Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Spine2/Bip01 Spine3/Bip01 Neck/Bip01 L Clavicle").transform;
		pravayaruka = GameObject.Find(name+"/"+"Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Spine2/Bip01 Spine3/Bip01 Neck/Bip01 R Clavicle").transform;
		golova = GameObject.Find(name+"/"+"Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Spine2/Bip01 Spine3/Bip01 Neck/Bip01 Head").transform;
		anim = GetComponent<Animator>();
		// The opponent is whichever of "player1"/"player2" this fighter is not, so the scene must
		// hold exactly those names.
		if (anim.name=="player1"){
		animop =GameObject.Find("player2").GetComponent<Animator>();
		} else
		{
		animop =GameObject.Find("player1").GetComponent<Animator>();
		}
		state = anim.GetCurrentAnimatorStateInfo(0);
		CurrentStateName = state.nameHash;
		startrot = anim.rootRotation;
		
		

}

/// <summary>
/// Two passes: the first turns any "empty" object under the right clavicle into "hit" (IsChildOf
/// also matches the transform itself). The second turns back to "empty" every "hit" object of this
/// fighter that lies outside that limb. The result is that only this limb stays "hit", and the
/// opponent's tags are never touched.
/// </summary>
void pruka(){
	foreach (GameObject mesto in GameObject.FindGameObjectsWithTag("empty")){
		
		if (mesto.transform.IsChildOf(pravayaruka)){
		mesto.tag ="hit";
         }
	}
	foreach (GameObject mesto in GameObject.FindGameObjectsWithTag("hit")){
		if (!mesto.transform.IsChildOf(pravayaruka) && mesto.transform.IsChildOf(transform)){
		mesto.tag ="empty";
         }
	}
}
	/// <summary>
	/// Same two-pass retagging as pruka, keyed on levayaruka.
	/// </summary>
	void lruka(){
		foreach (GameObject mesto in GameObject.FindGameObjectsWithTag("empty")){
		
		if (mesto.transform.IsChildOf(levayaruka)){
		mesto.tag ="hit";
        }
	}
		foreach (GameObject mesto in GameObject.FindGameObjectsWithTag("hit")){
		if (!mesto.transform.IsChildOf(levayaruka) && mesto.transform.IsChildOf(transform)){
		mesto.tag ="empty";
         }
	}
	}
	
	/// <summary>
	/// Same two-pass retagging as pruka, keyed on pravayanoga.
	/// </summary>
	void pnoga(){
		foreach (GameObject mesto in GameObject.FindGameObjectsWithTag("empty")){
		
		if (mesto.transform.IsChildOf(pravayanoga)){
		mesto.tag ="hit";
         }
	}
	foreach (GameObject mesto in GameObject.FindGameObjectsWithTag("hit")){
		if (!mesto.transform.IsChildOf(pravayanoga) && mesto.transform.IsChildOf(transform)){
		mesto.tag ="empty";
         }
	}
	}
	
		/// <summary>
		/// Same two-pass retagging as pruka, keyed on levayanoga.
		/// </summary>
		void lnoga(){
		foreach (GameObject mesto in GameObject.FindGameObjectsWithTag("empty")){
		
		if (mesto.transform.IsChildOf(levayanoga)){
		mesto.tag ="hit";
        }
	}
		foreach (GameObject mesto in GameObject.FindGameObjectsWithTag("hit")){
		if (!mesto.transform.IsChildOf(levayanoga) &&  mesto.transform.IsChildOf(transform)){
		mesto.tag ="empty";
         }
	}
	}

	/// <summary>
	/// Treats both thighs as the active limb, so objects under either stay "hit".
	/// </summary>
	void dnoga(){
	foreach (GameObject mesto in GameObject.FindGameObjectsWithTag("empty")){
		
		if (mesto.transform.IsChildOf(levayanoga) || mesto.transform.IsChildOf(pravayanoga) ){
		mesto.tag ="hit";
        }
	}
	foreach (GameObject mesto in GameObject.FindGameObjectsWithTag("hit")){
		if (!mesto.transform.IsChildOf(levayanoga) && !mesto.transform.IsChildOf(pravayanoga)
		 && mesto.transform.IsChildOf(transform)){
		mesto.tag ="empty";
         }
	}
	}
	
	void head (){
		foreach (GameObject mesto in GameObject.FindGameObjectsWithTag("empty")){
		
		if (mesto.transform.IsChildOf(golova)){
		mesto.tag ="hit";
        }
	}
		foreach (GameObject mesto in GameObject.FindGameObjectsWithTag("hit")){
		if (!mesto.transform.IsChildOf(golova) && mesto.transform.IsChildOf(transform)){
		mesto.tag ="empty";
         }
	}
	
	}

	/// <summary>
	/// Clears every "hit" tag of this fighter only; the opponent's "hit" objects remain.
	/// </summary>
	void nothing(){
		foreach (GameObject mesto in GameObject.FindGameObjectsWithTag("hit")){
		if (mesto.transform.IsChildOf(transform)){
		mesto.tag ="empty";
         }
	}
	
	
	
	}
	
	/// <summary>
	/// Clears the other four direction bools first, so exactly one of the five is true on the
	/// opponent after any of these setters.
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
	
	void catches(){
	// Runs every 0.03 s. Each call moves the opponent the fraction deltaTime*40 of the remaining
	// gap; at deltaTime 0.016 that is 0.64, so a 1-unit gap shrinks to 0.36, then 0.13, then 0.05.
	animop.transform.position=Vector3.Lerp(animop.transform.position, transform.position, Time.deltaTime * 40);
	
		if (catched2){
		anim.SetInteger("catches",2);
		animop.SetInteger("catches",3);
		catched2=false;
		}
		// After 0.5 s, once the gap is under 0.1 the opponent is snapped exactly onto this
		// fighter. The grab integers are then zeroed, both guard flags restored, and pr5 set so
		// Update sends "Catch" 0.5 s later.
		if(time>0.5f){
		if ((Vector3.Distance(animop.transform.position, transform.position) < 0.1)&&(Vector3.Distance(animop.transform.position, transform.position) >= 0) ){
		animop.transform.position=this.transform.position;
		anim.SetInteger("catches",0);
		animop.SetInteger("catches",0);
		catched=true;
		catched2=true;
		catchtime=0;
		pr5=true;
		
		CancelInvoke("catches");
		}
		}else 
		if (animop.GetBool("catch") || animop.GetInteger("hits")>0 ){
		catchtime=0;
		cancel=true;
		CancelInvoke("catches");
		}
	}
	
// Update is called once per frame
	void Update () {
	anim.rootRotation = startrot;
	state = anim.GetCurrentAnimatorStateInfo(0);
	
	time +=Time.deltaTime;
	if (state.IsTag ("low")){
	zadraltime +=Time.deltaTime;
	}
	
	 // Counts up every frame whether or not a grab is running, so it only means something right
	 // after catches or the cancel branch resets it.
	 catchtime +=Time.deltaTime;
	 if (catchtime>= 0.5f && pr5){
		SendMessage ("Catch");
		pr5=false;
		
	}
	// At 0.3 s after an abort, snaps the opponent onto this fighter and sets the cancel codes
	// 90/91; the cancel flag keeps this from repeating.
	if  (cancel && catchtime >= 0.3f){
	     animop.transform.position=this.transform.position;
		anim.SetInteger("catches",90);
		animop.SetInteger("catches",91);
		
		catched=true;
		catched2=true;
		cancel=false;
		
	}
	else
	if (pr5){
	if (animop.GetBool("catch") || animop.GetInteger("hits")>0 ){
		cancel=true;
		pr5=false;
	}
	}
	// When the opponent reaches the "catches.cancel" state, this undoes the grab setup: both
	// integers are zeroed, both colliders re-enabled and playersclam.clamp restored.
	if (animop.GetCurrentAnimatorStateInfo(0).IsName("catches.cancel")){
				anim.SetInteger("catches",0);
		animop.SetInteger("catches",0);
		anim.collider.enabled = true;
		animop.collider.enabled = true;
		playersclam.clamp=true;
	}
	
	// While V is held, colliders and clamp are disabled and "Catch" is sent on every frame, not
	// once.
	if  (Input.GetKey (KeyCode.V)){
		anim.collider.enabled = false;
		animop.collider.enabled = false;
		playersclam.clamp=false;
		
		SendMessage ("Catch");
	}
	if  (Input.GetKey (KeyCode.N)){
		SendMessage ("win");
	}
	
	
	//подготовка к бою
	if (Input.anyKey){
	// Sets "vstaet" on any key; nothing here sets it back to false.
	anim.SetBool ("vstaet",true);}
	// Input is applied only to the locally driven fighter: player1 when this instance is not a
	// network client, player2 when it is.
	if ((name=="player1" && !Network.isClient) || (Network.isClient && name=="player2"))
	{
	// блок движения
	if (!gamemanage_Lite.Lock){
	
	if ((peredvijv2.osx>0.51f  && peredvijv2.usl )||(Input.GetKey (KeyCode.D) )){
	 // Lerp with factor deltaTime*5 eases toward the target; at 60 fps the factor is about 0.083,
	 // so vpered goes from 0 to about 0.125 on the first frame toward 1.5. Stick values between
	 // 0.49 and 0.51 count as neutral.
	 vpered = Mathf.Lerp(vpered, 1.5f, Time.deltaTime * 5);
	anim.SetFloat("vperedfl", vpered);
	
	}
	if ((peredvijv2.osx<0.49f  && peredvijv2.usl )||(Input.GetKey (KeyCode.A)) ){
	 vpered = Mathf.Lerp(vpered, -0.5f, Time.deltaTime * 5);
	anim.SetFloat("vperedfl", vpered);
	
	}
	
	
		// Diagonal keys and stick corners lerp both vniz and vpered. Several blocks can fire in
		// one frame, and each Lerp starts from the value the previous one left.
		if ((peredvijv2.osy<-0.2f && peredvijv2.osx<0.49f && peredvijv2.usl ) || (Input.GetKey (KeyCode.Q) )){
		vniz = Mathf.Lerp(vniz, -1, Time.deltaTime * 5);
	anim.SetFloat("vniz", vniz);
	vpered = Mathf.Lerp(vpered, -0.5f, Time.deltaTime * 5);
	anim.SetFloat("vperedfl", vpered);
	}
	if ((peredvijv2.osy<-0.2f && peredvijv2.osx>0.51f && peredvijv2.usl ) ||(Input.GetKey (KeyCode.E))){
		vniz = Mathf.Lerp(vniz, -1, Time.deltaTime * 5);
	anim.SetFloat("vniz", vniz);
	vpered = Mathf.Lerp(vpered, 2, Time.deltaTime * 5);
	anim.SetFloat("vperedfl", vpered);
	}
	
	if ((peredvijv2.osy>0.2f &&  peredvijv2.osx<0.49f && peredvijv2.usl ) || (Input.GetKey (KeyCode.Z))){
		vniz = Mathf.Lerp(vniz, 1, Time.deltaTime * 5);
	anim.SetFloat("vniz", vniz);
	vpered = Mathf.Lerp(vpered, -0.5f, Time.deltaTime * 5);
	anim.SetFloat("vperedfl", vpered);
	}
	if	((peredvijv2.osy>0.2f && peredvijv2.osx>0.51f && peredvijv2.usl ) || (Input.GetKey (KeyCode.C)))
	{
		vniz = Mathf.Lerp(vniz, 1, Time.deltaTime * 5);
	anim.SetFloat("vniz", vniz);
	vpered = Mathf.Lerp(vpered, 2, Time.deltaTime * 5);
	anim.SetFloat("vperedfl", vpered);
	}
	
	// Exact equality, so vpered drifts back to 0.5 only when the stick reports exactly centred
	// values.
	if (peredvijv2.osx==0.5f &&peredvijv2.osy==0){
	 vpered = Mathf.Lerp(vpered, 0.5f, Time.deltaTime * 5);
	anim.SetFloat("vperedfl", vpered);
	}
	
	// vniz eases back to 0 only when the stick's vertical is exactly 0 and none of Z, X, C, Q or E
	// is held.
	if (peredvijv2.osy==0 && !(Input.GetKey (KeyCode.Z)) && !(Input.GetKey (KeyCode.X))  && !(Input.GetKey (KeyCode.C)) && !(Input.GetKey (KeyCode.Q)) && !(Input.GetKey (KeyCode.E)) ) {
		vniz = Mathf.Lerp(vniz, 0, Time.deltaTime * 5);
	anim.SetFloat("vniz", vniz);
	}
	// блок защиты
	if (!sensupravnogi.attach || !sensupravruki.attach){
	// правая рука защита
	if (!sensupravruki.usl || Input.anyKey){
	if (sensupravruki.right || Input.GetKeyDown (KeyCode.Y)){
		CurrentStateName = state.nameHash;
		anim.SetInteger("hits",1);
	}
	// левая рука защита
	if (sensupravruki.left || Input.GetKeyDown (KeyCode.U)){
		CurrentStateName = state.nameHash;
		anim.SetInteger("hits",2);
	}
	}
	// Once a transition named "off" passes 80 %, both hit integers are cleared so the finished
	// move is not retriggered.
	AnimatorTransitionInfo info1 = anim.GetAnimatorTransitionInfo(0);
	if ( info1.IsUserName ("off") && info1.normalizedTime > 0.8f){
	anim.SetInteger("hits",0);
	anim.SetInteger("hits2",0);
	}
	//правая нога защита 
	if (!sensupravnogi.usl || Input.anyKey){
	if (sensupravnogi.right ||Input.GetKeyDown (KeyCode.H) ) {
	// The plain leg moves 3 and 4 need the stick roughly centred (0.4–0.6).
	if (peredvijv2.osx>0.4f && peredvijv2.osx<0.6f){
		CurrentStateName = state.nameHash;
		anim.SetInteger("hits2",3);
		}
	}
	// левая нога защита 
	if	(sensupravnogi.left || Input.GetKeyDown (KeyCode.J)){
	if (peredvijv2.osx>0.4f && peredvijv2.osx<0.6f){
		CurrentStateName = state.nameHash;
		anim.SetInteger("hits2",4);
	}
	}
	// && binds before ||, so this fires on stick-left with the left sensor, or on H while A is
	// held. With H+A and osx 0.5, hits2 is first set to 3 above, then overwritten to 5 or 7 here.
	if (peredvijv2.osx<0.5f && sensupravnogi.left || Input.GetKeyDown (KeyCode.H) && Input.GetKey (KeyCode.A)){
	CurrentStateName = state.nameHash;
	// Chooses 7 if the opponent is in one of three getting-up states or this fighter's state is
	// tagged "Ulet", otherwise 5.
	if (animop.GetCurrentAnimatorStateInfo(0).IsName("Base.vstal s jivota v pravo")
	|| animop.GetCurrentAnimatorStateInfo(0).IsName("Base.vstal-s-levogo-boka") 
	|| animop.GetCurrentAnimatorStateInfo(0).IsName("Base.vstal-so-spini-v3")
	|| state.IsTag("Ulet") ){
	anim.SetInteger("hits2",7);}
	else {anim.SetInteger("hits2",5);}
	}
	if (peredvijv2.osx<0.5f && sensupravnogi.right|| Input.GetKeyDown (KeyCode.J) && Input.GetKey (KeyCode.A)){
	CurrentStateName = state.nameHash;
	anim.SetInteger("hits2",6);
	}
	
	if (peredvijv2.osx>0.5f && sensupravnogi.right || Input.GetKeyDown (KeyCode.J) && Input.GetKey (KeyCode.D)){
	CurrentStateName = state.nameHash;
	anim.SetInteger("hits2",8);
	}
	if (peredvijv2.osx>0.5f && sensupravnogi.left || Input.GetKeyDown (KeyCode.H) && Input.GetKey (KeyCode.D)){
	CurrentStateName = state.nameHash;
	anim.SetInteger("hits2",9);
	}
	}
	//конец блока защиты
	}
	}
	}
	// блок опрделения обьектов для боли
	if (state.IsName("Base.1.5")){
	dnoga();
	left();
	}
	else
	if (state.IsName("Base.flajok")){
	pnoga();
	top();
	}else
	if (state.IsName("Base.twist6")){
	dnoga();
	left();
	}else
	if (state.IsName("Base.twist5")){
	lnoga();
	right();
	}else
	if (state.IsName("Base.flare2")){
	dnoga();
	right();
	}else
	if (state.IsName("Base.flare")){
	dnoga();
	right();
	}else
	if (state.IsName("Base.twist5")){
	dnoga();
	top();
	}else
	if (state.IsName("Base.twist4")){
	dnoga();
	top();
	}else
	if (state.IsName("Base.twist3")){
	dnoga();
	top();
	}else
	if (state.IsName("Base.twist2")){
	dnoga();
	top();
	}else
	if (state.IsName("Base.twist")){
	dnoga();
	top();
	}else
	if (state.IsName("Base.gelic2")){
	dnoga();
	left();
	}else
	if (state.IsName("Base.gelic")){
	dnoga();
	left();
	}else
	if (state.IsName("Base.cuts-br-zahod")){
	dnoga();
	left();
	}else
	if (state.IsName("Base.s ponojki-l")){
	pnoga();
	left();
	}else
	if (state.IsName("Base.backspin2")){
	dnoga();
	front();
	}else
	if (state.IsName("Base.backspin")){
	dnoga();
	left();
	}else
	if (state.IsName("Base.cirle3")){
	dnoga();
	left();
	}else
	if (state.IsName("Base.cirle2")){
	dnoga();
	left();
	}else
	if (state.IsName("Base.cirle")){
	dnoga();
	left();
	}else
	if (state.IsName("Base.flare-l4")){
	dnoga();
	left();
	}else
	if (state.IsName("Base.flare-l3")){
	dnoga();
	left();
	}else
	if (state.IsName("Base.flare-l2")){
	dnoga();
	left();
	}else
	if (state.IsName("Base.flare-l")){
	dnoga();
	left();
	}else
	if (state.IsName("Base.1.5")){
	dnoga();
	left();
	}else
	if (state.IsName("Base.lej-hit")){
	pnoga();
	top();
	}else
	if (state.IsName("Base.backstab")){
	pnoga();
	right();
	}else
	if (state.IsName("Base.perednee-hit")){
	lnoga();
	top();
	}else
	if (state.IsName("Base.jab-right-v2")){ 
	pruka();
	front();
	}else
	if (state.IsName("Base.back-around-kick")){
	pnoga();
	right();
	}else
	if (state.IsName("Base.s-razvorota")){
	pnoga();
	right();
	}else
	if (state.IsName("Base.jab-left-v2")){
	lruka();
	front();
	}else
	if (state.IsName("Base.pronosniylevoyrukoy")){
		// Besides tagging, these states clear "zadral" every frame they are active.
		anim.SetBool("zadral",false);
	lruka();
	front();
	}else
	if (state.IsName("Base.pronosniypravoyrukoy")){
	anim.SetBool("zadral",false);
	pruka();
	front();
	}else
	if (state.IsName("Base2.pronosniylevoyrukoy")){
		anim.SetBool("zadral",false);
	lruka();
	front();
	}else
	if (state.IsName("Base2.pronosniypravoyrukoy")){
	anim.SetBool("zadral",false);
	pruka();
	front();
	}else
	if (state.IsName("Base.teck-vverhpravoy")){
	pnoga();
	down();
	}else
	if (state.IsName("Base.teck-vverhlevoy")){
	lnoga();
	down();
	}else
	//конец блока определения объектов для удара
	// блок определения нормы для захватов
	if (state.IsTag("idle")|| state.IsTag("catch")){
	nothing();
	}
	//блок вызова захватов и выполнения захватов
	if (state.IsName("catches.catch-fire")){
		if (animop.GetCurrentAnimatorStateInfo(0).IsTag("idle")|| animop.GetCurrentAnimatorStateInfo(0).IsTag("low") ||animop.GetCurrentAnimatorStateInfo(0).IsTag("blok") ){
			// A grab needs the opponent within 1 unit and no grab already running. Colliders and
			// clamp are disabled for the pull, and time is reset so the 0.5 s window in catches
			// starts now.
			if ((Vector3.Distance(transform.position, animop.transform.position) <=1)  &&catched ){
			anim.collider.enabled = false;
			animop.collider.enabled = false;
			playersclam.clamp=false;
			catched=false;
			InvokeRepeating("catches",0.0f,0.03f);
			time=0;
			}
			
		}
		}
	
	// Only the locally owned fighter (as for input) can set "catch". The other fighter's copy is
	// always written false.
	if (Input.GetKey (KeyCode.R)|| (sensupravruki.right && sensupravnogi.right) ){
		if ((name=="player1" && !Network.isClient) || (Network.isClient && name=="player2")){
		anim.SetBool("catch",true);
		}
		else
		anim.SetBool("catch",false);
		
		
	}
	else anim.SetBool("catch",false);
	
	// With the default 3, a 2 s low spell followed later by a 1.5 s one sets "zadral", unless an
	// "off" transition reset the counter in between.
	if (state.IsTag("low") && zadraltime >= Vremya_dlya_zadral){
		anim.SetBool("zadral",true);
		}
		else
		anim.SetBool("zadral",false);
		
		if (anim.GetAnimatorTransitionInfo(0).IsUserName ("off")){
		zadraltime=0;
		}
}
}
