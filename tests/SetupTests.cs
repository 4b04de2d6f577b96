/*
 * Drives the single-player setup windows by taps and presses, checking which fighter and arena
 * cards are locked and what picks reach Viborpers once the arena loads. Every test boots to the
 * menu first. OpenSetup must run before any card is pressed. Arrow taps positions computed from
 * the current screen size. Arcade progress is set through MenuWith with player-pref keys, and
 * Setup reads the card arrays back from the live Viborpers.
 */
using UnityEngine;
using Xunit;

public class SetupTests : GameTest
{
	// Single player, then Versus CPU: the fighter window opens.
	static void OpenSetup()
	{
		Player.Press(language.singleplayer);
		Player.Wait(100);
		Player.Press(language.single);
		// Waits for the fighter title to appear, so the presses that follow find the cards.
		Assert.True(Player.WaitFor(() => Shown().Contains(language.choosefi), 2));
	}

	// The arena window's left or right arrow (blank buttons beside the cards).
	static void Arrow(bool right)
	{
		// On a 1000-pixel-wide screen the right arrow is at x = 40 + 526.3 + 50 = 616.3 and the
		// left one at 40 + 83.3 + 50 = 173.3; both share the same y.
		Player.Tap(Screen.width / 25 + (right ? Screen.width / 1.9f : Screen.width / 12) + Screen.width / 20, Screen.width / 15 + Screen.height / 9 + Screen.height / 4.4f);
	}

	[Fact]
	public void FullSetupPicksFighterOpponentArenaAndLoadsIt()
	{
		BootToMenu();
		// Registers the scene that Start loads, so the wait for level 123 can finish.
		Host.RegisterScene("123", () => Build.Obj("arena"));
		OpenSetup();
		Player.Press("[NA]");
		Assert.Contains(language.openPersArcade, Shown());
		// A locked fighter is selectable but offers no Next button.
		Assert.Null(Player.Find(language.next));
		Player.Press("[br]");
		Player.Press(language.next);
		Assert.Contains(language.chooseficpu, Shown());
		Player.Press("[salt]");
		Player.Press(language.diff);
		Player.Press(language.hard);
		Player.Press(language.next);
		Assert.Contains(language.choosemap, Shown());
		Arrow(true);
		Assert.Contains(language.openLocatArcade, Shown());
		Assert.Null(Player.Find(language.start));
		// With the first step above, eight right steps reach 8stars; the eight left steps below
		// return to ruins.
		for (int i = 1; i < 8; i++) Arrow(true);
		Assert.Contains(language.Estars, Shown());
		Assert.Contains(language.openLocat8Stars, Shown());
		for (int i = 0; i < 8; i++) Arrow(false);
		Assert.Contains(language.ruins, Shown());
		Player.Press(language.start);
		// Both fighters' PersVS objects appear while the menu level is still loaded, before the
		// arena replaces it.
		Assert.True(Player.WaitFor(() => GameObject.FindGameObjectsWithTag("PersVS").Length == 2, 3));
		Assert.Equal("Mainmenu2", Application.loadedLevelName);
		Assert.True(Player.WaitFor(() => Application.loadedLevelName == "123", 10));
		Assert.Single(GameObject.FindGameObjectsWithTag("VS"));
		// Hard is stored as Difficult 3; the later Lite test stores easy as 1.
		Assert.Equal(new object[] { "br", "salt", "odin", 3 }, new object[] { Viborpers.p1, Viborpers.p2, Viborpers.rejim, Viborpers.Difficult });
	}

	[Fact]
	public void LiteSetupKeepsItsLocksAndHandsTheFightersOn()
	{
		BootToMenu(lite: true);
		Host.RegisterScene("123_Lite", () => Build.Obj("arena"));
		OpenSetup();
		Assert.Contains("[salt]|[NA]|[NA]|[br]|[NA]|[random]|[NA]|[NA]|[NA]|[random]", Shown());
		Player.Press("[NA]");
		Assert.Contains(language.foropenFullVers, Shown());
		Assert.Null(Player.Find(language.next));
		Player.Press("[br]");
		Player.Press(language.next);
		Player.Press("[br]");
		Player.Press(language.diff);
		Player.Press(language.easy);
		Player.Press(language.next);
		Arrow(true);
		Assert.Contains(language.foropenFullVers, Shown());
		Assert.Null(Player.Find(language.start));
		Arrow(false);
		Player.Press(language.start);
		Assert.True(Player.WaitFor(() => Application.loadedLevelName == "123_Lite", 10));
		Assert.Equal(new object[] { "br", "br", "odin", 1 }, new object[] { Viborpers.p1, Viborpers.p2, Viborpers.rejim, Viborpers.Difficult });
	}

	[Fact]
	public void ArcadeProgressOpensFightersAndArenas_TheLastBySurvivalOrFights()
	{
		BootToMenu();
		OpenSetup();
		Player.Press(language.cancel);
		Assert.DoesNotContain(language.choosefi, Shown());
		MenuWith("arcado", 8);
		Assert.DoesNotContain(Setup().boyci, t => t.name == "NA");
		Assert.Equal("graves", Setup().karti[7].name);
		Assert.Equal("NA", Setup().karti[8].name);
		MenuWith("FN", 150);
		Assert.Equal("8stars", Setup().karti[8].name);
		// FN drops below 150, so the next check proves that a SurvCount of 8 alone opens 8stars,
		// while 7 does not.
		PlayerPrefs.SetInt("FN", 149);
		MenuWith("SurvCount", 8);
		Assert.Equal("8stars", Setup().karti[8].name);
		MenuWith("SurvCount", 7);
		Assert.Equal("NA", Setup().karti[8].name);
	}

	[Fact]
	public void CancelBringsBackTheMenuTheFighterWindowOpenedFrom()
	{
		foreach (bool lite in new[] { false, true })
		{
			BootToMenu(lite);
			OpenSetup();
			Player.Press(language.cancel);
			Player.Press(language.back);
			Assert.True(Player.WaitFor(() => DisplayEF.Loading, 5));
			Assert.DoesNotContain(language.authors, Shown());
			Assert.NotNull(Player.Find(language.singleplayer));
			Player.Press(language.multiplayer);
			Player.Press(language.createserv);
			Player.Press(language.cancel);
			Assert.Null(Player.Find(language.single));
			Player.Press(language.createserv);
			Assert.Contains(language.choosefi, Shown());
			Network.Disconnect();
		}
	}

	/// <summary>
	/// Returns the scene's Viborpers, whose card arrays are reread after each MenuWith.
	/// </summary>
	static Viborpers Setup() { return (Viborpers)Object.FindObjectOfType(typeof(Viborpers)); }

}
