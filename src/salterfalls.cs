/*
 * Runs hit detection and reactions for one of two fighters, "player1" and "player2", each of which
 * carries this component and finds the other in Start. In every physics step it picks the opponent
 * "hit"-tagged object nearest to its own "bone"-tagged bones. It then tests squared distances from
 * that object to its feet, knees, spine, lower arms and neck, and on a close hit sets animator
 * flags, lowers the "hp" float and fires effect, camera and message calls. Update supplies the
 * damage multiplier and PodnojkaStateOp from the opponent's animator state, and FixedUpdate reads
 * them along with the opponent instance's hitState. The udar flag lets each opponent attack state
 * land one registered hit until that state changes or the hitter moves more than one unit away.
 * The same component also drives slow motion through Time.timeScale, the look-at IK weight,
 * hand-height parameters, chest scaling and movement input.
 */
using UnityEngine;

public class salterfalls : MonoBehaviour
{
    //Animators
    private Animator anim;
    private Animator animop;

    //Hit Transforms
    private Transform lnoga;
    private Transform rnoga;
    private Transform lkoleno;
    private Transform rkoleno;
    private Transform lruka;
    private Transform rruka;
    private Transform llogot;
    private Transform rlogot;
    private Transform head;
    private Transform spine;
    private Transform chest;
    private Transform hips;

    // Tests
    private Transform hittest;
    private Transform hittest2;
    private Transform hittest22;

    /// <summary>
    /// The fields assigned in FixedUpdate hold squared distances from the chosen hitter to single
    /// bones, so a threshold of 0.25 means 0.5 units.
    /// </summary>
    private float rshit;
    private float rthit;
    private float rhhit;
    private float rlnhit;
    private float rrnhit;
    private float rlhhit;
    private float rrhhit;
    private float rlkhit;
    private float rrkhit;
    private float rllhit;
    private float rrlhit;

    // Transforms for KINECT
    private Transform karakura;
    private Transform grud;
    private Transform sheya;

    //Other floats

    private float golpov;
    /// <summary>
    /// Seconds accumulated in fixed steps since the last arm hit; an arm hit needs more than 0.2.
    /// </summary>
    private float hittime;


    /// <summary>
    /// When true, a leg hit's "korpus" flag survives the step, because the body branch clears
    /// "korpus" only while this is false.
    /// </summary>
    private bool podn;

    //Immunitet

    public bool Immunitet_air;


    //Slow Motion
    private bool bullet_time;

    /// <summary>
    /// Squared distance from the chosen hitter to the nearest own bone, written by hitterrot.
    /// </summary>
    public float bone_dist;

    /// <summary>
    /// Kept between hitterrot calls, so a call that finds no candidate returns the previous result,
    /// or null before any was found.
    /// </summary>
    private GameObject closest;

    /// <summary>
    /// Static and shared by both fighters, so it holds whichever instance's Start ran last.
    /// </summary>
    public static AnimatorTransitionInfo infotrans;

    // For better comprehension
    private float dmg;
    /// <summary>
    /// Opponent state hash stored at the last registered hit; a different hash re-arms udar.
    /// </summary>
    private int CurrentOpStateName;
    /// <summary>
    /// Own state hash seen last step, used to act once per state change.
    /// </summary>
    private int CurrentStateName;
    private Transform camm;

    /// <summary>
    /// Squared distance to the chosen hitter; above 1 it re-arms udar.
    /// </summary>
    private float dist_hitter;

    // Animator states. State - curent animation, Nextstate - next animation
    private AnimatorStateInfo state;
    private AnimatorStateInfo stateop;
    private AnimatorStateInfo Nextstate;

    /// <summary>
    /// True while dead, in Base.backroll or in either of the two carry-tagged states; it skips hit
    /// reaction crossfades and clears the reaction flags at the end of FixedUpdate.
    /// </summary>
    public bool Tank;

    public GameObject HIT;
    public Transform trans;

