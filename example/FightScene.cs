// The fight levels, one builder for every arena name the setup screens load. It holds what the
// fight scripts look up by name, path or tag: "Levelmanager" (startgame with the ten fighter
// prefabs), "magegame" (gamemanage_Lite), the spawn and intro places, "centre" and the clamps, the
// floor, the hit effects, the "Timer", "UIgame" with the health bars and touch pads, the banners, the
// in-fight menu, the camera rig, the blob-shadow light, and the intro fly-through with the sequencer.
using System;
using UnityEngine;

public static class FightScene
{
	public static readonly string[] Levels = { "123", "123_Lite", "roof", "poedaa", "most", "nature", "ring", "stal", "graves", "8stars" };

	/// <summary>A fighter prefab's make-up: startgame's key, its controller (the script that reads the
	/// player's input and tags the striking limb; udarihits only tags; Collapse and LeeWay leave the tags
	/// to MultiAnimInfo), its intro script, whether it has MultiAnimInfo (the controller looks it up and
	/// queues combos on it), and blok's fighting style.</summary>
	public sealed class Fighter { public string Key, Style; public Type Controller, Intro; public bool Multi; }

	/// <summary>startgame's pers1..pers10 in order (its keys; the names are language's and Viborpers' grid).</summary>
	public static readonly Fighter[] Fighters =
	{
		F("salt", typeof(Martin), typeof(saltercut), false, "karate"),        // Martin
		F("br", typeof(Jeff), null, true, "special_mood"),                    // Jeff
		F("secur", typeof(Collapse), typeof(securcatch), true, "boks"),       // Collapse
		F("sold", typeof(salterupr), null, false, "boks"),                    // Valter
		F("muay", typeof(salterupr), null, false, "boks"),                    // Edmond
		F("teck", typeof(LeeWay), typeof(teckcatch), true, "karate"),         // LeeWay
		F("ment", typeof(salterupr), null, false, "tibet_kung_fu"),           // Ralph
		F("capo", typeof(salterupr), null, false, "special_mood"),            // Apollon
		F("under", typeof(udarihits), null, false, "skeletime"),              // not in the grids
		F("cy", typeof(udarihits), null, false, "kung_fu"),                   // not in the grids
	};

	static Fighter F(string key, Type controller, Type intro, bool multi, string style)
	{
		return new Fighter { Key = key, Controller = controller, Intro = intro, Multi = multi, Style = style };
	}

