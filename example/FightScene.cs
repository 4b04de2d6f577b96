// The fight levels, one builder for every arena name the setup screens load. It holds what the
// fight scripts look up by name, path or tag: "Levelmanager" (startgame with the ten fighter
// prefabs), "magegame" (gamemanage_Lite), the spawn and intro places, "centre" and the clamps, the
// "Timer", "UIgame" with the health bars and touch pads, the banners, the in-fight menu, the camera
// rig, the blob-shadow light, and the intro fly-through with the sequencer (cutscenes).
using System;
using UnityEngine;

public static class FightScene
{
	public static readonly string[] Levels = { "123", "123_Lite", "roof", "poedaa", "most", "nature", "ring", "stal", "graves", "8stars" };

	/// <summary>A fighter prefab's make-up: startgame's key, its controller (the script that reads the
	/// player's input and tags the striking limb; udarihits only tags), its intro script, whether
	/// MultiAnimInfo carries its attacks (the controller looks it up), and blok's fighting style.</summary>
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
	/// "Layer.State" on layer 0; "*" loops, "=n" lasts n seconds, else 1). The tags are those the
	/// scripts check; 8 to 35 are the damage salterfalls reads off the striking opponent's state.
	/// The first state is where a fighter starts, and where a state that does not loop goes once it
	/// has played, unless marked "!" (it holds its end).</summary>
	public static readonly string[] StateTable =
	{
		"idle: Base.Idle*, catches.iidle",
		"idle2: Base2.Idle*",
		"low: Base.low*",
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

	/// <summary>Where the controller's "catches" transitions lead: the values the grab, intro and
	/// victory scripts set, each group to its catch-tagged state.</summary>
	public static readonly string[] CatchTable =
	{
		"2 8 14 22 32: catches.grab", "3 9 15 23 33: catches.grabbed", "49 52: catches.intro",
		"63 65: catches.win", "66 100: catches.lose", "90 91: catches.cancel",
	};

	/// <summary>The state the controller goes to for a "catches" value, or null.</summary>
	public static string CatchState(int value)
	{
		foreach (string row in CatchTable)
		{
			string[] kv = row.Split(':');
			if (Array.IndexOf(kv[0].Split(' '), value.ToString()) >= 0) return kv[1].Trim();
		}
		return null;
	}

	public static RuntimeAnimatorController Controller()
	{
		RuntimeAnimatorController c = new RuntimeAnimatorController { name = "fighter" };
		foreach (string row in StateTable)
		{
			int colon = row.IndexOf(':');
			foreach (string s in row.Substring(colon + 1).Split(new[] { ", " }, StringSplitOptions.RemoveEmptyEntries))
			{
				string name = s.Trim().TrimEnd('*', '!');
				float length = 1;
				int eq = name.IndexOf('=');
				if (eq > 0) { length = float.Parse(name.Substring(eq + 1), System.Globalization.CultureInfo.InvariantCulture); name = name.Substring(0, eq); }
				c.Add(name, row.Substring(0, colon), length, s.Trim().EndsWith("*"), s.Trim().EndsWith("!") ? null : "Base.Idle");
			}
		}
		return c;
	}

	const string Spine = "Bip01/Bip01 Pelvis/Bip01 Spine", Spine3 = Spine + "/Bip01 Spine1/Bip01 Spine2/Bip01 Spine3", Neck = Spine3 + "/Bip01 Neck";

	/// <summary>The camera anchors the intro, grab and victory scripts move to (under "Bip01/cameras";
	/// a fighter with saltercut also has them under "cameras").</summary>
	static readonly string[] Anchors = { "cam1", "cam2", "cammiddle1", "cammiddle4", "camclose1", "camclose2", "camclose6", "camtop1", "camtop2", "camtop22", "camtop23", "camtop3", "camtop4", "camtop233" };

	/// <summary>A fighter prefab: Animator, network view, body, the Bip01 bones the scripts find by path
	/// (limbs with "empty" strikers that carry a Hitter, the "nos" rigidbody, the Spine3 collider, the
	/// blood projector), the camera anchors, and its scripts. The computer opponent's script (and the test
	/// opponent's) sits on it switched off, as on the tutorial's opponent.</summary>
	public static GameObject Prefab(Fighter f, RuntimeAnimatorController controller)
	{
		GameObject go = Build.Obj(f.Key);
		go.AddComponent<Animator>().runtimeAnimatorController = controller;
		go.GetComponent<Animator>().SetFloat("hp", 100);   // the controller's default
		go.AddComponent<NetworkView>();
		go.AddComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
		go.AddComponent<CapsuleCollider>();
		GameObject body = Build.Obj("body", go.transform);
		body.AddComponent<SkinnedMeshRenderer>().sharedMaterial = new Material(Shader.Find("Diffuse")) { mainTexture = Build.Tex(f.Key) };
		Build.Add<P2skin>(body);

		Bone(go, "Bip01", 0, 1, 0); Bone(go, "Bip01/Bip01 Pelvis", 0, 0, 0); Bone(go, Spine, 0, 0.1f, 0);
		Bone(go, Spine + "/Bip01 Spine1", 0, 0.15f, 0); Bone(go, Spine + "/Bip01 Spine1/Bip01 Spine2", 0, 0.15f, 0);
		Bone(go, Spine3, 0, 0.15f, 0).AddComponent<BoxCollider>();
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
		GameObject blood = Bone(go, Spine3 + "/blood-decal", 0, 0, 0.5f);
		Material decal = new Material(Shader.Find("Projector/Blood")) { name = "blood" };
		decal.SetTexture("_Dec", Build.Tex("blood"));
		blood.AddComponent<Projector>().material = decal;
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
		if (f.Multi) Build.Add<MultiAnimInfo>(go);
		Build.Fill((Component)go.AddComponent(f.Controller));
		if (f.Intro != null) Build.Fill((Component)go.AddComponent(f.Intro));
		Build.Add<auido>(go);
		Build.Add<valter_ai_rec>(go).enabled = false;
		Build.Add<valter_rec>(go).enabled = false;
		return go;
	}

	static GameObject Bone(GameObject root, string path, float x, float y, float z)
	{
		GameObject b = Build.Path(root, path);
		b.transform.localPosition = new Vector3(x, y, z);
		return b;
	}

	// A striking zone on a limb: tagged "empty" until its attack, with a Hitter so that it keeps "hit".
	static void Striker(GameObject limb)
	{
		GameObject s = Build.Obj("striker", limb.transform, "empty", Vector3.zero);
		s.AddComponent<SphereCollider>().radius = 0.1f;
		s.AddComponent<Hitter>();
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

		GameObject centre = Build.Obj("centre");
		Build.Obj("start1", position: new Vector3(-1.5f, 0, 0));
		Build.Obj("start2", position: new Vector3(1.5f, 0, 0)).transform.rotation = Quaternion.Euler(0, 180, 0);
		Build.Obj("cut1", position: new Vector3(-1, 0, 0));
		Build.Obj("cut2", position: new Vector3(1, 0, 0));
		Build.Obj("clamp1", position: new Vector3(6, 0, 0));
		Build.Obj("clamp2", position: new Vector3(-6, 0, 0));

		// The camera rig: "cam" at the fighters' midpoint, "camchild" at the framing distance, and under
		// it the standard places, the camera's place (stnd2) and the main camera ("Camera").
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

		Build.Add<startgame>(Build.Obj("Levelmanager"), s =>
		{
			s.pers1 = pers[0]; s.pers2 = pers[1]; s.pers3 = pers[2]; s.pers4 = pers[3]; s.pers5 = pers[4];
			s.pers6 = pers[5]; s.pers7 = pers[6]; s.pers8 = pers[7]; s.pers9 = pers[8]; s.pers10 = pers[9];
			s.gameObject.AddComponent<NetworkView>();
		});
		Build.Add<gamemanage_Lite>(Build.Obj("magegame"));
		Build.Add<playersclam>(centre);
		GameObject timer = Build.Obj("Timer", position: new Vector3(0.5f, 0.5f, 0));
		Build.GuiText(timer);
		Build.Add<Timer>(timer);
		foreach (string banner in new[] { "ready", "fight", "draw", "winner", "lose" })
			Build.GuiTex(Build.Obj(banner, position: new Vector3(0.5f, 0.5f, 1)), new Rect(-64, -32, 128, 64)).enabled = false;

		// The fight's interface, shown from the first round: health bars and the touch pads.
		GameObject ui = Build.Obj("UIgame");
		Build.Add<hp1>(Build.Obj("hp1", ui.transform));
		Build.Add<hp2>(Build.Obj("hp2", ui.transform));
		foreach (string pad in new[] { "sens1", "sens11", "sens12", "sens2", "sens21", "sens22", "sens23", "sens3", "sens31", "sens32" })
			Build.GuiTex(Build.Obj(pad, ui.transform, position: new Vector3(0.5f, 0.5f, 2)), new Rect(0, 0, 0, 0));
		Build.GuiTex(Build.Obj("buttons", ui.transform, position: new Vector3(0.5f, 0.5f, 2)), new Rect(0, 0, 0, 0)).enabled = false;
		Build.Add<sensupravruki>(GameObject.Find("sens1"));
		Build.Add<sensupravnogi>(GameObject.Find("sens2"), s => s.sens23 = GameObject.Find("sens23").guiTexture);
		Build.Add<peredvijv2>(GameObject.Find("sens3"));

		GameObject menu = Build.Obj("INGAME_MENU");
		menu.AddComponent<NetworkView>();
		if (Scenes.Lite || level.EndsWith("_Lite")) Build.Add<INGAME_MENU_Lite>(menu);
		else Build.Add<INGAME_MENU>(menu);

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
	}

	static Transform Shot(string name, float x, float y, float z)
	{
		Transform t = Build.Obj(name, position: new Vector3(x, y, z)).transform;
		t.LookAt(new Vector3(0, 1, 0));
		return t;
	}
}