    /// <summary>
    /// Each instance sets this from its own opponent's tag and reads the other instance's value, so
    /// a fighter in a damage-tagged attack state plays at speed 1.2.
    /// </summary>
    public bool hitState;

    private salterfalls fallsop;

    private Transform my;
    private Transform op;

    /// <summary>
    /// Set in Update; on a leg hit with the struck foot near the root, it selects "podnojka"
    /// instead of "korpus".
    /// </summary>
    public bool PodnojkaStateOp;

    private Transform Headop;
    private Transform Lfootop;
    private Transform Rfootop;
    private Transform Lthighop;
    private Transform Rthighop;

    private Transform Lthigh;

    /// <summary>
    /// Saved every step and restored while a transition with the user name "stable" runs, pinning
    /// the fighter in place.
    /// </summary>
    private Vector3 stablePos;
    /// <summary>
    /// Cleared by a registered leg, body or head hit; arm hits leave it set and use hittime
    /// instead.
    /// </summary>
    private bool udar = true;
    /// <summary>
    /// False while the opponent is in a non-attacking tag; every hit branch needs it true as well
    /// as udar.
    /// </summary>
    private bool udar2 = true;

    private NetworkView view;

	public bool NeUdar;

    public bool Dihanie = true;

    /// <summary>
    /// Offsets above the hips' height; with the defaults, a lower arm below hips + 0.1 or above
    /// hips + 1.7 sets its hand parameter to 2.
    /// </summary>
    public float MinHeightHands = 0.1f;
    public float MaxHeightHands = 1.7f;
    // Убираем руки
    public static bool ruki = true;

    void Start()
    {

        // Used in FixedUpdate to decide whether damage is applied and whether reaction flags are
        // cleared in "mult" mode.
        view = GetComponent<NetworkView>();

        anim = GetComponent<Animator>();

        // Назначаем образ оппонента, в зависимости от имени игрока
        if (anim.name == "player1")
        {
            animop = GameObject.Find("player2").GetComponent<Animator>();
        }
        else
        {
            animop = GameObject.Find("player1").GetComponent<Animator>();
        }

        camm = GameObject.FindGameObjectWithTag("MainCamera").transform;

        // Назначаем цели хитбоксов
        lnoga = anim.GetBoneTransform(HumanBodyBones.LeftFoot);
        rnoga = anim.GetBoneTransform(HumanBodyBones.RightFoot);
        lkoleno = anim.GetBoneTransform(HumanBodyBones.LeftLowerLeg);
        rkoleno = anim.GetBoneTransform(HumanBodyBones.RightLowerLeg);
        lruka = anim.GetBoneTransform(HumanBodyBones.LeftLowerArm);
        rruka = anim.GetBoneTransform(HumanBodyBones.RightLowerArm);
        llogot = anim.GetBoneTransform(HumanBodyBones.LeftHand);
        rlogot = anim.GetBoneTransform(HumanBodyBones.RightHand);
        head = anim.GetBoneTransform(HumanBodyBones.Neck);
        spine = anim.GetBoneTransform(HumanBodyBones.Spine);
        hips = anim.GetBoneTransform(HumanBodyBones.Hips);
		chest = anim.GetBoneTransform(HumanBodyBones.Chest);

        // Назначаем трансформы для ухода от ударов
        karakura = GameObject.Find(anim.name + "/Bip01").transform;
        grud = GameObject.Find(anim.name + "/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Spine2/Bip01 Spine3").transform;
        sheya = GameObject.Find(anim.name + "/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Spine2/Bip01 Spine3/Bip01 Neck").transform;

        // Помечаем кости, по которым засчитывается урон
        lnoga.tag = "bone";
        rnoga.tag = "bone";
        lkoleno.tag = "bone";
        rkoleno.tag = "bone";
        lruka.tag = "bone";
        rruka.tag = "bone";
        llogot.tag = "bone";
        rlogot.tag = "bone";
        head.tag = "bone";
        spine.tag = "bone";
        hips.tag = "bone";

        infotrans = anim.GetAnimatorTransitionInfo(0);

        // Снимаем тег удара с объектов без Hitter
        foreach (GameObject obj in GameObject.FindGameObjectsWithTag("hit"))
        {
            if (obj.transform.GetComponent<Hitter>() == null)
            {
                obj.tag = "empty";
            }
        }


        // Назначаем значения для объекта противника
        fallsop = animop.GetComponent<salterfalls>();

        my = transform;
        op = animop.transform;

        // Кости противника для подножки

        Headop = animop.GetBoneTransform(HumanBodyBones.Neck);
        Lfootop = animop.GetBoneTransform(HumanBodyBones.LeftFoot);
        Rfootop = animop.GetBoneTransform(HumanBodyBones.RightFoot);
        Lthighop = animop.GetBoneTransform(HumanBodyBones.LeftUpperLeg);
        Rthighop = animop.GetBoneTransform(HumanBodyBones.RightUpperLeg);

        Lthigh = anim.GetBoneTransform(HumanBodyBones.LeftUpperLeg);

        // Turns once to face the opponent at startup.
        my.LookAt(animop.transform);

    }