	/// <summary>The fighters' animator controller, in one place: "tag: state, state" (full names
	/// "Layer.State" on layer 0; "*" loops, "=n" lasts n seconds, else 1, "~" walks). The tags are those the
	/// scripts check; 8 to 35 are the damage salterfalls reads off the striking opponent's state.
	/// The first state is where a fighter starts, and where a state that does not loop goes once it
	/// has played (by the "off" transition over its last fifth, which the fighters' scripts wait for to
	/// clear their strikes), unless marked "!" (it holds its end).</summary>
	public static readonly string[] StateTable =
	{
		"idle: Base.Idle*~, catches.iidle",
		"idle2: Base2.Idle*",
		"low: Base.low*~",
		"env: Base.env2=2",
		"Ulet: Base.ulet=1.5",
		"blok: blocks.blok*, blocks.blok-head, blocks.blok-high, blocks.blok-left, blocks.blok-low, blocks.blok-middle, blocks.blok-right, blocks.count, "
			+ "blocks.lev-korpus-diagon, blocks.lev-korpus-iksom, blocks.lev-korpuso, blocks.lev-plech-iksom, blocks.lev-plecho, blocks.levoy-lev, "
			+ "blocks.levoy-prav, blocks.low-back, blocks.low-front, blocks.low-left, blocks.low-right, blocks.p-k-valter, blocks.prav-korpus-iksom, "
			+ "blocks.prav-korpus-lev, blocks.prav-korpuso, blocks.prav-plech-iksom, blocks.prav-plecho, blocks.pravoy-levoy, blocks.pravoy-prav, "
			+ "Base2.blok-hit-high, Base2.blok-hit-low",
		"catch: catches.catch-fire, catches.cancel, catches.RUUn, catches.walkback, catches.grab=3, catches.grabbed=3, catches.intro=6, catches.win=8, catches.lose=8",
		"8: Base.jab-left-v2",
		"10: Base.jab-right-v2",
		"13: Base.lej-hit, Base.perednee-hit, Base.teck-vverhpravoy, Base.teck-vverhlevoy",
		"16: Base.backstab, Base.s-razvorota, Base.s ponojki-l, Base.jum-udar-nogi, Base.sprite-lev, Base.sprite-pra",
		"19: Base.back-around-kick, Base.kork, Base.raiz, Base.backflip, Base.roundat-v2",
		"20: Base.flajok, Base.1.5, Base.gelic, Base.gelic2, Base.cirle, Base.cirle2, Base.cirle3, Base.twist, Base.twist2, Base.twist3, Base.twist4, Base.twist5, Base.twist6",
		"26: Base.flare, Base.flare2, Base.flare-l, Base.flare-l2, Base.flare-l3, Base.flare-l4, Base.backspin, Base.backspin2, Base.Cartwheel, Base.arabian, "
			+ "Base.backflip3, Base.flikflyak, Base.flyak-orig, Base.flyak-orig2, Base.kulbit, Base.vihod-na-sprite, Base.vint-so-sprite, Base.zadnee-na stoyku, Base.zahod-s-flayera",
		"35: Base.cuts-br-zahod",
		"pronosniylevoyrukoy: Base.pronosniylevoyrukoy, Base2.pronosniylevoyrukoy",
		"pronosniypravoyrukoy: Base.pronosniypravoyrukoy, Base2.pronosniypravoyrukoy",
		": Base.backroll, Base.vstal s jivota v pravo, Base.vstal-s-levogo-boka, Base.vstal-so-spini-v3, Base2.korpus-front-low, pack.DIE=2!, pack.RISE=2",
	};

	/// <summary>Where the controller's "catches" transitions lead, from any state at once: the values the
	/// grab, intro and victory scripts set, each group to its catch-tagged state.</summary>
	static readonly string[] CatchTable =
	{
		"2 8 14 22 32: catches.grab", "3 9 15 23 33: catches.grabbed", "49 52: catches.intro",
		"63 65: catches.win", "66 100: catches.lose", "90 91: catches.cancel",
	};

	/// <summary>The transitions the fighters' input calls for, over a tenth of a second: "from | conditions |
	/// state", from the states (names or tags) where the scripts wait for input, when all the conditions hold
	/// (an int "p=n", a float "p&lt;x" or "p&gt;x", a bool "p" or "!p"). hits 1 and hits2 4, 5 and 8 lead where
	/// the tutorial checks for them, the other punch and kicks to the rest of the attacks that every fighter's
	/// script tags; the backflip and the combo (raiz, sprite-lev, sprite-pra, kork) as the tutorial's steps and
	/// hints ask; the block, the grab's reach and the crouch, with the arm swing that zadral calls for, where
	/// the scripts wait for them.</summary>
	static readonly string[] TransitionTable =
	{
		"idle, low | hits=1 | Base.jab-left-v2", "idle, low | hits=2 | Base.jab-right-v2",
		"idle, low | hits2=3 | Base.teck-vverhlevoy", "idle, low | hits2=4 | Base.teck-vverhpravoy",
		"idle, low | hits2=5 | Base.backstab", "idle, low | hits2=6 | Base.back-around-kick",
		"idle, low | hits2=7 | Base.perednee-hit", "idle, low | hits2=8 | Base.raiz", "idle, low | hits2=9 | Base.s-razvorota",
		"Base.raiz | hits2=5 | Base.sprite-lev", "Base.sprite-lev | hits2=5 | Base.sprite-pra", "Base.sprite-pra | hits2=6 | Base.kork",
		"idle | vniz<-0.3 vperedfl<0.5 | Base.backflip", "idle | vniz>0.2 | Base.low", "low | vniz<0.2 | Base.Idle",
		"low | zadral | Base.pronosniylevoyrukoy", "idle, low | blok | blocks.blok", "blocks.blok | !blok | Base.Idle",
		"idle, low | catch | catches.catch-fire",
	};

