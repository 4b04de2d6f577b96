// The fight: start and intro (J14), rounds (J15), the in-fight menu (J16), camera (J21) and the
// computer opponent (J22), in the arenas the example registers. The setup screens' last step is
// done as their Load does it: the picks and the mode in Viborpers, then the arena is loaded.
using UnityEngine;
using Xunit;

public class FightTests : GameTest
{
	/// <summary>
	/// GameObject.Find returns only active objects, so this throws a NullReferenceException when
	/// the named object is missing or inactive; the tests use it only on objects they expect to be
	/// present and active.
	/// </summary>
	static Transform T(string name) { return GameObject.Find(name).transform; }

	/// <summary>
	/// Each call boots to the menu again before loading the arena, so a test can run several fights
	/// in a row, as the edition loop and the arcade test do; the defaults give the arena "123" in
	/// the "odin" mode.
	/// </summary>
	void Fight(string p1, string p2, string level = "123", string rejim = "odin", bool lite = false)
	{
		BootToMenu(lite);
		Arena(p1, p2, level, rejim);
	}

	[Fact]
	public void FightStartsWithBothIntrosUpToTheClock()
	{
		Fight("secur", "teck");
		Host.Frame();
		Assert.Equal("player1", startgame.player1.name);
		Assert.NotNull(startgame.player1.GetComponent<Collapse>());
		Assert.NotNull(startgame.player2.GetComponent<LeeWay>());
		// player2 is expected at the start2 point from the first frame, to within a hundredth of a
		// unit, before any intro runs.
		Assert.True(Vector3.Distance(T("start2").position, startgame.player2.transform.position) < 0.01f);
		// player1's forward must match start1's right axis, so the fighter is turned to face along
		// that marker's x axis rather than its forward.
		Assert.True(Vector3.Distance(T("start1").right, startgame.player1.transform.forward) < 0.01f);
		Player.Wait(50);
		// During the fly-through player1 is hidden, and it reappears only once cutscenes.poryadok
		// reaches 1, as checked next.
		Assert.False(startgame.player1.activeSelf);
		Assert.True(Mathf.Abs(T("Camera").position.z - 4) < 0.1f);   // the fly-through's first shot

		Assert.True(Player.WaitFor(() => cutscenes.poryadok == 1, 12));
		Assert.True(Player.WaitFor(() => startgame.player1.activeSelf && A(1).GetCurrentAnimatorStateInfo(0).IsName("catches.intro"), 1));
		Player.Wait(2);   // a physics step (the fight's is 0.025 s)
		Assert.True(Vector3.Distance(T("cut1").position, startgame.player1.transform.position) < 0.01f);
		Assert.True(Player.WaitFor(() => cutscenes.poryadok == 2, 7));
		Host.Frame();
		// Once step 2 is reached and a frame has run, the intro component has been removed from
		// player1.
		Assert.Null(startgame.player1.GetComponent<securcatch>());
		Assert.True(Player.WaitFor(() => cutscenes.poryadok >= 4, 8));
		Host.Frame();
		Assert.NotNull(GameObject.Find("UIgame"));
		// The clock is shown in minutes and seconds: 180 seconds appear as "3:00", and later,
		// after the wait, as "2:58".
		Assert.Equal("3:00", T("Timer").guiText.text);
		Assert.True(Vector3.Distance(T("start2").position, startgame.player2.transform.position) < 0.1f);
		Assert.True(GameObject.Find("ready").guiTexture.enabled);
		ToRound();
		Assert.True(peredvijv2.sens3.color.a > 0.3f);
		Player.Wait(60);
		Assert.Equal("2:58", T("Timer").guiText.text);
	}