	// Выбор удара оппонента
    public GameObject hitterrot()
    {
        // Compares every "hit" object outside this fighter with every "bone" object inside it and
        // keeps the hit object with the smallest squared distance to any such bone; for example, a
        // hitter 0.3 units from the neck and 0.6 from a foot yields 0.09. The bone list is fetched
        // again for each hit object, so the cost grows as hits times bones.
        GameObject[] gos = GameObject.FindGameObjectsWithTag("hit");

        float currentL = Mathf.Infinity;

        foreach (GameObject go in gos)
        {
            GameObject[] bones = GameObject.FindGameObjectsWithTag("bone");
            foreach (GameObject bone in bones)
            {

                // Own bones only, and hitters that belong to the other fighter only.
                if (bone.transform.IsChildOf(transform) && !go.transform.IsChildOf(transform))
                {
                    Vector3 d = go.transform.position - bone.transform.position;
                    if (d.sqrMagnitude < currentL)
                    {
                        closest = go;
                        currentL = d.sqrMagnitude;
                        dist_hitter = d.sqrMagnitude;

                        bone_dist = currentL;
                    }
                }
            }
        }

		return closest;

    }


    /// <summary>
    /// Each step reads own and opponent animator states, picks the nearest hitter, tests leg, body,
    /// arm and head zones in that order, then handles slow motion, lying and look flags, hand
    /// heights, block, death and look-at weight. Tank is computed before the hit tests and its flag
    /// clearing runs last, so it overrides those branches.
    /// </summary>
    void FixedUpdate()
	{
		// Damage is applied when the mode is not "mult", or in "mult" on the fighter this side
		// does not own.
		var chk = !view.isMine || Viborpers.rejim != "mult";

        anim.SetLayerWeight(1, 1);
        anim.SetLayerWeight(2, 1);

        // Set true by default each step; a body hit sets it false later in the same step, and
        // death sets it true again.
        anim.SetBool("vstaet", true);

        state = anim.GetCurrentAnimatorStateInfo(0);

        stateop = animop.GetCurrentAnimatorStateInfo(0);

        Nextstate = anim.GetNextAnimatorStateInfo(0);

        // A pending move to Base2.Idle is replaced by a 0.1-second crossfade to Base.Idle.
        if (Nextstate.IsName("Base2.Idle"))
        {
            anim.CrossFade("Base.Idle", 0.1f, 0, 0.0f);
        }

        // Entering an idle-tagged state resets both hit counters once; any other state change
        // bumps cutscenes.poryadok when it is above 3.
        if (state.IsTag("idle") && CurrentStateName != state.nameHash)
        {
            anim.SetInteger("hits", 0);
            anim.SetInteger("hits2", 0);
            CurrentStateName = state.nameHash;
        }
        else if (CurrentStateName != state.nameHash)
        {
            CurrentStateName = state.nameHash;
            if (cutscenes.poryadok > 3)
                cutscenes.poryadok++;
        }

        if (anim.GetAnimatorTransitionInfo(0).IsUserName("stable"))
        {
            my.position = stablePos;
        }
        else
        {
            stablePos = my.position;
        }

        // Нужно для смерти, низкой стойки и уклонений спиной назад. Сделано, чтобы анимации смерти и уклонения спиной можно было переигрывать.

        bool deadhp = anim.GetFloat("hp") <= 0f;

        if (deadhp || state.IsName("Base.backroll") || state.IsTag("pronosniypravoyrukoy") || state.IsTag("pronosniylevoyrukoy"))
        {
            Tank = true;
        }
        else
        {
            Tank = false;
        }

        // Uses the fixed step, so it advances once per physics step.
        hittime += Time.fixedDeltaTime;

        // Скорость удара, зависит от удара противника

        if (fallsop.hitState)
        {
            anim.speed = 1.2f;
        }
        else if (state.IsTag("low") || state.IsTag("Ulet"))
        {
            anim.speed = 1.4f;
        }
        else
        {
            anim.speed = 1.0f;
        }

        // Обнуляем мегастоппер, если удар будет иметь другое имя или расстояние будет слишком велико
        if (CurrentOpStateName != stateop.nameHash || dist_hitter > 1f)
        {
            udar = true;
        }

        // Мегастоппер (ограничитель ударов). Может также блокировать удары. Систематизирован по тегам атаки. Нужно для того, чтобы запретить ВСЕ удары или определенные. НеУдар - запрещает ВСЕ удары.
        if (stateop.IsTag("Ulet") || stateop.IsTag("idle")  || stateop.IsTag("catch") || stateop.IsTag("low") || stateop.IsTag("idle2") || stateop.IsTag("blok") || animop.GetNextAnimatorStateInfo(0).IsTag("idle"))
        {
            udar2 = false;
            NeUdar = true;
        }
        else
        {
            NeUdar = false;
            udar2 = true;
        }

        // Дистанция между костями и ударами оппонента

        Ray d1 = new Ray(lnoga.position, Vector3.down);
        RaycastHit dist1;
        Physics.Raycast(d1, out dist1, Mathf.Infinity); // Нужно для ударов по ноге. можно откатить, но будут проблемы

        Ray d12 = new Ray(rnoga.position, Vector3.down);
        RaycastHit dist12;
        Physics.Raycast(d12, out dist12, Mathf.Infinity);

        // At least one qualifying hitter must exist before trans is read.
        HIT = hitterrot();

        trans = HIT.transform;

        rlnhit = (lnoga.position - trans.position).sqrMagnitude;
        rrnhit = (rnoga.position - trans.position).sqrMagnitude;
        rlhhit = (lruka.position - trans.position).sqrMagnitude;
        rrhhit = (rruka.position - trans.position).sqrMagnitude;
        rshit = (spine.position - trans.position).sqrMagnitude;
        rhhit = (head.position - trans.position).sqrMagnitude;
        rrkhit = (rkoleno.position - trans.position).sqrMagnitude;
        rlkhit = (lkoleno.position - trans.position).sqrMagnitude;


        // The hitter must be more than about 0.59 units (squared 0.35) from the opponent's root,
        // so a hitter close to the attacker's own body counts as no hit.
        if ((trans.position - op.position).sqrMagnitude > 0.35f)
        {
            // Удары по ногам
            if ((rlnhit <= 0.25f || rrnhit <= 0.25f) && udar && udar2)
            {
                // If the struck foot is within about 0.55 units of its ground point and within
                // about 0.67 of the root while PodnojkaStateOp holds, "podnojka" plays; otherwise
                // "korpus" plays, and podn is true only when the other foot is also planted.
                // Example: left foot struck and planted, right foot 0.8 units up (0.64 > 0.3), so
                // "korpus" is set with podn false.
                if (rlnhit <= 0.25f)
                {
                    if ((lnoga.position - dist1.point).sqrMagnitude < 0.3f)
                    {
                        if ((lnoga.position - my.position).sqrMagnitude < 0.45f && PodnojkaStateOp)
                        {
                            anim.SetBool("podnojka", true);
                            podn = false;
                        }
                        else if ((rnoga.position - dist12.point).sqrMagnitude > 0.3f)
                        {
                            anim.SetBool("korpus", true);
                            podn = false;
                        }
                        else
                        {
                            anim.SetBool("korpus", true);
                            podn = true;
                        }
                    }
                    else if ((rnoga.position - dist12.point).sqrMagnitude > 0.3f)
                    {
                        anim.SetBool("korpus", true);
                        podn = false;
                    }
                    else
                    {
                        anim.SetBool("korpus", true);
                        podn = true;
                    }
                }
                else
                {
                    // Mirror of the left-foot case, with the feet swapped.
                    if ((rnoga.position - dist12.point).sqrMagnitude < 0.3)
                    {
                        if ((rnoga.position - my.position).sqrMagnitude < 0.45f && PodnojkaStateOp)
                        {
                            anim.SetBool("podnojka", true);
                            podn = false;
                        }
                        else if ((lnoga.position - dist1.point).sqrMagnitude > 0.3)
                        {
                            anim.SetBool("korpus", true);
                            podn = false;
                        }
                        else
                        {
                            anim.SetBool("korpus", true);
                            podn = true;
                        }
                    }
                    else if ((lnoga.position - dist1.point).sqrMagnitude > 0.3)
                    {
                        anim.SetBool("korpus", true);
                        podn = false;
                    }
                    else
                    {
                        anim.SetBool("korpus", true);
                        podn = true;
                    }
                }

                // Clearing udar here stops the body and head branches from registering in this
                // same step. Damage is 2 × dmg, so a tag "13" attack removes 2.6 hp.
                CurrentOpStateName = stateop.nameHash;
                udar = false;
                Effect.Pot(hitterrot().transform.position);
                CCamera.Hook(RNDEngine.Value(-13, 13) + Random.Range(-2, 2), Random.Range(50, 55));
				if(chk) anim.SetFloat("hp", anim.GetFloat("hp") - 2f * dmg);
                camm.SendMessage("message", 0.3f);
                SendMessage("Ill");
                playersclam.Pulse();
            }
            else
            {
                // No leg hit clears "podnojka" and podn, so the body branch may clear "korpus".
                anim.SetBool("podnojka", false);
                podn = false;
            }


            // Удары по корпусу

            if ((rshit <= 0.25f || rrkhit <= 0.15f || rlkhit <= 0.15f) && udar && udar2)
            {
                anim.SetBool("korpus", true);
                anim.SetBool("vstaet", false);
                    
                    // Pot effect above 50 hp or while blocking, blood at the neck otherwise.
                    if (anim.GetFloat("hp") > 50f || state.IsTag("blok"))
                    {
                        Effect.Pot(hitterrot().transform.position);
                    }
                    else
                    {
                        Effect.blood(hitterrot().transform.position, head);
                    }
                    if (state.IsTag("blok"))
                    {
                        // A blocked body hit leaves hp unchanged.
                        if (chk) anim.SetFloat("hp", anim.GetFloat("hp"));
                    }
                    else
                    {
					    if (chk) anim.SetFloat("hp", anim.GetFloat("hp") - 2f * dmg);
                    }
                    CCamera.Hook(RNDEngine.Value(-18, 18) + Random.Range(-4, 4), Random.Range(45, 55));
                    camm.SendMessage("message", 0.3f);
                    SendMessage("Ill");
                    
                udar = false;
                    
                CurrentOpStateName = stateop.nameHash;
                playersclam.Pulse();
            }

            // Удары по рукам
            else if ((rrhhit <= 0.1f || rlhhit <= 0.1f) && udar && udar2 && hittime > 0.2f)
            {
                Effect.Pot(hitterrot().transform.position);
                CCamera.Hook(RNDEngine.Value(-3, 3) + Random.Range(-1, 1), Random.Range(55, 58));
                if (!(state.IsTag("blok")))
                {
                    // Unblocked arm hits cost a flat 1 hp and play the front-low reaction unless
                    // Tank; blocked ones cost nothing and pick the high or low block reaction from
                    // "silno".
                    if (chk) anim.SetFloat("hp", anim.GetFloat("hp") - 1.0f);
                    if (!Tank)
                    {
                        anim.CrossFade("Base2.korpus-front-low", 0.1f, 0, 0.0f);
                    }
                }
                else
                {
                    if (!Tank)
                    {
                        if (chk) anim.SetFloat("hp", anim.GetFloat("hp") - 0f * dmg);
                        if (!anim.GetBool("silno"))
                        {
                            anim.CrossFade("Base2.blok-hit-low", 0.1f, 0, 0.0f);
                        }
                        else
                        {
                            anim.CrossFade("Base2.blok-hit-high", 0.1f, 0, 0.0f);
                        }
                    }
                }
                SendMessage("Ill2");
                hittime = 0;
                playersclam.Pulse();
            }
            else if (!podn)
            {
                // Keeps "korpus" from a leg hit when podn was set.
                anim.SetBool("korpus", false);
            }

            // Удары по голове, по аналогии с ударом по корпусу
            if (rhhit <= 0.2f && udar && udar2)
            {
                anim.SetBool("headhit", true);

                if (anim.GetFloat("hp") < 70f && !state.IsTag("blok"))
                {
                    Effect.blood(hitterrot().transform.position, head);
                }
                else
                {
                    Effect.Pot(hitterrot().transform.position);
                }

                if (state.IsTag("blok"))
                {
                    if (chk) anim.SetFloat("hp", anim.GetFloat("hp") - 1f);
                }
                else
                {
                    if (chk) anim.SetFloat("hp", anim.GetFloat("hp") - 5f * dmg);
                }
                CCamera.Hook(RNDEngine.Value(-25, 25) + Random.Range(-5, 5), Random.Range(40, 52));

                CurrentOpStateName = stateop.nameHash;

                udar = false;

                camm.SendMessage("message", 0.4f);
                SendMessage("Ill");
                // A strong attack landing on the head starts slow motion.
                if (anim.GetBool("silno"))
                {
                    bullet_time = true;
                }

                playersclam.Pulse();
            }

            else
            {
                anim.SetBool("headhit", false);
            }
        }

        // Этот блок просто выключает все вот эти параметры, если удар не попал
        else
        {
            anim.SetBool("podnojka", false);
            anim.SetBool("korpus", false);
            anim.SetBool("headhit", false);
        }
		// In "mult" the fighter this side owns never keeps reaction flags, matching chk, which
		// keeps its hp unchanged.
		if (view.isMine && Viborpers.rejim == "mult") {
			anim.SetBool("podnojka", false);
			anim.SetBool("korpus", false);
			anim.SetBool("headhit", false);
		}

		// Time scale is left alone while the in-game menu is open.
		if (!INGAME_MENU.menu_active) {
			// Slow Motion (bullet_time)

			if (bullet_time && Viborpers.rejim != "mult") {
				Time.timeScale = Mathf.Lerp (Time.timeScale, -3f, Time.deltaTime);

				if (Time.timeScale < 0.2f)
					bullet_time = false;
			} else if (Time.timeScale < 1f) {
				Time.timeScale = Mathf.Lerp (Time.timeScale, 1.2f, Time.deltaTime * 2f);
			} else {
				Time.timeScale = 1;
			}
		}

		// Подстраиваем шаг физики под масштаб времени
		if (!Time.timeScale.Equals (1.0f) || !Time.fixedDeltaTime.Equals (0.025f)) {
			if (DisplayEF.Loading)
				Time.fixedDeltaTime = 0.025f * Time.timeScale;
		}

        // Ухождение, выбор анимации по ухождению
        if (state.IsTag("Ulet"))
        {
            anim.SetBool("vzglyad", false);
            anim.SetBool("lejit", true);
        }


		if (state.IsName("Base.Idle") || state.IsTag("low"))
		{
			anim.SetBool("lejit", false);
			anim.SetBool ("vzglyad", true);
		}

        if (ruki)
        {
		// Per arm, the hand parameter is 2 outside the height band and 1 inside; for example, hips
		// at y 1.0 and the right lower arm at 1.05 (below 1.1) gives 2. Low or env states set both
		// hand parameters and "env" to 0.
		if (!(state.IsTag("low")) && !(state.IsTag("env"))) {
				if (rruka.position.y < hips.position.y + MinHeightHands || rruka.position.y > hips.position.y + MaxHeightHands) {
					anim.SetInteger ("ruka", 2);
				} else {
					anim.SetInteger ("ruka", 1);
				}

                if (lruka.position.y < hips.position.y + MinHeightHands || lruka.position.y > hips.position.y + MaxHeightHands)
                {
                    anim.SetInteger("ruka2", 2);
                }
                else
                {
                    anim.SetInteger("ruka2", 1);
                }

            }
            else
            {
                anim.SetInteger("ruka", 0);
                anim.SetInteger("ruka2", 0);
                anim.SetInteger("env", 0);
            }
        }


        // Эта хня отвечает за то, чтобы при атаке не закрывать корпус.
        if (state.IsTag("blok"))
        {
            // "blok2" is the inverse of being in a blok-tagged state.
            anim.SetBool("blok2", false);
        }
        else
        {
            anim.SetBool("blok2", true);
        }

        // Смерть
        if (deadhp)
        {
            anim.SetBool("vstaet", true);

            // The current and next state checks keep the death crossfade from restarting every
            // step.
            if (!Nextstate.IsName("pack.DIE") && !state.IsName("pack.DIE"))
            {
                anim.CrossFade("pack.DIE", 0.2f, 0, 0.0f);
            }
        }

        if (state.IsName("pack.DIE"))
        {
            anim.SetBool("vzglyad", false);
        }

        // Look-at weight eases toward 1 or 0 at rate 3 per second; OnAnimatorIK applies it.
        if (anim.GetBool("vzglyad") && !state.IsTag("low"))
        {
            golpov = Mathf.Lerp(golpov, 1f, Time.deltaTime * 3f);
        }
        else
        {
            golpov = Mathf.Lerp(golpov, 0, Time.deltaTime * 3f);
        }

        // Tank wins over any hit branch from this step.
        if (Tank)
        {
            anim.SetBool("podnojka", false);
            anim.SetBool("korpus", false);
            anim.SetBool("headhit", false);
        }

    }