	/// <summary>Where the attacks aim, for the host's clips: "height: states", the height of the opponent's
	/// part each blow meets (the prefab's neck and feet; the others aim at its spine), reaching out to Reach
	/// in front, the distance the computer strikes from.</summary>
	static readonly string[] AimTable =
	{
		"1.7: Base.jab-left-v2, Base.jab-right-v2, Base.perednee-hit, Base.teck-vverhpravoy, Base.teck-vverhlevoy, Base.pronosniylevoyrukoy, Base.pronosniypravoyrukoy",
		"0.1: Base.lej-hit, Base.s ponojki-l",
	};
	const float Reach = 1.5f, SpineHeight = 1.1f, WalkSpeed = 1.5f;

	public static RuntimeAnimatorController Controller() { return Controller(StateTable); }

	/// <summary>A controller of the states given, with the transitions above that lead to them.</summary>
	public static RuntimeAnimatorController Controller(string[] states)
	{
		RuntimeAnimatorController c = new RuntimeAnimatorController
		{
			name = "fighter", ExitTime = 0.8f, ExitName = "off", WalkParameter = "vperedfl", WalkRest = 0.5f,
			StrikeTag = "hit", StrikeFrom = 0.2f, StrikeTo = 0.8f,
		};
		foreach (string row in states)
		{
			int colon = row.IndexOf(':');
			string tag = row.Substring(0, colon);
			foreach (string s in Names(row.Substring(colon + 1)))
			{
				string name = s.TrimEnd('*', '!', '~');
				float length = 1;
				int eq = name.IndexOf('=');
				if (eq > 0) { length = Number(name.Substring(eq + 1)); name = name.Substring(0, eq); }
				c.Add(name, tag, length, s.Contains("*"), s.EndsWith("!") ? null : "Base.Idle");
				RuntimeAnimatorController.State st = c.States[name];
				if (s.EndsWith("~")) st.Walk = WalkSpeed;
				if (tag != "" && (char.IsDigit(tag[0]) || tag.StartsWith("pronos")))
				{
					string aim = Array.Find(AimTable, a => Array.IndexOf(Names(a.Substring(a.IndexOf(':') + 1)), name) >= 0);
					st.Strike = new Vector3(0, aim == null ? SpineHeight : Number(aim.Substring(0, aim.IndexOf(':'))), Reach);
				}
			}
		}
		foreach (string row in CatchTable)
		{
			string[] kv = row.Split(':');
			foreach (string value in kv[0].Split(' '))
				c.Transitions.Add(new RuntimeAnimatorController.Transition { State = kv[1].Trim(), Conditions = new[] { Condition("catches=" + value) } });
		}
		foreach (string row in TransitionTable)
		{
			string[] part = row.Split('|');
			string state = part[2].Trim();
			if (!c.States.ContainsKey(state)) continue;
			RuntimeAnimatorController.Condition[] conditions = Array.ConvertAll(part[1].Trim().Split(' '), Condition);
			foreach (string from in Names(part[0]))
				c.Transitions.Add(new RuntimeAnimatorController.Transition { From = from, State = state, Seconds = 0.1f, Conditions = conditions });
		}
		return c;
	}

	static string[] Names(string list) { return Array.ConvertAll(list.Split(new[] { ", " }, StringSplitOptions.RemoveEmptyEntries), n => n.Trim()); }
	static float Number(string s) { return float.Parse(s, System.Globalization.CultureInfo.InvariantCulture); }

