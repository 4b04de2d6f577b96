/*
 * Drives the main menu through the test host by booting with Start or BootToMenu, pressing
 * labelled controls or tapping computed points, and advancing frames. Each test then checks the
 * drawn GUI through Shown(), the menu state in vihod.globalgui, the camera's place and
 * PlayerPrefs, along with the quits and opened URLs the host records. Several tests boot twice to
 * prove that a setting or counter survives a restart through PlayerPrefs. Reload stands in for
 * returning from a fight without a fresh boot.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	/// <summary>
	/// Looked up anew on each read, so J11 can compare the object found before a scene load with
	/// the one found after it.
	/// </summary>
	static AudioSource Music { get { return GameObject.Find("Music").audio; } }

	// Taps the n-th control of a kind on screen, at a fraction of its width.
	static void TapNth(string kind, int n, float across = 0.5f)
	{
		// FindAll keeps drawing order, so n counts controls of this kind in the order they were
		// drawn; an n past the count throws ArgumentOutOfRangeException.
		GUI.Item it = GUI.Drawn.FindAll(i => i.Kind == kind)[n];
		// The tap lands at mid-height. For example, across 0.25 on a control at x 10 with width
		// 100 taps x 35.
		Player.Tap(it.Rect.x + it.Rect.width * across, it.Rect.y + it.Rect.height / 2);
	}

	// The menu loads again, as it does when a fight ends.
	static void Reload(string menu)
	{
		// One frame runs before the level name is checked.
		Application.LoadLevel(menu);
		Host.Frame();
		Assert.Equal(menu, Application.loadedLevelName);
		// After the wait for DisplayEF.Loading, one more frame runs so the menu has drawn before
		// callers read Shown().
		Assert.True(Player.WaitFor(() => DisplayEF.Loading, 5));
		Host.Frame();
	}

	/// <summary>
	/// Tests count a distance under 1 unit to the campos marker as the camera having arrived.
	/// </summary>
	static float Dist(int campos) { return Vector3.Distance(Camerago.trans.position, GameObject.Find("campos" + campos).transform.position); }

	[Fact]
	public void J01_BootInThePhonesLanguageShowsTheLicenceUntilKept()
	{
		Start();
		// The language is set after Start but before the first frame, so the loading text already
		// appears in Russian.
		Application.systemLanguage = SystemLanguage.Russian;
		Host.Frame();
		Assert.Contains("text     \"Загрузка...\"", Shown());
		Assert.True(Player.WaitFor(() => Player.Find("Начать") != null, 20));
		Assert.Null(Player.Find("Выйти..."));
		Assert.Equal(2, QualitySettings.GetQualityLevel());
		// Ticking the box before pressing start is what lets the second Start below go straight to
		// Mainmenu2.
		Assert.True(Player.Press(" [ ]"));
		Player.Press("Начать");
		Assert.True(Player.WaitFor(() => Application.loadedLevelName == "Mainmenu2", 5));
		Host.Frame();
		Assert.Contains("button   \"Один Игрок\"", Shown());
		Assert.Contains("button   \"Выйти\"", Shown());

		Start();
		Assert.True(Player.WaitFor(() => Application.loadedLevelName == "Mainmenu2", 20));
	}

	[Fact]
	public void LicenceShowsAgainUnlessTickedAndLiteHasNone()
	{
		// BootToMenu leaves the box unticked, so the next boot shows the licence's Start button
		// again.
		BootToMenu();
		Start();
		Assert.True(Player.WaitFor(() => Player.Find("Start") != null, 20));
		Start(lite: true);
		Assert.True(Player.WaitFor(() => Application.loadedLevelName == "Mainmenu2_Lite", 20));
	}

	[Fact]
	public void J02_MissingExpansionFileMutesAndOffersQuit()
	{
		Start(expansionFile: false);
		Player.Wait(300);
		Assert.Equal("Start", Application.loadedLevelName);
		Assert.Contains("Expansion File (.OBB) is not available", Shown());
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal("TT", GameObject.Find("OBB").guiTexture.texture.name);
		Player.Press("Quit...");
		Assert.True(Host.QuitRequested);
	}

	[Fact]
	public void J03_MenuButtonsSetTheStateAndMoveTheCamera()
	{
		BootToMenu();
		Player.Press("Single player");
		Assert.Equal(8f, vihod.globalgui);
		Player.Wait(5);
		// This press comes only five waits after Single player: the button is found, yet the state
		// stays 8 until Loading holds.
		Assert.True(Player.Press("Arcade"));
		Assert.Equal(8f, vihod.globalgui);
		Assert.True(Player.WaitFor(() => DisplayEF.Loading, 5));
		Assert.Null(Player.Find("Quit"));
		// Each step gives the button, the globalgui value it must set and the campos the camera
		// must reach. Order matters because each button must be on screen after the previous step;
		// Back, for instance, moves from 11 to 9 while the camera stays at campos 8.
		var steps = new[] { ("Arcade", 7f, 1), ("Versus CPU", 5f, 6), ("Survival", 10f, 7), ("Tutorial", 11f, 8), ("Back", 9f, 8),
			("Settings", 2f, 4), ("Credits", 3f, 3), ("Multiplayer", 4f, 2), ("Quit", 1f, 5) };
		foreach (var (button, state, campos) in steps)
		{
			Assert.True(Player.Press(button), button);
			Assert.Equal(state, vihod.globalgui);
			Assert.True(Player.WaitFor(() => Dist(campos) < 1 && DisplayEF.Loading, 10), button);
		}
		Assert.Null(Player.Find("Back"));
	}

	[Fact]
	public void J04_QuitAsksNoReturnsYesQuits()
	{
		BootToMenu();
		Player.Press("Quit");
		Assert.Contains("window   \"Do you really want to quit?\"", Shown());
		Assert.True(Player.WaitFor(() => Dist(5) < 1, 10));
		Player.Press("No");
		Assert.DoesNotContain("Do you really", Shown());
		// No returns to state 0 and sends the camera back to campos 1.
		Assert.Equal(0f, vihod.globalgui);
		Assert.True(Player.WaitFor(() => Dist(1) < 1, 10));
		Player.Press("Quit");
		Player.Press("Yes");
		Assert.True(Host.QuitRequested);
	}

	[Fact]
	public void J05_LanguageZeroShowsTheRussianTexts()
	{
		BootToMenu();
		Player.Press("Settings");
		Player.Press("Русский");
		Player.Wait(10);
		Assert.NotNull(Player.Find("Выйти"));
		BootToMenu();
		// The chosen language outlives the reboot, with 0 standing for the Russian texts.
		Assert.Equal(0, nastoykigui.langint);
		Assert.NotNull(Player.Find("Один Игрок"));
		Player.Press("Настройки");
		Player.Press("English");
		Player.Wait(10);
		Assert.NotNull(Player.Find("Single player"));
	}

	[Fact]
	public void J06_SettingsAreAppliedAndKeptOverARestart()
	{
		BootToMenu();
		Player.Press("Settings");
		// The three toggles turn off sens and vibration and turn on InterCam, as the asserts after
		// the reboot expect.
		TapNth("Toggle", 0);
		TapNth("Toggle", 1);
		TapNth("Toggle", 2);
		Player.Press("Buttons");
		Player.Press("Fantastic");
		// The first slider at half sets the music to 0.5, and the second at a quarter sets the
		// listener to 0.25, each checked to two decimals.
		TapNth("Slider", 0, 0.5f);
		TapNth("Slider", 1, 0.25f);
		Player.Wait(100);
		Assert.Equal(0.25, AudioListener.volume, 2);
		Assert.Equal(0.5, Music.volume, 2);

		BootToMenu();
		Player.Wait(100);
		Assert.False(borders_sens.sens);
		Assert.False(nastoykigui.VibroBool);
		Assert.True(nastoykigui.InterCam);
		Assert.Equal(1, nastoykigui.upravlenie);
		Assert.Equal(5, QualitySettings.GetQualityLevel());
		Assert.Equal(0.25, AudioListener.volume, 2);
		Assert.Equal(0.5, Music.volume, 2);
	}

	[Fact]
	public void J07_CreditsLogoOpensTheLink()
	{
		BootToMenu();
		Player.Press("Credits");
		Assert.Contains("window   \"Thanks to:\"", Shown());
		Assert.Contains(language.Av1, Shown());
		Rect logo = GUI.Drawn.Find(i => i.Text == "[Rep]").Rect;
		Player.Tap(logo.x + logo.width / 2, logo.y + logo.height / 8);   // its upper part: the tap is read in the window's space
		Assert.Equal(new[] { "http://vk.com/examplestudio" }, Host.OpenedUrls);
	}

	[Fact]
	public void J08_FightCountAndSurvivalBest()
	{
		BootToMenu();
		Assert.DoesNotContain("Fights:", Shown());
		// The counts are read at the next boot; with FN unset, no Fights line is drawn at all.
		PlayerPrefs.SetInt("FN", 12);
		PlayerPrefs.SetInt("SurvCount", 7);
		BootToMenu();
		Assert.Contains("text     \"Fights: 12\"", Shown());
		Assert.Contains("label    \"Survival: 7\"", Shown());
	}

	[Fact]
	public void J09_RatePromptAfterLongSessions()
	{
		BootToMenu();
		PlayerPrefs.SetInt("RateCount", 5);
		Player.Wait(15000);
		// The first reload after a long session raises RateCount from 5 to 6 without prompting;
		// the prompt appears only on the next reload, at 6.
		Reload("Mainmenu2");
		Assert.Equal(6, PlayerPrefs.GetInt("RateCount"));
		Assert.DoesNotContain("Thank you!", Shown());
		Reload("Mainmenu2");
		Assert.Equal(6, PlayerPrefs.GetInt("RateCount"));
		Assert.Contains("window   \"Thank you!\"", Shown());
		Player.Press("Rate!");
		Assert.Equal(new[] { "https://play.google.com/store/apps/details?id=YOUR_APP_ID" }, Host.OpenedUrls);
		BootToMenu();
		Assert.DoesNotContain("Thank you!", Shown());
	}

	[Fact]
	public void RatePromptComesBackAfterCancelUnlessNeverShowIsTicked()
	{
		BootToMenu();
		PlayerPrefs.SetInt("RateCount", 6);
		BootToMenu();
		Player.Press("Cancel");
		Assert.DoesNotContain("Thank you!", Shown());
		BootToMenu();
		// Only Cancel with the box ticked stops the prompt for good, after which Survival opens
		// its own window.
		Assert.True(Player.Press(" [ ]"));
		Player.Press("Cancel");
		BootToMenu();
		Assert.DoesNotContain("Thank you!", Shown());
		Player.Press("Single player");
		Assert.True(Player.WaitFor(() => DisplayEF.Loading, 5));
		Player.Press("Survival");
		Assert.Contains("window   \"Survival\"", Shown());
	}

	[Fact]
	public void J10_LiteSendsThePlayerToTheStore()
	{
		const string store = "https://play.google.com/store/apps/details?id=com.example.game";
		BootToMenu(lite: true);
		Assert.DoesNotContain("Thank you!", Shown());
		// In the lite menu, a tap at this point opens the store page.
		Player.Tap(60, 200);
		Assert.Equal(new[] { store }, Host.OpenedUrls);
		Player.Press("Single player");
		Assert.True(Player.WaitFor(() => DisplayEF.Loading, 5));
		Player.Press("Arcade");
		Player.Press("Buy!");
		Assert.Equal(new[] { store, store }, Host.OpenedUrls);
		// In the lite build, Survival shows the rate prompt in place of its window, and the prompt
		// returns on reload after Cancel.
		Player.Press("Survival");
		Assert.Contains("window   \"Thank you!\"", Shown());
		Assert.DoesNotContain("window   \"Survival\"", Shown());
		Player.Press("Cancel");
		Assert.DoesNotContain("Thank you!", Shown());
		Reload("Mainmenu2_Lite");
		Assert.Contains("window   \"Thank you!\"", Shown());
	}

	[Fact]
	public void J11_MenuThemeAtTheMusicVolumeWithFadesAcrossScenes()
	{
		Start();
		Assert.True(Player.WaitFor(() => Player.Find("Start") != null, 20));
		AudioSource music = Music;
		Player.Press("Start");
		Assert.True(Player.WaitFor(() => Application.loadedLevelName == "Mainmenu2", 5));
		Host.Frame();
		Assert.Equal("Main theme", music.clip.name);
		Assert.True(music.isPlaying && music.loop);
		// The theme starts silent and fades up to 0.35 once the menu has loaded.
		Assert.True(music.volume <= 0);
		Assert.True(Player.WaitFor(() => DisplayEF.Loading, 5));
		Player.Wait(100);
		Assert.Equal(0.35, music.volume, 2);
		Assert.True(music.time > 1);
		Reload("Mainmenu2_Lite");
		Assert.Same(music, Music);
		// The same source is kept across the scene load, but the theme restarts from near zero.
		Assert.True(music.isPlaying && music.clip.name == "Main theme" && music.time < 0.5f);
		Assert.Equal(0.35, music.volume, 2);
	}
}
