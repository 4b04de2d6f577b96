// Scenes of their own for scripts that no scene loads by name (start one with --scene NAME):
// the iTween samples, the web posters with the FPS statistics, the debug scripts and the two
// network test panels, with the objects those scripts look up and blank placeholders for art.
using System.IO;
using UnityEngine;

public static partial class Scenes
{
	static void RegisterExtra()
	{
		Host.RegisterScene("iTween samples", ITweenSamples);
		Host.RegisterScene("Web posters", WebPosters);
		Host.RegisterScene("Debug", DebugScripts);
		Host.RegisterScene("Network test", NetworkTest);
		Host.RegisterScene("RPC test", RpcTest);
	}

	/// <summary>A cube bobbing (MoveSample), a cube rocking and wandering (RotateSample), the info text.</summary>
	static void ITweenSamples()
	{
		Build.Add<MoveSample>(Textured(Build.Obj("MoveSample", position: new Vector3(-3, 0, 0))));
		Build.Add<RotateSample>(Textured(Build.Obj("RotateSample")));
		Build.Add<SampleInfo>(Build.Obj("SampleInfo"));
	}

	/// <summary>Two posters whose picture and link come from the web (the mouse over one opens the
	/// link), and the FPS counter that uploads its statistics.</summary>
	static void WebPosters()
	{
		GameObject poster1 = Textured(Build.Obj("poster1", position: new Vector3(-2, 2, 10)));
		poster1.AddComponent<BoxCollider>();
		Build.Add<sayt>(poster1);
		GameObject poster2 = Textured(Build.Obj("poster2", position: new Vector3(2, 2, 10)));
		poster2.AddComponent<BoxCollider>();
		Build.Add<sayt2>(poster2);
		GameObject fps = Build.Obj("FPS", position: new Vector3(0, 1, 0));
		Build.GuiText(fps);
		Build.Add<fpsss>(fps);
	}