	// "p=n" (an int), "p<x" or "p>x" (a float), "p" or "!p" (a bool).
	static RuntimeAnimatorController.Condition Condition(string text)
	{
		int i = text.IndexOfAny(new[] { '=', '<', '>' });
		if (i < 0) return new RuntimeAnimatorController.Condition { Parameter = text.TrimStart('!'), Op = '?', Value = text.StartsWith("!") ? 0 : 1 };
		return new RuntimeAnimatorController.Condition { Parameter = text.Substring(0, i), Op = text[i], Value = Number(text.Substring(i + 1)) };
	}

	internal const string Spine = "Bip01/Bip01 Pelvis/Bip01 Spine", Spine3 = Spine + "/Bip01 Spine1/Bip01 Spine2/Bip01 Spine3", Neck = Spine3 + "/Bip01 Neck";

	/// <summary>The camera anchors the intro, grab and victory scripts move to (under "Bip01/cameras";
	/// a fighter with saltercut also has them under "cameras").</summary>
	static readonly string[] Anchors = { "cam1", "cam2", "cammiddle1", "cammiddle4", "camclose1", "camclose2", "camclose6", "camtop1", "camtop2", "camtop22", "camtop23", "camtop3", "camtop4", "camtop233" };

	/// <summary>What MultiAnimInfo knows of Collapse's and LeeWay's attacks (its inspector list): "state
	/// limb side"; the limb is one of its zone methods, the side one of the opponent's flags; each strikes
	/// from 20% to 80% of the state, and the jabs lead on to a queued punch.</summary>
	static readonly string[] Attacks =
	{
		"jab-left-v2 lruka right", "jab-right-v2 pruka left", "backstab lruka left", "lej-hit pnoga top", "perednee-hit lnoga top",
		"back-around-kick pnoga right", "s-razvorota pnoga right", "teck-vverhpravoy pnoga down", "teck-vverhlevoy lnoga down",
	};

	static AnimInfo Attack(string row)
	{
		string[] w = row.Split(' ');
		AnimInfo a = new AnimInfo { StateName = "Base." + w[0], konech = w[1], starthit = 0.2f, endhit = 0.8f };
		a.StateNameHash = Animator.StringToHash(a.StateName);
		a.side = Array.IndexOf(new[] { "left", "right", "down", "top", "front" }, w[2]);
		if (w[0].StartsWith("jab")) a.transist.Add(new Transits { Property = "hits", parameter = "hits" });
		return a;
	}