	[Fact]
	public void SalterIntroHoldsItsStepAndFightersWithoutOnePassTheirs()
	{
		Fight("salt", "br");
		Assert.True(Player.WaitFor(() => cutscenes.poryadok == 1, 12));
		// The salt fighter's intro sets its own animator integer and places the camera at its cam1
		// point, within 0.3 units.
		Assert.Equal(1, A(1).GetInteger("saltcut"));
		Assert.True(Vector3.Distance(T("Camera").position, T("player1/cameras/cam1").position) < 0.3f);
		Player.Wait(200);
		// After a long wait the sequence is still at step 1, because this intro holds its step;
		// the next wait of at most one second then sees it move on, and the br opponent, which has
		// no such intro, lets it pass straight to 4 or beyond.
		Assert.Equal(1, cutscenes.poryadok);
		Assert.True(Player.WaitFor(() => cutscenes.poryadok >= 2, 1));
		Player.Wait(3);
		Assert.True(cutscenes.poryadok >= 4);
		Assert.True(startgame.player2.activeSelf);
	}

	[Fact]
	public void RoundsScoreKnockoutsAndTwoWinsEndTheMatch()
	{
		Fight("br", "sold");
		// FN is set to 4 so that the match's end can be seen by its rise to 5 at the close of this
		// test.
		PlayerPrefs.SetInt("FN", 4);
		Assert.True(Player.WaitFor(() => GameObject.Find("fight").guiTexture.enabled));
		ToRound();
		A(2).SetFloat("hp", 40);
		Player.Wait(100);
		// With hp at 40, player2's bar width is minus 0.4 of a third of the screen, so on a
		// 900-pixel-wide screen it is −120, while player1's bar stays at +300; a precision of 0
		// compares the values rounded to whole pixels.
		Assert.Equal(-Screen.width / 3f * 0.4f, hp2.hprect.width, 0);
		Assert.Equal(Screen.width / 3f, hp1.hprect.width, 0);

		KO(2);
		// A knockout stops the clock and records win 1, player1's round; the next round then
		// begins with hp back at 100 and the clock back at 180.
		Assert.False(Timer.start);
		Assert.Equal(1, gamemanage_Lite.win);
		Assert.True(Player.WaitFor(() => A(2).GetFloat("hp") == 100, 4));
		Assert.True(GameObject.Find("ready").guiTexture.enabled);
		Assert.Equal(180, Timer.time);
		ToRound();

		KO(2);
		// A second knockout by the same fighter ends the match: the winner banner, then step 10000
		// with the in-fight menu open.
		Assert.True(Player.WaitFor(() => GameObject.Find("winner").guiTexture.enabled, 1));
		Assert.True(Player.WaitFor(() => cutscenes.poryadok == 10000, 4));
		Assert.True(INGAME_MENU.menu_active);
		Assert.Equal(5, PlayerPrefs.GetInt("FN"));
	}

	[Fact]
	public void TimeOutGivesTheRoundToMoreHealthAndADrawReplaysIt()
	{
		Fight("br", "sold");
		ToRound();
		Assert.Equal(6, cutscenes.poryadok);   // where Again and startup once called each other for ever
		// 0.3 seconds left lets the clock run out within the one-second wait; equal health gives
		// win 3, the draw, and the round is replayed from a full clock.
		Timer.time = 0.3f;
		Assert.True(Player.WaitFor(() => GameObject.Find("draw").guiTexture.enabled, 1));
		Assert.Equal(3, gamemanage_Lite.win);
		Assert.True(Player.WaitFor(() => Timer.time == 180 && GameObject.Find("ready").guiTexture.enabled, 3));

		ToRound();
		// In the second time-out player1 has less health (60 against 100), so player2 takes the
		// round (win 2) and player1's hp is set to 0.
		A(1).SetFloat("hp", 60);
		Timer.time = 0.3f;
		Assert.True(Player.WaitFor(() => gamemanage_Lite.Lock, 1));
		Assert.Equal(2, gamemanage_Lite.win);
		Assert.Equal(0, A(1).GetFloat("hp"));
		Assert.True(cutscenes.poryadok >= 30);
	}

	// The pause button: a blank square at the top centre.

