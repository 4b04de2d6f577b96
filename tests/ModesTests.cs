// The modes: survival (J23), arcade (J24) and the tutorial (J25), each from its menu button, and
// the rules they rest on: arcade progress opens what the setup screens show.
using System;
using UnityEngine;
using Xunit;

public class ModesTests : GameTest
{
	static Animator A(int n) { return GameObject.Find("player" + n).GetComponent<Animator>(); }
	static bool Shows(string text) { return Shown().Contains(text); }

	// The menu loads again, as after a fight, with a kept value changed.
	static void MenuWith(string key, int value)
	{
		PlayerPrefs.SetInt(key, value);
		Application.LoadLevel("Mainmenu2");
		Player.Wait(2);
	}

	static void Open(string mode)
	{
		Assert.True(Player.WaitFor(() => DisplayEF.Loading, 5));
		Player.Press(language.singleplayer);
		Player.Wait(100);
		Assert.True(Player.Press(mode));
	}

	static void ToRound() { Assert.True(Player.WaitFor(() => Timer.start, 40)); }

	static void KO(int loser)
	{
		A(loser).SetFloat("hp", 0);
		Assert.True(Player.WaitFor(() => gamemanage_Lite.Lock, 1));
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
			A(1).SetInteger("hits", 3);
			Assert.True(Player.WaitFor(() => GameObject.Find("player2") != ghost, 4));
			Assert.Equal(0, A(1).GetInteger("hits"));
			Assert.True(A(1).GetComponent<auido>().enabled);
			ghost = GameObject.Find("player2");
			Assert.False(ghost.GetComponent<auido>().enabled);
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
}