	/// <summary>A fighter prefab: Animator, network view, body, the Bip01 bones the scripts find by path
	/// (limbs with strikers that carry a Hitter, the "nos" rigidbody, the Spine3 collider with the dust
	/// spawner, the blood projector), the camera anchors, and its scripts. The computer opponent's script
	/// (and the test opponent's) sits on it switched off, as on the tutorial's opponent.</summary>
	public static GameObject Prefab(Fighter f, RuntimeAnimatorController controller)
	{
		GameObject go = Build.Obj(f.Key);
		go.AddComponent<Animator>().runtimeAnimatorController = controller;
		go.GetComponent<Animator>().SetFloat("hp", 100);   // the controller's defaults
		go.GetComponent<Animator>().SetFloat("vperedfl", 0.5f);
		go.AddComponent<NetworkView>();
		go.AddComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
		go.AddComponent<CapsuleCollider>();
		GameObject body = Build.Obj("body", go.transform);
		// The skin's bounds: the body from the feet to the head.
		body.transform.localPosition = new Vector3(0, 0.9f, 0);
		body.transform.localScale = new Vector3(0.5f, 1.8f, 0.4f);
		body.AddComponent<SkinnedMeshRenderer>().sharedMaterial = new Material(Shader.Find("Diffuse")) { mainTexture = Build.Tex(f.Key) };
		Build.Add<P2skin>(body);

		Bone(go, "Bip01", 0, 1, 0); Bone(go, "Bip01/Bip01 Pelvis", 0, 0, 0); Bone(go, Spine, 0, 0.1f, 0);
		Bone(go, Spine + "/Bip01 Spine1", 0, 0.15f, 0); Bone(go, Spine + "/Bip01 Spine1/Bip01 Spine2", 0, 0.15f, 0);
		GameObject chest = Bone(go, Spine3, 0, 0.15f, 0);
		chest.AddComponent<BoxCollider>();
		Build.Add<pilswapn>(chest, p => { p.pil = Dust("pil"); p.brizgi = Dust("brizgi"); p.gras = Dust("gras"); });
		Bone(go, Neck, 0, 0.1f, 0);
		Striker(Bone(go, Neck + "/Bip01 Head", 0, 0.1f, 0));
		Bone(go, Neck + "/Bip01 Head/nos", 0, 0, 0.1f).AddComponent<Rigidbody>().isKinematic = true;
		foreach (string side in new[] { "L", "R" })
		{
			float x = side == "L" ? -1 : 1;
			string leg = Spine + "/Bip01 " + side + " Thigh", arm = Neck + "/Bip01 " + side + " Clavicle";
			Bone(go, leg, 0.1f * x, -0.1f, 0); Bone(go, leg + "/Bip01 " + side + " Calf", 0, -0.45f, 0);
			Striker(Bone(go, leg + "/Bip01 " + side + " Calf/Bip01 " + side + " Foot", 0, -0.45f, 0.05f));
			Bone(go, arm, 0.1f * x, 0, 0); Bone(go, arm + "/Bip01 " + side + " UpperArm", 0.12f * x, 0, 0);
			Bone(go, arm + "/Bip01 " + side + " UpperArm/Bip01 " + side + " Forearm", 0, -0.28f, 0);
			Striker(Bone(go, arm + "/Bip01 " + side + " UpperArm/Bip01 " + side + " Forearm/Bip01 " + side + " Hand", 0, -0.25f, 0.05f));
		}
		// The blood projector looks back at the chest; it is off except while CreateDec paints with it.
		GameObject blood = Bone(go, Spine3 + "/blood-decal", 0, 0, 0.5f);
		blood.transform.localRotation = Quaternion.Euler(0, 180, 0);
		Material decal = new Material(Shader.Find("Projector/Blood")) { name = "blood" };
		decal.SetTexture("_Dec", Build.Tex("blood"));
		Projector projector = blood.AddComponent<Projector>();
		projector.material = decal;
		projector.enabled = false;
		Build.Add<persblood>(blood);
		foreach (string root in f.Intro == typeof(saltercut) ? new[] { "Bip01/cameras", "cameras" } : new[] { "Bip01/cameras" })
			for (int i = 0; i < Anchors.Length; i++)
			{
				GameObject anchor = Bone(go, root + "/" + Anchors[i], (i % 3 - 1) * 1.5f, 0.5f + i % 4 * 0.4f, 1.5f + i % 2);
				anchor.transform.LookAt(go.transform.position + Vector3.up);
			}

		Build.Add<salterfalls>(go);
		Build.Add<blok>(go, b =>
		{
			b.player1 = b.player2 = go.transform;
			typeof(blok).GetField(f.Style).SetValue(b, true);
		});
		// Jeff tags its own limbs; Collapse and LeeWay leave that to MultiAnimInfo's list.
		if (f.Multi) Build.Add<MultiAnimInfo>(go, m => { if (f.Controller != typeof(Jeff)) m.animInfo.AddRange(Array.ConvertAll(Attacks, Attack)); });
		Build.Fill((Component)go.AddComponent(f.Controller));
		if (f.Intro != null) Build.Fill((Component)go.AddComponent(f.Intro));
		Build.Add<auido>(go);
		Build.Add<valter_ai_rec>(go).enabled = false;
		Build.Add<valter_rec>(go).enabled = false;
		Build.Add<syns3>(go);
		return go;
	}

	static GameObject Bone(GameObject root, string path, float x, float y, float z)
	{
		GameObject b = Build.Path(root, path);
		b.transform.localPosition = new Vector3(x, y, z);
		return b;
	}