	[Fact]
	public void InFightMenuPausesResumesAndQuitsToTheMenuOfItsEdition()
	{
		// Both editions are run in turn, the full one in the "roof" arena and the lite one in
		// "123_Lite", and each must bring up its own menu component and return to its own main
		// menu.
		foreach (bool lite in new[] { false, true })
		{
			Fight("br", "sold", lite ? "123_Lite" : "roof", lite: lite);
			Assert.Equal(lite, GameObject.Find("INGAME_MENU").GetComponent<INGAME_MENU_Lite>() != null);
			// The debug key during the intro, while player2 is hidden, leaves the fight to go on.
			Assert.True(Player.WaitFor(() => GameObject.Find("player2") == null, 1));
			Player.Key(KeyCode.F4);
			ToRound();
			TapPause();
			// Pausing sets the time scale to 0.001 rather than 0; Resume sets it back to 1 and
			// removes its button.
			Assert.Equal(0.001f, Time.timeScale);
			Assert.True(Player.Press("Resume"));
			Assert.Equal(1, Time.timeScale);
			Assert.Null(Player.Find("Resume"));
			TapPause();
			Assert.True(Player.Press("Quit"));
			Assert.True(Player.WaitFor(() => Application.loadedLevelName == (lite ? "Mainmenu2_Lite" : "Mainmenu2"), 5));
			// Quitting from the pause menu must also restore the time scale to 1, so the main menu
			// does not run slowed.
			Assert.Equal(1, Time.timeScale);
		}
	}

	[Fact]
	public void MatchEndMenuGoesToTheNextArcadeStageOrRematches()
	{
		Fight("br", "sold", "ring", "arcad");
		ToRound(); KO(2); ToRound(); KO(2);
		// In arcade mode the end-of-match menu offers the language.next button, which moves
		// ArcadeManager to stage 1 and resets the cutscene step to 0.
		Assert.True(Player.WaitFor(() => Player.Find(language.next) != null, 5));
		Player.Press(language.next);
		Assert.Equal(1, ArcadeManager.poryadok);
		Assert.True(ArcadeManager.GooFromMenu);
		Assert.Equal(0, cutscenes.poryadok);

		Fight("br", "sold", "123_Lite", lite: true);
		// In the second match player1 is knocked out twice, so the lose banner appears and the
		// menu offers a rematch, which reloads "123_Lite" without the fight UI of the match
		// before.
		ToRound(); KO(1); ToRound(); KO(1);
		Assert.True(Player.WaitFor(() => GameObject.Find("lose").guiTexture.enabled, 1));
		Assert.True(Player.WaitFor(() => Player.Find(language.rematch) != null, 5));
		Player.Press(language.rematch);
		Assert.Equal(0, cutscenes.poryadok);
		Assert.Equal("123_Lite", Application.loadedLevelName);
		Host.Frame();
		Assert.Null(GameObject.Find("UIgame"));
		ToRound();
	}

	[Fact]
	public void CameraFramesBothFightersShakesAndResets()
	{
		Fight("br", "sold");
		ToRound();
		Transform camchild = T("camchild"), camera = T("Camera");
		Player.Wait(50);
		float near = camchild.localPosition.z;
		startgame.player2.transform.localPosition = new Vector3(2.5f, 0, 0);
		Player.Wait(20);
		// Moving player2 out to x = 2.5 must push the camera's child back by more than one unit,
		// and the cam point must sit at the fighters' mean x, to one decimal place.
		Assert.True(camchild.localPosition.z > near + 1);
		Assert.Equal((startgame.player1.transform.position.x + startgame.player2.transform.position.x) / 2, T("cam").position.x, 1);

		// A message with 0.3 starts the camera's repeated shake invoke, which must have stopped by
		// the end of the later wait.
		camera.SendMessage("message", 0.3f);
		Host.Frame();
		Assert.True(camera.GetComponent<CCamera>().IsInvoking("shake"));
		Player.Wait(30);
		Assert.False(camera.GetComponent<CCamera>().IsInvoking("shake"));

		// Moving stnd2 off by (2, 1, 0) and setting Reset must bring it back to within 0.05 of
		// stnd before Reset clears.
		CCamera.stnd2.localPosition += new Vector3(2, 1, 0);
		CCamera.Reset = true;
		Assert.True(Player.WaitFor(() => !CCamera.Reset, 30));
		Assert.True(Vector3.Distance(CCamera.stnd2.localPosition, CCamera.stnd.localPosition) <= 0.05f);
		// Another place picked: the reset ends halfway between it and the standard one.
		CCamera.ChangeState();
		CCamera.Reset = true;
		Assert.True(Player.WaitFor(() => !CCamera.Reset, 30));
		Assert.True(Vector3.Distance(CCamera.stnd2.localPosition, CCamera.stnd.localPosition) > 0.5f);
	}