    // The look-at toward the opponent's neck, which the Animator takes only in its IK pass.
    void OnAnimatorIK(int layerIndex)
    {
        // SetLookAtWeight arguments are overall weight, body 0.1, head 1, eyes 1 and clamp 0.7.
        anim.SetLookAtPosition(animop.GetBoneTransform(HumanBodyBones.Neck).transform.position);
        anim.SetLookAtWeight(golpov, 0.1f, 1f, 1f, 0.7f);
    }

    // Параметры движения: при блокировке сбрасываются, иначе берутся из ввода игрока
    void LateUpdate()
    {
        // While locked, forward input eases to 0.5 and down input eases to 0 at rate 5 per second.
        // Otherwise only the fighter this side controls reads player input: player1 on the host or
        // offline, player2 on a client.
        if (gamemanage_Lite.Lock)
        {
            anim.SetInteger("hits", 0);
            anim.SetInteger("hits2", 0);
            // With t = 5 × deltaTime at 60 frames per second, vperedfl moves about 8 percent of
            // the way per frame, so 0 becomes about 0.042.
            anim.SetFloat("vperedfl", Mathf.Lerp(anim.GetFloat("vperedfl"), 0.5f, Time.deltaTime * 5f));
            anim.SetFloat("vniz", Mathf.Lerp(anim.GetFloat("vniz"), 0.0f, Time.deltaTime * 5f));
        }
        else if (name == "player1" && !Network.isClient || Network.isClient && name == "player2")
        {
            anim.SetFloat("vperedfl", Mathf.Lerp(anim.GetFloat("vperedfl"), peredvijv2.osx, Time.deltaTime * 5f));
            anim.SetFloat("vniz", Mathf.Lerp(anim.GetFloat("vniz"), peredvijv2.osy, Time.deltaTime * 5f));
        }

    }