	// A striking zone on a limb, with a Hitter: tagged "hit" in the prefab, which salterfalls' Start keeps
	// (it clears "hit" only where there is no Hitter) and the first look for the opponent's nearest
	// striker finds; the fighter's own script sets it "empty" in its idle and "hit" in its attacks.
	static void Striker(GameObject limb)
	{
		GameObject s = Build.Obj("striker", limb.transform, "hit", Vector3.zero);
		s.AddComponent<SphereCollider>().radius = 0.1f;
		s.AddComponent<Hitter>();
	}

	// A dust, splash or grass puff that pilswapn spawns where a body part lands (the particles under "pil").
	static GameObject Dust(string name)
	{
		GameObject d = Build.Obj(name);
		Build.Obj("pil", d.transform).AddComponent<ParticleEmitter>();
		return Host.Prefab(d);
	}

	// A hit effect: its hit sound, and for blood a decal left on the floor.
	static GameObject HitEffect(string name, GameObject decal)
	{
		GameObject e = Build.Obj(name);
		e.AddComponent<AudioSource>();
		Build.Add<udarieffects>(e, u => { u.udarizv.Add(Build.Clip(name + " hit", 0.5f)); u.decalblood = decal; });
		return Host.Prefab(e);
	}

	public static void Register()
	{
		foreach (string level in Levels) Host.RegisterScene(level, () => BuildLevel(level));
	}

	/// <summary>One arena: the Lite levels and the Lite edition get INGAME_MENU_Lite.</summary>
	static void BuildLevel(string level)
	{
		RuntimeAnimatorController controller = Controller();
		GameObject[] pers = Array.ConvertAll(Fighters, f => Host.Prefab(Prefab(f, controller)));

		Clamps();
		Build.Obj("start1", position: new Vector3(-1.5f, 0, 0));
		Build.Obj("start2", position: new Vector3(1.5f, 0, 0)).transform.rotation = Quaternion.Euler(0, 180, 0);
		Build.Obj("cut1", position: new Vector3(-1, 0, 0));
		Build.Obj("cut2", position: new Vector3(1, 0, 0));

		CameraRig();

		Build.Add<startgame>(Build.Obj("Levelmanager"), s =>
		{
			s.pers1 = pers[0]; s.pers2 = pers[1]; s.pers3 = pers[2]; s.pers4 = pers[3]; s.pers5 = pers[4];
			s.pers6 = pers[5]; s.pers7 = pers[6]; s.pers8 = pers[7]; s.pers9 = pers[8]; s.pers10 = pers[9];
			s.gameObject.AddComponent<NetworkView>();
		});
		Build.Obj("pil").AddComponent<BoxCollider>();   // the floor, where a fall raises dust
		Effects();
		// The fight's interface, shown from the first round: health bars and the touch pads.
		Pads(Round(Scenes.Lite || level.EndsWith("_Lite")).transform);

		// Blob shadows: projectors that follow each fighter's hips when shadows are off.
		GameObject shadow = Build.Obj("shadow");
		shadow.AddComponent<Projector>().material = new Material(Shader.Find("Projector/Multiply")) { name = "shadow" };
		Host.Prefab(shadow);
		GameObject light = Build.Obj("Directional light");
		light.AddComponent<Light>().type = LightType.Directional;
		Build.Add<shadowmanager>(light, s => { s.shadow1 = shadow; s.shadow2 = shadow; });

		// The intro fly-through (three shots between markers) and the sequencer.
		GameObject intro = Build.Obj("cutscenes");
		Build.Add<testcut>(intro, t =>
		{
			t.start1 = Shot("shot1", -4, 2, 4); t.end1 = Shot("shot1end", 4, 2, 4);
			t.start2 = Shot("shot2", 4, 1, -4); t.end2 = Shot("shot2end", -4, 1, -4);
			t.start3 = Shot("shot3", 0, 4, 8); t.end3 = Shot("shot3end", 0, 1.7f, 7.2f);
		});
		Build.Add<cutscenes>(intro);
		Decorations(level);
	}

	/// <summary>"centre", which keeps the fighters on one line and apart (playersclam), and its clamps.</summary>
	public static void Clamps()
	{
		Build.Add<playersclam>(Build.Obj("centre"));
		Build.Obj("clamp1", position: new Vector3(6, 0, 0));
		Build.Obj("clamp2", position: new Vector3(-6, 0, 0));
	}

