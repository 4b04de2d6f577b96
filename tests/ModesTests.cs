// The modes: survival (J23), arcade (J24) and the tutorial (J25), each from its menu button, and
// the rules they rest on: arcade progress opens what the setup screens show.
using System;
using UnityEngine;
using Xunit;

public class ModesTests : GameTest
{
	static bool Shows(string text) { return Shown().Contains(text); }

	static void Open(string mode)
	{
		Assert.True(Player.WaitFor(() => DisplayEF.Loading, 5));
		Player.Press(language.singleplayer);
		Player.Wait(100);
		Assert.True(Player.Press(mode));
	}


	[Fact]
	public void J23_SurvivalRaisesOpponentsFromGravesUntilThePlayerDies()
	{
		BootToMenu();
		Open(language.survival);
		Assert.True(Shows(language.CantLoadSurv));
		Assert.Null(Player.Find(language.next));
		Player.Press(language.cancel);
		PlayerPrefs.SetInt("FN", 16);   // the arcade's fights
		MenuWith("arcado", 10);
		Assert.DoesNotContain(Host.Log, l => l.Contains("Survive"));
		Open(language.survival);
		Assert.True(Shows(language.LoadSurv));
		Player.Press(language.next);
		Player.Press("[br]");
		Player.Press(language.start);
		Assert.True(Player.WaitFor(() => Array.IndexOf(FightScene.Levels, Application.loadedLevelName) >= 0, 10));
		Assert.Equal("br", Viborpers.p1);
		Host.Frame();

		// The opponent is a ghost out of its grave, the player's control is off it.
		GameObject ghost = GameObject.Find("player2");
		Assert.Equal("SurviveGrooper", ghost.GetComponentInChildren<SkinnedMeshRenderer>().material.name);
		Assert.False(ghost.GetComponent<auido>().enabled);
		Assert.Null(GameObject.Find("player2/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Spine2/Bip01 Spine3/blood-decal"));
		ToRound();
		Assert.True(ghost.GetComponent<valter_ai_rec>().enabled);

		// Each opponent beaten: a grave, a heal, a point, and the next one rises while the player's
		// hold is let go and given back; no round is counted, so no match ends.
		foreach (float heal in new[] { 24, 14.4f })
		{
			float hp = A(1).GetFloat("hp");
			KO(2);
			Assert.True(Player.WaitFor(() => Shows("HP +" + (int)heal), 3));
			Assert.Equal(hp + heal, A(1).GetFloat("hp"), 1);
			Assert.True(Shows(language.score + (heal > 20 ? 1 : 2)));
			Assert.True(Player.WaitFor(() => GameObject.Find("player2") != ghost, 4));
			Assert.True(A(1).GetComponent<auido>().enabled);
			ghost = GameObject.Find("player2");
			Assert.False(ghost.GetComponent<auido>().enabled);
			Assert.Equal(0.5f, A(2).GetFloat("vperedfl"));   // let go: at rest until the computer takes it
			ToRound();
			Assert.True(ghost.GetComponent<valter_ai_rec>().enabled);
			Assert.False(GameObject.Find("winner").guiTexture.enabled);
		}

		// The player's death ends the run: the in-fight menu with the score; the best is kept.
		KO(1);
		Assert.True(Player.WaitFor(() => Shows("window   \"" + language.score + "2\""), 3));
		Assert.Equal(2, PlayerPrefs.GetInt("SurvCount"));
		Player.Press(language.quit);
		Assert.True(Player.WaitFor(() => Application.loadedLevelName == "Mainmenu2", 5));
		Assert.True(Player.WaitFor(() => Shows(language.survival + ": 2"), 5));
	}

	[Fact]
	public void J24_ArcadeTakesStageAfterStageAndSavesTheProgress()
	{
		BootToMenu();
		Open(language.arcade);
		Player.Press("[br]");
		Player.Press(language.start);
		Assert.True(Player.WaitFor(() => Application.loadedLevelName == "123", 10));
		Assert.Equal(new[] { "br", "salt" }, new[] { Viborpers.p1, Viborpers.p2 });
		ToRound(); KO(2); ToRound();
		// The computer fights each round, not only the first.
		Assert.True(startgame.player2.GetComponent<valter_ai_rec>().enabled);
		KO(2);
		Assert.True(Player.WaitFor(() => Player.Press(language.next), 5));
		Assert.True(Player.WaitFor(() => Application.loadedLevelName == "roof", 10));
		Assert.Equal("secur", Viborpers.p2);
		Assert.Equal(new[] { 1, 1 }, new[] { PlayerPrefs.GetInt("arcad"), PlayerPrefs.GetInt("arcado") });
	}

	[Fact]
	public void J24_TheLastStageEndsInWinSceneAndOpensSurvival()
	{
		BootToMenu();
		MenuWith("arcad", 7);
		Open(language.arcade);
		Player.Press("[br]");
		Assert.True(Player.Press(language.resume));
		Assert.True(Player.WaitFor(() => Application.loadedLevelName == "graves", 10));
		Assert.Equal("capo", Viborpers.p2);
		ToRound(); KO(2); ToRound(); KO(2);
		Assert.True(Player.WaitFor(() => Application.loadedLevelName == "WinScene", 10));
		Assert.True(Player.WaitFor(() => Shows(language.Win), 2));
		Assert.True(Shows("window   \"" + language.congratulations + "\""));
		Assert.Equal(new[] { 10, 0 }, new[] { PlayerPrefs.GetInt("arcado"), PlayerPrefs.GetInt("arcad") });
		Player.Press(language.mainmenu);
		Assert.True(Player.WaitFor(() => Application.loadedLevelName == "Mainmenu2", 5));
		Open(language.survival);
		Assert.True(Shows(language.LoadSurv));
	}