    // Update для подсчета урона по удару и для стойки


    void Update()
    {

        // Дыхание
        if (Dihanie)
        {
            // The neck is counter-scaled by the chest's scale from the previous frame before the
            // chest changes; the chest's y scale cycles from 1 to 1.2 and its z scale from 1 to
            // 1.1.
            sheya.localScale = new Vector3(1, (1f / chest.localScale.y), (1f / chest.localScale.z));
            chest.localScale = new Vector3(1, (1f + Mathf.PingPong(Time.time * 0.5F, 0.2F)), (1f + Mathf.PingPong(Time.time / 4, 0.1F)));

        }
        // Recomputed only while false or after 60% of the current state, so once true it holds
        // until then. It becomes true when an opponent foot is less than 0.35 above this left
        // foot, this left thigh is more than 0.25 above that side's opponent thigh, and this neck
        // is more than 0.7 above the opponent's neck, while not low or flying; being stabbed from
        // behind also makes it true.
        if (!PodnojkaStateOp || state.normalizedTime > 0.6f)
        {
            if ((((Lfootop.position.y - lnoga.position.y < 0.35f && Lthigh.position.y - Lthighop.position.y > 0.25f) ||
              (Rfootop.position.y - lnoga.position.y < 0.35f && Lthigh.position.y - Rthighop.position.y > 0.25f)) && head.position.y - Headop.position.y > 0.7f &&
                 !state.IsTag("low") && !state.IsTag("Ulet")) || stateop.IsName("backstab"))
            {
                PodnojkaStateOp = true;
            }
            else
            {
                PodnojkaStateOp = false;
            }
        }

		//Урон
        if (stateop.IsTag("8"))
        {
            dmg = 0.80f;
            anim.SetBool("silno", false);
            hitState = true;
        }
        else if (stateop.IsTag("10"))
        {
            dmg = 1.0f;
            anim.SetBool("silno", true);
            hitState = true;
        }
        else if (stateop.IsTag("13"))
        {
            dmg = 1.3f;
            anim.SetBool("silno", false);
            hitState = true;
        }
        else if (stateop.IsTag("16"))
        {
            dmg = 1.6f;
            anim.SetBool("silno", false);
            hitState = true;
        }
        else if (stateop.IsTag("19"))
        {
            dmg = 1.9f;
            anim.SetBool("silno", false);
            hitState = true;
        }
        else if (stateop.IsTag("20"))
        {
            dmg = 2.0f;
            anim.SetBool("silno", true);
            hitState = true;
        }

        else if (stateop.IsTag("26"))
        {
            dmg = 2.6f;
            anim.SetBool("silno", true);
            hitState = true;
        }
        else if (stateop.IsTag("35"))
        {
            dmg = 3.5f;
            anim.SetBool("silno", true);
            hitState = true;
        }
        else
        {
            hitState = false;
        }
         
	}

}