	[Fact]
	public void FightersKeptOnOneLineApartWithBlobShadowsAtTheirHips()
	{
		Fight("br", "sold");
		ToRound();
		Transform p1 = startgame.player1.transform, p2 = startgame.player2.transform;
		// player2 is put at player1's x and one unit off the line in z; two waits later it must be
		// back at z 0 and at least 0.7 to the right of player1.
		p2.localPosition = new Vector3(p1.localPosition.x, 0, 1);
		Player.Wait(2);
		Assert.Equal(0, p2.localPosition.z, 3);
		Assert.True(p2.localPosition.x - p1.localPosition.x >= 0.7f - 1e-4f);
		Transform hips = A(2).GetBoneTransform(HumanBodyBones.Hips);
		// The blob shadow is found among active projectors by its clone name and by an x within
		// 1e-3 of player2's hips, and its z must match the hips to three decimals.
		Projector shadow = System.Array.Find(Object.FindObjectsOfType<Projector>(), s => s.name == "shadow(Clone)" && Mathf.Abs(s.transform.position.x - hips.position.x) < 1e-3f);
		Assert.NotNull(shadow);
		Assert.True(shadow.enabled);
		Assert.Equal(hips.position.z, shadow.transform.position.z, 3);
		Assert.False(GameObject.Find("Directional light").light.enabled);
	}

	[Fact]
	public void ComputerOpponentChasesHitsAndStopsOnLock()
	{
		Fight("br", "sold");
		ToRound();
		// In a fight against it, the computer opponent comes on whenever the round's clock runs.
		valter_ai_rec ai = startgame.player2.GetComponent<valter_ai_rec>();
		Assert.True(ai.enabled);
		// The opponent must first walk forward (vperedfl above 0.65) while its hits count is still
		// 0, then strike once within 1.5 units, and player1's hp must drop below 100.
		Assert.True(Player.WaitFor(() => A(2).GetFloat("vperedfl") > 0.65f, 5));
		Assert.Equal(0, A(2).GetInteger("hits"));
		// It walks in and strikes.
		Assert.True(Player.WaitFor(() => A(2).GetInteger("hits") > 0, 5));
		Assert.True(Vector3.Distance(startgame.player1.transform.position, startgame.player2.transform.position) <= 1.5f);
		Assert.True(Player.WaitFor(() => A(1).GetFloat("hp") < 100, 3));
		// Setting Lock disables the computer opponent within two waits and clears its hits count.
		gamemanage_Lite.Lock = true;
		Player.Wait(2);
		Assert.False(ai.enabled);
		Assert.Equal(0, A(2).GetInteger("hits"));

		// The test opponent, pointed at player1 as a scene would, hits up close; Lock clears its hits.
		valter_rec rec = startgame.player2.GetComponent<valter_rec>();
		// valter_rec is given player1 as its target by hand before it is enabled, with Lock
		// cleared so that it can hit.
		rec.target = startgame.player1.transform;
		gamemanage_Lite.Lock = false;
		rec.enabled = true;
		Assert.True(Player.WaitFor(() => A(2).GetInteger("hits") > 0, 1));
		gamemanage_Lite.Lock = true;
		Player.Wait(2);
		Assert.Equal(0, A(2).GetInteger("hits"));
	}
}