	[Fact]
	public void AFighterCanBePickedOnceTheArcadeShowsItsPortrait()
	{
		BootToMenu();
		MenuWith("arcado", 6);   // six stages passed: the seventh's opponent (ment) is not beaten yet
		Open(language.single);
		Assert.True(Shows("[salt]|[NA]|[secur]|[br]|[NA]|[random]|[muay]|[sold]|[teck]|[random]"));
		Player.Press("[random]");
		for (int i = 0; i < 50; i++)
		{
			Host.Frame();
			Assert.DoesNotContain(Viborpers.p1, new[] { "ment", "capo" });
		}
	}

	static bool Hint(string texture) { return GUI.Drawn.Exists(i => i.Kind == "Texture" && i.Text == "[" + texture + "]"); }

	[Fact]
	public void J25_TutorialTeachesStepByStepThenAPracticeFightBackToTheMenu()
	{
		BootToMenu();
		Open(language.tutorial);
		Player.Press(language.start);
		Assert.True(Player.WaitFor(() => Application.loadedLevelName == "Tutorial" && Shows(language.tut01), 5));
		Assert.True(Player.WaitFor(() => DisplayEF.Zatemnenie() == 0, 5));   // the scene's fade-in over
		Player.Press(language.start);
		Assert.True(Player.WaitFor(() => TutorialManager.poryadok == 1, 5));

		// Walking forward for a second, with the shadow doing the same.
		Assert.True(Player.WaitFor(() => Shows(language.tut08) && Hint("hand"), 3));
		Input.KeyDown(KeyCode.D);
		Assert.True(Player.WaitFor(() => A(2).GetFloat("vperedfl") > 0.6f, 1));
		Assert.True(Player.WaitFor(() => TutorialManager.poryadok == 2, 3));
		Input.KeyUp(KeyCode.D);
		Assert.True(Shows(language.tut09));
		Input.KeyDown(KeyCode.Q);
		Assert.True(Player.WaitFor(() => A(1).GetFloat("vniz") < -0.3f && A(1).GetFloat("vperedfl") < 0.5f, 1));
		Assert.True(Player.WaitFor(() => TutorialManager.poryadok == 3, 1));   // the controller's backflip
		Input.KeyUp(KeyCode.Q);
		Assert.True(Shows(language.tut10));
		Player.Press(language.next);
		Assert.False(A(2).GetComponent<TutorShadow>().enabled);

		// The hits; one not asked for is taken back, and the controller takes the asked one into its state.
		var hits = new[] { (language.tut11, new KeyCode[0], KeyCode.J, "hits2", 4), (language.tut12, new KeyCode[0], KeyCode.Y, "hits", 1),
			(language.tut13, new[] { KeyCode.D }, KeyCode.J, "hits2", 8), (language.tut14, new[] { KeyCode.A }, KeyCode.H, "hits2", 5) };
		foreach (var (text, held, key, param, value) in hits)
		{
			int step = TutorialManager.poryadok;
			Assert.True(Shows(text));
			Assert.True(Player.WaitFor(() => A(1).GetCurrentAnimatorStateInfo(0).IsTag("idle"), 2));
			if (param == "hits")
			{
				Player.Key(KeyCode.J);
				Assert.Equal(0, A(1).GetInteger("hits2"));
				Assert.True(Player.WaitFor(() => A(1).GetCurrentAnimatorStateInfo(0).IsName("Base.Idle") && !A(1).IsInTransition(0), 2));
			}
			foreach (KeyCode k in held) Input.KeyDown(k);
			Player.Key(key);
			foreach (KeyCode k in held) Input.KeyUp(k);
			Assert.Equal(value, A(1).GetInteger(param));
			Assert.True(Player.WaitFor(() => TutorialManager.poryadok == step + 1, 3));
		}
		// The combo, in slow motion: the advancing kick, then back and a kick twice as the hints show; then the block.
		Assert.True(Shows(language.tut15));
		Assert.True(Player.WaitFor(() => A(1).GetCurrentAnimatorStateInfo(0).IsName("Base.Idle") && !A(1).IsInTransition(0), 2));
		foreach (KeyCode[] keys in new[] { new[] { KeyCode.D, KeyCode.J }, new[] { KeyCode.A, KeyCode.H }, new[] { KeyCode.A, KeyCode.J } })
		{
			int step = TutorialManager.poryadok;
			Player.Hold(keys, 2);
			Assert.True(Player.WaitFor(() => TutorialManager.poryadok == step + 1 && !A(1).IsInTransition(0), 5));
		}
		Assert.Equal(11, TutorialManager.poryadok);
		Assert.True(Shows(language.tut16));
		Input.KeyDown(KeyCode.B);
		Assert.True(Player.WaitFor(() => Shows(language.tut17), 3));
		Input.KeyUp(KeyCode.B);

		// The practice fight: the computer takes the shadow; the player cannot fall, the shadow can.
		Player.Press(language.start);
		Assert.True(GameObject.Find("UIgame").activeSelf);
		Assert.True(Player.WaitFor(() => A(2).GetComponent<valter_ai_rec>().enabled, 1));
		A(1).SetFloat("hp", 0);
		Host.Frame();
		Assert.Equal(16, A(1).GetFloat("hp"));
		A(2).SetFloat("hp", 0);
		Assert.True(Player.WaitFor(() => Application.loadedLevelName == "Mainmenu2", 10));
	}
}