	/// <summary>The camera rig: "cam" at the fighters' midpoint, "camchild" at the framing distance, and
	/// under it the standard places, the camera's place (stnd2) and the main camera ("Camera", CCamera).</summary>
	public static GameObject CameraRig()
	{
		GameObject cam = Build.Obj("cam", position: new Vector3(0, 0.2f, 0));
		GameObject camchild = Build.Obj("camchild", cam.transform, position: new Vector3(0, 0.5f, 0));
		foreach (string stand in new[] { "stnd", "stnd2", "stndpos1", "stndpos2", "stndpos3" })
		{
			GameObject s = Build.Obj(stand, camchild.transform);
			s.transform.localPosition = stand == "stndpos1" ? new Vector3(-2, 1, 0) : stand == "stndpos2" ? new Vector3(2, 1, 0) : stand == "stndpos3" ? new Vector3(0, 2, 1) : new Vector3(0, 1, 0);
			s.transform.localRotation = Quaternion.Euler(10, 180, 0);
		}
		Build.Obj("dist2", cam.transform, position: new Vector3(-1, 0, 0));
		Build.Obj("dist3", cam.transform, position: new Vector3(1, 0, 0));
		GameObject main = Build.Obj("Camera", camchild.transform, "MainCamera", new Vector3(0, 1, 0));
		main.transform.localRotation = Quaternion.Euler(10, 180, 0);
		main.AddComponent<Camera>();
		Build.Add<CCamera>(main);
		return main;
	}

	/// <summary>The hit and blood effects, and the blood projector's materials that persblood loads.</summary>
	public static void Effects()
	{
		GameObject decalPrefab = Build.Obj("blood decal");
		decalPrefab.AddComponent<Projector>().material = new Material(Shader.Find("Projector/Blood")) { name = "blood decal" };
		Host.Prefab(decalPrefab);
		Build.Add<Effect>(Build.Obj("effects"), e => { e.pot = HitEffect("pot", null); e.krov = HitEffect("krov", decalPrefab); });
		Resources.Add("bl", new Material(Shader.Find("Projector/Blood")));
		Resources.Add("bl2", new Material(Shader.Find("Projector/Blood")));
	}

	/// <summary>The round: the manager ("magegame"), the clock, the banners, the interface with the
	/// health bars ("UIgame", returned) and the in-fight menu of the edition.</summary>
	public static GameObject Round(bool lite)
	{
		Build.Add<gamemanage_Lite>(Build.Obj("magegame"));
		GameObject timer = Build.Obj("Timer", position: new Vector3(0.5f, 0.5f, 0));
		Build.GuiText(timer);
		Build.Add<Timer>(timer);
		foreach (string banner in new[] { "ready", "fight", "draw", "winner", "lose" })
			Build.GuiTex(Build.Obj(banner, position: new Vector3(0.5f, 0.5f, 1)), new Rect(-64, -32, 128, 64)).enabled = false;
		GameObject ui = Build.Obj("UIgame");
		Build.Add<hp1>(Build.Obj("hp1", ui.transform));
		Build.Add<hp2>(Build.Obj("hp2", ui.transform));
		GameObject menu = Build.Obj("INGAME_MENU");
		menu.AddComponent<NetworkView>();
		if (lite) Build.Add<INGAME_MENU_Lite>(menu);
		else Build.Add<INGAME_MENU>(menu);
		return ui;
	}

