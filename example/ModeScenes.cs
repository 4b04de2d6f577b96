// The modes: survival's and arcade's managers in the full menu (kept into the fights they start),
// the tutorial, and the arcade's end (WinScene, where ArcadeManager, which brought the player
// there, shows the congratulations).
using System;
using UnityEngine;

public static partial class Scenes
{
	static void RegisterModes()
	{
		Host.RegisterScene("Tutorial", Tutorial);
		Host.RegisterScene("WinScene", () => { });
		// The ghost's look, which Survive loads from the project's resources.
		Resources.Add("SurviveGrooper", new Material(Shader.Find("Transparent/Diffuse")));
	}

	/// <summary>Survive (the fighters that rise from the graves, in the grid's order; the grave) and
	/// ArcadeManager, with the setup screens' VS prefabs. The Lite menu sells both modes instead.</summary>
	static void Modes()
	{
		Viborpers v = GameObject.Find("Viborpers").GetComponent<Viborpers>();
		RuntimeAnimatorController controller = FightScene.Controller();
		GameObject[] boyci = Array.ConvertAll(Fighters, key =>
		{
			FightScene.Fighter f = Array.Find(FightScene.Fighters, x => x.Key == key);
			return f == null ? null : Host.Prefab(FightScene.Prefab(f, controller));
		});
		GameObject grave = Build.Obj("grave");
		grave.AddComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("Diffuse")) { name = "grave", mainTexture = Build.Tex("grave") };
		Host.Prefab(grave);
		Build.Add<Survive>(Build.Obj("Survive"), s => { s.vs_boyci = v.vs_boyci; s.VSs = v.vs_boyci[10]; s.VSClick = v.VSClick; s.Boyci = boyci; s.grave = grave; });
		Build.Add<ArcadeManager>(Build.Obj("ArcadeManager"), a => { a.vs_boyci = v.vs_boyci; a.VSClick = v.VSClick; });
	}

	/// <summary>The tutorial: the player's Martin and his shadow (TutorShadow; the computer takes it for
	/// the practice fight), frozen until the lessons start; the teacher (TutorialManager) with its
	/// intro camera, drawn over the fight's camera (which runs from the start: salterfalls needs the
	/// "hit" its CCamera gives the stand) until the lessons start; the clamps that keep the fighters apart;
	/// the pads (outside the round's interface, which shows
	/// only for the practice fight) and the fixed buttons' picture; the round's interface, clock and
	/// banners; the in-level menu; and Martin training at the bag in the background.</summary>
	static void Tutorial()
	{
		RuntimeAnimatorController controller = FightScene.Controller();
		Animator anim = TutorialFighter("player1", controller, -1), animop = TutorialFighter("player2", controller, 1);
		Build.Add<TutorShadow>(animop.gameObject);

		GameObject cam1 = Build.Obj("cam1", tag: "MainCamera", position: new Vector3(0, 1.5f, 5));
		cam1.AddComponent<Camera>().depth = 1;
		cam1.transform.LookAt(new Vector3(0, 1, 0));
		// The practice fight's fighters kept on one line and apart, as in a fight.
		FightScene.Clamps();
		GameObject cam2 = FightScene.CameraRig();
		FightScene.Pads(null);
		GameObject ui = FightScene.Round(Lite);
		FightScene.Effects();
		// gamemanage_Lite's next round sends startup here; the tutorial has no spawner to answer it.
		Build.Obj("Levelmanager");

		GameObject bag = Build.Obj("grusha", position: new Vector3(4, 1, -4));
		GameObject martin = Build.Obj("MartinBackGround", position: new Vector3(3, 0, -4));
		martin.AddComponent<Animator>();
		Build.Add<MartinBackGroundControl>(martin, m => m.grusha = bag.transform);

		GameObject teacher = Build.Obj("TutorialManager");
		teacher.AddComponent<AudioSource>();
		Build.Add<TutorialManager>(teacher, t =>
		{
			t.anim = anim; t.animop = animop; t.MartinBackGround = martin; t.cam1 = cam1; t.cam2 = cam2; t.UI = ui;
			t.buttons = GameObject.Find("buttons"); t.GameManager = GameObject.Find("magegame");
			// The fixed buttons: right and left hand, right and left leg.
			t.pruka = GameObject.Find("sens11").guiTexture; t.lruka = GameObject.Find("sens12").guiTexture;
			t.pnoga = GameObject.Find("sens21").guiTexture; t.lnoga = GameObject.Find("sens22").guiTexture;
		});
	}

	static Animator TutorialFighter(string name, RuntimeAnimatorController controller, float x)
	{
		// salt, without the fight's intro, on salterupr: the lessons' block (step 11) is its B, or the stick's
		// and a pad's centre that TutorialManager points at; Martin's script has no block.
		FightScene.Fighter martin = FightScene.Fighters[0];
		GameObject go = FightScene.Prefab(new FightScene.Fighter { Key = martin.Key, Controller = typeof(salterupr), Style = martin.Style }, controller);
		go.name = name;
		go.transform.position = new Vector3(x, 0, 0);
		go.transform.forward = new Vector3(-x, 0, 0);
		Animator a = go.GetComponent<Animator>();
		a.enabled = false;
		return a;
	}
}