	/// <summary>The debug scripts side by side: system info, keys, lightmap, a ray at "test", the
	/// character's texture drawn and saved, the texture list, the turning arrow and cube, a server
	/// hosted at start, and the animation test: player1 on the fight's keys (the states it ends printed,
	/// its health and block, U for a hit effect) with player2 copying it, and "cam 1"'s stands moved into
	/// the "cam" rig.</summary>
	static void DebugScripts()
	{
		Build.Add<systest>(Build.Obj("systest"));
		Build.Add<videocard>(Build.Obj("videocard"));
		Build.Add<KeyDetect>(Build.Obj("KeyDetect"));
		LightmapSettings.lightmaps = new[] { new LightmapData { lightmapFar = Build.Tex("LightmapFar-0"), lightmapNear = Build.Tex("LightmapNear-0") } };
		Build.Add<LightMap>(Build.Obj("LightMap"));
		Textured(Build.Obj("test", position: new Vector3(3, 1, 8)));
		Build.Add<raytest>(Build.Obj("raytest", position: new Vector3(0, 1, 0)));
		GameObject player = Build.Obj("player1");
		GameObject body = Textured(Build.Obj("salt_7", player.transform));
		Textured(Build.Obj("Obuv", player.transform));
		Build.Add<Renderr>(Build.Obj("Renderr"));
		Build.Add<TexturesCheck>(Build.Obj("TexturesCheck"));
		// The project's folder that SaveTex writes into.
		Directory.CreateDirectory(Application.dataPath + "/persiki/Meshes");
		Build.Add<SaveTex>(Build.Obj("SaveTex"), s => { s.TT = (Texture2D)body.renderer.sharedMaterial.mainTexture; s.Prefix = "debug_"; s.Name = "salt_7"; });
		Build.Add<RotateArrowScript>(Build.Obj("RotateArrow"));
		Build.Add<Rotate>(Textured(Build.Obj("Rotate", position: new Vector3(-3, 0, 5))));
		Build.Add<string_check>(Build.Obj("string_check"));
		GameObject server = Build.Obj("server");
		Build.Add<autoserver>(server);
		Build.Add<servermenu>(server);

		// player1's controller takes the fight's transitions into its states; player2's only copies
		// player1's, and REND returns what it has played.
		RuntimeAnimatorController c = new RuntimeAnimatorController { name = "debug", layerCount = 3 };
		c.Add("Base.Idle", "idle", 1, true);
		c.Add("Base.jab-left-v2", "8");
		c.Add("Base Layer.blokst", "blok", 1, true);
		RuntimeAnimatorController fight = FightScene.Controller(new[] { "idle: Base.Idle*", "8: Base.jab-left-v2", "blok: Base Layer.blokst*" });
		fight.layerCount = 3;
		player.AddComponent<Animator>().runtimeAnimatorController = fight;
		const string spine = FightScene.Spine + "/", neck = FightScene.Neck + "/Bip01 ";
		foreach (string limb in new[] { spine + "Bip01 R Thigh", spine + "Bip01 L Thigh", neck + "L Clavicle", neck + "R Clavicle", neck + "Head" })
			Build.Path(player, limb);
		Build.Add<MultiAnimInfo>(player, m => m.animInfo.Add(new AnimInfo { StateName = "jab-left-v2", StateNameHash = Animator.StringToHash("Base.jab-left-v2"), konech = "lruka", starthit = 0.3f, endhit = 0.6f }));
		// The fight's keys, through the controller script that queues its strikes on MultiAnimInfo.
		Build.Add<Collapse>(player);
		Build.Add<DetectNormilized>(player);
		Build.Add<jizni>(player);
		Build.Add<spawnudar>(player, s => s.udarpref = Host.Prefab(Build.Obj("udar")));
		GameObject copy = Build.Obj("player2", position: new Vector3(2, 0, 0));
		copy.AddComponent<Animator>().runtimeAnimatorController = c;
		Build.Add<sinhrotest>(copy);
		Build.Add<REND>(copy);
		GameObject stands = Build.Obj("camchild", Build.Obj("cam 1").transform);
		foreach (string stand in new[] { "stndpos1", "stndpos2", "stndpos3" }) Build.Obj(stand, stands.transform);
		GameObject rig = Build.Obj("cam");
		Build.Obj("camchild", rig.transform);
		Build.Add<EqualTest>(Build.Obj("EqualTest"), e => e.homa = rig);
	}

	/// <summary>The serialized counters: create a server or connect (the server's networked copy of
	/// "ins" comes to both), serialize's row and seri's counter below it, each written by the copy
	/// that owns its view (the server) and read in the other.</summary>
	static void NetworkTest()
	{
		GameObject ins = Build.Obj("ins");
		ins.AddComponent<NetworkView>();
		Host.Prefab(ins);
		GameObject panel = Build.Obj("network test");
		panel.AddComponent<Animator>();
		panel.AddComponent<NetworkView>().observed = Build.Add<serialize>(panel, s => s.ins = ins);
		GameObject health = Build.Obj("seri");
		health.AddComponent<NetworkView>().observed = Build.Add<seri>(health);
	}

	/// <summary>The RPC panel: servertest creates the server or connects (servotest's own two buttons
	/// there do nothing), servotest's buttons send RPCs that set its animator in both copies, a client
	/// answers each (stoped), and its "Ping" box shows the time until the answer.</summary>
	static void RpcTest()
	{
		GameObject panel = Build.Obj("rpc test");
		panel.AddComponent<Animator>();
		panel.AddComponent<NetworkView>();
		Build.Add<servertest>(panel);
		Build.Add<servotest>(panel);
		Build.Obj("Main Camera", tag: "MainCamera").AddComponent<Camera>();
	}

	/// <summary>A visible object: a renderer whose material has a blank texture named after it.</summary>
	static GameObject Textured(GameObject go)
	{
		go.AddComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("Diffuse")) { name = go.name, mainTexture = Build.Tex(go.name) };
		return go;
	}
}