	/// <summary>The touch pads (stick, punch and kick pads, the fixed buttons' picture) under the
	/// parent given, with their border drawings. The pads have no size of their own (scale 0): each is
	/// its pixel inset from the screen centre.</summary>
	public static void Pads(Transform parent)
	{
		foreach (string pad in new[] { "sens1", "sens11", "sens12", "sens2", "sens21", "sens22", "sens23", "sens3", "sens31", "sens32", "buttons" })
		{
			GameObject g = Build.Obj(pad, parent, position: new Vector3(0.5f, 0.5f, 2));
			g.transform.localScale = Vector3.zero;
			Build.GuiTex(g, new Rect(0, 0, 0, 0));
		}
		GameObject.Find("buttons").guiTexture.enabled = false;
		Build.Add<borders_sens>(GameObject.Find("sens1"));
		Build.Add<sensupravruki>(GameObject.Find("sens1"));
		Build.Add<sensupravnogi>(GameObject.Find("sens2"), s => s.sens23 = GameObject.Find("sens23").guiTexture);
		Build.Add<peredvijv2>(GameObject.Find("sens3"));
	}

	/// <summary>What some arenas hold besides the fight: a mirror floor whose reflection PartQual
	/// swaps for a fake one on slow phones (8stars); Martin in the background at his punching bag, his
	/// skinned parts merged into one mesh (ring); birds and the sun (nature); a fire's flickering
	/// light and a skull floating about the opponent (graves).</summary>
	static void Decorations(string level)
	{
		if (level == "8stars")
		{
			Material floor = new Material(Shader.Find("FX/Mirror Reflection")) { name = "floor" };
			Build.Obj("pol").AddComponent<MeshRenderer>().sharedMaterial = floor;
			GameObject mirror = Build.Obj("mirror");
			mirror.AddComponent<MeshRenderer>().sharedMaterial = floor;
			mirror.AddComponent<MirrorReflection>();
			Build.Add<PartQual>(mirror);
		}
		else if (level == "ring")
		{
			GameObject bag = Build.Obj("grusha", position: new Vector3(4, 0, 6));
			GameObject martin = Build.Obj("Martin", position: new Vector3(2.5f, 0, 5));
			martin.AddComponent<Animator>();
			Part(martin, "salt_7", "Bip01");
			Part(martin, "Obuv", "Bip01/Bip01 Pelvis");
			Build.Add<MartinBackGroundControl>(martin, m => m.grusha = bag.transform);
			Build.Add<SkinnedMeshCombiner>(martin);
		}
		else if (level == "nature")
		{
			Build.Add<ptici>(Build.Obj("ptici", position: new Vector3(30, 15, 40)));
			Build.Obj("solnce").AddComponent<MeshRenderer>();
			GameObject sun = Build.Obj("sun", position: new Vector3(-50, 60, 100));
			sun.AddComponent<MeshRenderer>();
			Build.Add<solnc>(sun);
		}
		else if (level == "graves")
		{
			GameObject fire = Build.Obj("ogon", position: new Vector3(-4, 1, 3));
			fire.AddComponent<Light>();
			Build.Add<ogonlight>(fire);
			Build.Add<skulls>(Build.Obj("skull", position: new Vector3(-3, 3, 2)));
		}
	}

	// A skinned part: a textured quad bound wholly to one bone.
	static void Part(GameObject owner, string name, string bone)
	{
		SkinnedMeshRenderer r = Build.Obj(name, owner.transform).AddComponent<SkinnedMeshRenderer>();
		r.sharedMaterial = new Material(Shader.Find("Diffuse")) { mainTexture = Build.Tex(name) };
		r.bones = new[] { Build.Path(owner, bone).transform };
		r.sharedMesh = new Mesh
		{
			vertices = new[] { new Vector3(0, 0, 0), new Vector3(1, 0, 0), new Vector3(1, 1, 0), new Vector3(0, 1, 0) },
			uv = new[] { new Vector2(0, 0), new Vector2(1, 0), new Vector2(1, 1), new Vector2(0, 1) },
			triangles = new[] { 0, 1, 2, 0, 2, 3 },
			boneWeights = Array.ConvertAll(new int[4], i => new BoneWeight { weight0 = 1 }),
		};
	}

	static Transform Shot(string name, float x, float y, float z)
	{
		Transform t = Build.Obj(name, position: new Vector3(x, y, z)).transform;
		t.LookAt(new Vector3(0, 1, 0));
		return t;
	}
}
