// The fight's mechanics: control (J17), attacks and blocks (J18), taking hits (J19), grabs (J20),
// in the arenas the example registers. The animation controller is the host's part: the keys and pads
// lead through it into the states the game waits for, its walk carries a fighter and its clips carry a
// striking limb to the opponent; the test plays only states that no input leads to. Touches are in
// screen pixels, y from the bottom.
using System;
using UnityEngine;
using Xunit;

public class FightingTests : GameTest
{
	static Transform Bone(int n, HumanBodyBones b) { return A(n).GetBoneTransform(b); }
	static string Tag(int n, HumanBodyBones b) { return Bone(n, b).Find("striker").tag; }
	static readonly HumanBodyBones[] Limbs = { HumanBodyBones.Head, HumanBodyBones.LeftHand, HumanBodyBones.RightHand, HumanBodyBones.LeftFoot, HumanBodyBones.RightFoot };

	/// <summary>The tags of a fighter's strikers, head, left and right hand, left and right foot.</summary>
	static string Tags(int n) { return string.Join(" ", Array.ConvertAll(Limbs, b => Tag(n, b))); }

	/// <summary>The side flags the fighter's animator was given, "left right down top front".</summary>
	static string Sides(int n)
	{
		return string.Join(" ", Array.ConvertAll(new[] { "left", "right", "down", "top", "front" }, s => A(n).GetBool(s) ? s : "-"));
	}

	// Up to the first round's clock.
	void Fight(string p1, string p2, string rejim = "odin")
	{
		BootToMenu();
		Arena(p1, p2, "123", rejim);
		ToRound();
	}

	/// <summary>A finger on the screen for one frame.</summary>
	static void Finger(float x, float y, TouchPhase phase, int id = 0)
	{
		Input.AddTouch(id, new Vector2(x, y), phase);
		Host.Frame();
	}

	[Fact]
	public void StickPadsAndKeysDriveTheFighterThisSideControlsUnlessLocked()
	{
		Fight("br", "sold");
		Animator a = A(1);
		// The stick: a finger down on the left half, sliding right.
		Finger(200, 200, TouchPhase.Began);
		for (int i = 1; i <= 10; i++) Finger(200 + i * 10, 200, TouchPhase.Moved);
		Assert.True(peredvijv2.osx > 0.51f && peredvijv2.usl);
		Assert.True(a.GetFloat("vperedfl") > 0.6f);
		Finger(300, 200, TouchPhase.Ended);
		Assert.Equal(0.5f, peredvijv2.osx);

		// Floating pads: down on the punch pad, a swipe left is the left punch, with one short buzz.
		Finger(900, 500, TouchPhase.Began);
		Assert.True(sensupravruki.centre);
		Finger(800, 500, TouchPhase.Moved);
		Assert.Equal(2, a.GetInteger("hits"));
		Assert.Equal(new long[] { 0, 10, 0 }, Assert.Single(Handheld.Vibrations));
		Finger(800, 500, TouchPhase.Moved);
		Assert.Single(Handheld.Vibrations);
		Finger(800, 500, TouchPhase.Ended);

		// Fixed pads: the kick pad's right button, on the button panel, kicks with the stick at rest.
		nastoykigui.upravlenie = 1;
		Player.Tap(1172, Screen.height - 218);
		Assert.True(GameObject.Find("buttons").guiTexture.enabled);
		Assert.Equal(3, a.GetInteger("hits2"));
		Assert.Equal(2, Handheld.Vibrations.Count);

		// The settings' border drawings and vibration off: the zones are clear but work, nothing buzzes.
		Assert.Equal(0.35f, GameObject.Find("sens11").guiTexture.color.a);
		borders_sens.sens = false;
		nastoykigui.VibroBool = false;
		Player.Tap(1093, Screen.height - 296);
		Assert.Equal(0, GameObject.Find("sens11").guiTexture.color.a);
		Assert.Equal(1, a.GetInteger("hits"));
		Assert.Equal(2, Handheld.Vibrations.Count);

		// Keys.
		Player.Key(KeyCode.U);
		Assert.Equal(2, a.GetInteger("hits"));

		// Locked: no strike is read, the stick no longer pushes, what was set eases back.
		gamemanage_Lite.Lock = true;
		Player.Key(KeyCode.Y);
		Assert.Equal(0, a.GetInteger("hits"));
		float v = a.GetFloat("vperedfl");
		Finger(200, 200, TouchPhase.Began);
		for (int i = 1; i <= 10; i++) Finger(200 + i * 10, 200, TouchPhase.Moved);
		Assert.True(a.GetFloat("vperedfl") < v);
	}

	[Fact]
	public void CollapseQueuesItsStrikesOnMultiAnimInfoOneEachNewState()
	{
		Fight("secur", "sold");
		Animator a = A(1);
		MultiAnimInfo queue = startgame.player1.GetComponent<MultiAnimInfo>();
		Player.Key(KeyCode.Y);
		Host.Frame();
		Assert.Equal(1, a.GetInteger("hits"));
		Assert.Empty(queue.cmb);
		Player.Key(KeyCode.U);
		Assert.Single(queue.cmb);
		// The controller takes hits 1 into the left jab, a state that leads on by hits: the next step goes.
		Assert.True(Player.WaitFor(() => queue.cmb.Count == 0, 1));
		Assert.True(a.GetCurrentAnimatorStateInfo(0).IsName("Base.jab-left-v2"));
		Assert.Equal(2, a.GetInteger("hits"));
	}

	[Fact]
	public void AttackStatesTagTheStrikingLimbsAndTellTheOpponentTheSide()
	{
		Fight("br", "sold");
		Assert.DoesNotContain(Host.Log, l => l.Contains("Exception"));   // the first physics step found a striker
		Player.Key(KeyCode.U);   // hits 2, the right jab
		Assert.True(Player.WaitFor(() => A(1).GetCurrentAnimatorStateInfo(0).IsName("Base.jab-right-v2"), 1));
		Host.Frame();
		Assert.Equal("empty empty hit empty empty", Tags(1));
		Assert.Equal("- - - - front", Sides(2));
		A(1).Play("Base.flare");   // one of Jeff's own, which no input leads to
		Host.Frame();
		Assert.Equal("empty empty empty hit hit", Tags(1));
		Assert.Equal("- right - - -", Sides(2));
		Assert.True(Player.WaitFor(() => A(1).GetCurrentAnimatorStateInfo(0).IsName("Base.Idle"), 2));
		Host.Frame();
		Assert.Equal("empty empty empty empty empty", Tags(1));

		// salterupr's backstab is the left hand from the left; player1's limbs stay as they are.
		A(2).Play("Base.backstab");
		Host.Frame();
		Assert.Equal("empty hit empty empty empty", Tags(2));
		Assert.Equal("left - - - -", Sides(1));
		Assert.Equal("empty empty empty empty empty", Tags(1));

		// Martin's kork (the tutorial's combo ends in it) against the computer's left jab.
		Fight("salt", "under");
		Assert.True(Player.WaitFor(() => A(2).GetCurrentAnimatorStateInfo(0).IsName("Base.jab-left-v2"), 20));
		A(1).Play("Base.kork");
		Host.Frame();
		Assert.Equal("empty empty empty hit hit", Tags(1));
		Assert.Equal("- right - - -", Sides(2));
		Assert.Equal("empty hit empty empty empty", Tags(2));
		Assert.Equal("- right - - -", Sides(1));
	}

	[Fact]
	public void MultiAnimInfoStrikesInsideItsWindowAndBlocksTagTheBlockingArms()
	{
		Fight("secur", "teck");
		Player.Key(KeyCode.J);   // hits2 4, queued and taken into teck-vverhpravoy
		Assert.True(Player.WaitFor(() => A(1).GetCurrentAnimatorStateInfo(0).IsName("Base.teck-vverhpravoy"), 1));
		Host.Frame();
		Assert.Equal("empty empty empty empty empty", Tags(1));
		Assert.True(Player.WaitFor(() => A(1).GetCurrentAnimatorStateInfo(0).normalizedTime > 0.25f, 1));
		Assert.Equal("empty empty empty empty hit", Tags(1));
		Assert.Equal("- - down - -", Sides(2));
		Assert.True(Player.WaitFor(() => A(1).GetCurrentAnimatorStateInfo(0).normalizedTime > 0.85f, 1));
		Assert.Equal("empty empty empty empty empty", Tags(1));

		// LeeWay (karate) blocks left: both arms block, the opponent is told left, the state is allowed.
		A(2).Play("blocks.blok-left");
		Player.Wait(2);
		Assert.Equal("empty blok blok empty empty", Tags(2));
		Assert.Equal("left - - - -", Sides(1));
		Assert.Contains("blocks.blok-left", Fist.states);
		Assert.Contains("blocks.lev-korpuso", Fist.states);      // boxing's, for Collapse
		Assert.DoesNotContain("blocks.low-back", Fist.states);   // only the skeleton's style has it
	}

	// The computer lets go of player2 and the clock stops: an opponent who stands still.
	static void StillOpponent()
	{
		Timer.start = false;
		gamemanage_Lite.Lock = true;
		Host.Frame();
		gamemanage_Lite.Lock = false;
	}

	[Fact]
	public void AHeadHitTakesTheAttacksDamageWithHitEffectShakeHookAndSlowMotion()
	{
		Fight("br", "sold");
		StillOpponent();
		Transform camera = GameObject.Find("Camera").transform;
		// D walks player1 up; the right jab (tagged 10: damage 1, a strong blow) lands on the head.
		Input.KeyDown(KeyCode.D);
		Assert.True(Player.WaitFor(() => Vector3.Distance(startgame.player1.transform.position, startgame.player2.transform.position) < 1.4f, 3));
		Input.KeyUp(KeyCode.D);
		Player.Key(KeyCode.U);
		Assert.True(Player.WaitFor(() => A(2).GetFloat("hp") < 100, 1));
		Assert.Equal(95, A(2).GetFloat("hp"));
		Assert.True(A(2).GetBool("headhit"));
		GameObject pot = GameObject.Find("pot(Clone)");
		Assert.True(Vector3.Distance(pot.transform.position, Bone(2, HumanBodyBones.Neck).position) < 0.45f);
		Assert.True(camera.GetComponent<CCamera>().IsInvoking("shake"));
		float roll = (camera.eulerAngles.z + 180) % 360 - 180;
		Assert.True(Mathf.Abs(roll) > 15 && Mathf.Abs(roll) < 31);
		Player.Wait(3);
		Assert.Equal(95, A(2).GetFloat("hp"));   // one blow scores once
		Assert.Single(pot.audio.OneShots);
		Assert.True(Time.timeScale < 0.9f);
		Assert.True(Player.WaitFor(() => Time.timeScale == 1, 10));
		// The hit effect has played and removes itself.
		Assert.True(Player.WaitFor(() => pot == null, 4));
	}

	[Fact]
	public void BloodBelowSeventyOnTheFighterBelowFiftyBlocksSoftenAndZeroIsDeath()
	{
		// The computer walks in and jabs at player1's head.
		Fight("sold", "br");
		A(1).SetFloat("hp", 60);
		Assert.True(Player.WaitFor(() => GameObject.Find("krov(Clone)") != null, 10));
		Assert.Equal(Bone(1, HumanBodyBones.Neck), GameObject.Find("krov(Clone)").transform.parent);
		Assert.True(Player.WaitFor(() => GameObject.Find("blood decal(Clone)") != null, 5));

		// Below 50 the blood projector paints the fighter's skin once and goes.
		A(1).SetFloat("hp", 45);
		Player.Wait(3);
		Assert.Equal("RENDEC", startgame.player1.transform.Find("body").renderer.material.mainTexture.name);
		Assert.Null(GameObject.Find("player1/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Spine2/Bip01 Spine3/blood-decal"));

		// B held blocks: a head blow costs a flat 1.
		Input.KeyDown(KeyCode.B);
		Assert.True(Player.WaitFor(() => A(1).GetCurrentAnimatorStateInfo(0).IsTag("blok"), 1));
		float hp = A(1).GetFloat("hp");
		Assert.True(Player.WaitFor(() => A(1).GetFloat("hp") < hp, 10));
		Assert.Equal(hp - 1, A(1).GetFloat("hp"));
		Input.KeyUp(KeyCode.B);

		A(1).SetFloat("hp", 0);
		Assert.True(Player.WaitFor(() => A(1).GetCurrentAnimatorStateInfo(0).IsName("pack.DIE"), 1));
		Assert.True(Player.WaitFor(() => gamemanage_Lite.Lock, 1));
	}

	[Fact]
	public void AFallOnTheFloorRaisesDustAndShakesTheCamera()
	{
		Fight("br", "sold");
		Transform chest = GameObject.Find("player2/Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Spine2/Bip01 Spine3").transform;
		A(2).Play("Base.ulet");
		Player.Wait(30);
		ContactPoint floor = new ContactPoint { point = chest.position + Vector3.down, otherCollider = GameObject.Find("pil").collider };
		chest.SendMessage("OnCollisionEnter", new Collision { gameObject = floor.otherCollider.gameObject, contacts = new[] { floor } });
		Host.Frame();
		Assert.True(GameObject.Find("Camera").GetComponent<CCamera>().IsInvoking("shake"));
		Assert.NotNull(GameObject.Find("pil(Clone)"));
	}

	[Fact]
	public void TheGrabKeyOrBothRightPadsPullTheOpponentInAndAHitBreaksFree()
	{
		// Against a player who stands still (a multiplayer fight's other side), not the computer; Martin,
		// whose script, like salterupr's, takes the grab key for the fighter this side controls alone.
		Fight("br", "salt", "mult");
		GameObject p1 = startgame.player1, p2 = startgame.player2;
		p2.transform.localPosition = p1.transform.localPosition + new Vector3(0.8f, 0, 0);
		// Two fingers swipe right on the punch and the kick pad: the grab.
		Input.AddTouch(0, new Vector2(900, 500), TouchPhase.Began);
		Finger(900, 150, TouchPhase.Began, 1);
		Input.AddTouch(0, new Vector2(1000, 500), TouchPhase.Moved);
		Finger(1000, 150, TouchPhase.Moved, 1);
		Assert.True(A(1).GetBool("catch"));   // which the controller takes into catches.catch-fire
		Input.AddTouch(0, new Vector2(1000, 500), TouchPhase.Ended);
		Finger(1000, 150, TouchPhase.Ended, 1);
		Assert.True(Player.WaitFor(() => !(p1.collider.enabled || p2.collider.enabled || playersclam.clamp), 1));
		Assert.True(Player.WaitFor(() => A(2).GetCurrentAnimatorStateInfo(0).IsName("catches.grabbed"), 1));
		Assert.True(A(1).GetCurrentAnimatorStateInfo(0).IsName("catches.grab"));
		Assert.True(Player.WaitFor(() => A(1).GetInteger("catches") == 0, 2));
		Assert.Equal(p1.transform.position, p2.transform.position);

		// The key, and the opponent striking within half a second: both break off, control comes back.
		Assert.True(Player.WaitFor(() => A(1).GetCurrentAnimatorStateInfo(0).IsTag("idle") && A(2).GetCurrentAnimatorStateInfo(0).IsTag("idle"), 4));
		p2.transform.localPosition = p1.transform.localPosition + new Vector3(0.8f, 0, 0);
		Player.Key(KeyCode.R);
		Assert.True(Player.WaitFor(() => A(1).GetCurrentAnimatorStateInfo(0).IsName("catches.catch-fire"), 1));
		A(2).SetInteger("hits", 1);
		Assert.True(Player.WaitFor(() => A(2).GetCurrentAnimatorStateInfo(0).IsName("catches.cancel"), 2));
		Host.Frame();
		Assert.True(p1.collider.enabled && p2.collider.enabled && playersclam.clamp);
		Assert.Equal(0, A(1).GetInteger("catches"));

		// The computer's salterupr does not grab on the player's key.
		Fight("br", "sold");
		Player.Key(KeyCode.R);
		Assert.True(A(1).GetBool("catch"));
		Assert.False(A(2).GetBool("catch"));
	}

	[Fact]
	public void TheStickStraightUpWalksNowhereAndQRaisesAllTheWay()
	{
		foreach (string f in new[] { "salt", "sold", "teck", "secur" })
		{
			Fight(f, "br");
			StillOpponent();
			// The stick pushed straight up the screen, x at its rest: not the up-forward diagonal, no walk forward.
			Finger(240, 180, TouchPhase.Began);
			for (int i = 0; i < 30; i++) Finger(240, 260, TouchPhase.Moved);
			Assert.True(peredvijv2.osx == 0.5f && peredvijv2.osy < -0.2f);
			Assert.True(A(1).GetFloat("vperedfl") < 0.6f);
			Finger(240, 260, TouchPhase.Ended);
			if (f == "sold") continue;
			// Q held with the stick at rest: vniz does not stall halfway.
			Input.KeyDown(KeyCode.Q);
			Player.Wait(60);
			Assert.True(A(1).GetFloat("vniz") < -0.85f);
			Input.KeyUp(KeyCode.Q);
		}
	}

	/// <summary>A swipe on the kick pad from its middle to x.</summary>
	static void Kick(float x)
	{
		Finger(900, 150, TouchPhase.Began);
		Finger(x, 150, TouchPhase.Moved);
		Finger(x, 150, TouchPhase.Ended);
	}

	[Fact]
	public void TheKickPadsComboTakesLeftRightLeftEachWithinASecond()
	{
		foreach (string f in new[] { "salt", "sold" })
		{
			Fight(f, "br");
			StillOpponent();
			// A left kick, then a pause over a second: right and left after it do not complete the combo.
			Kick(800);
			Player.Wait(60);
			Kick(1000);
			Kick(800);
			Assert.Equal(0, A(1).GetInteger("combo"));
			// That last left begins it again: right and left now do.
			Kick(1000);
			Kick(800);
			Assert.Equal(1, A(1).GetInteger("combo"));
		}
	}

	[Fact]
	public void ACrouchHeldThreeSecondsSwingsTheArmsButShortCrouchesDoNotAddUp()
	{
		// LeeWay: two crouches of two seconds, then one of three.
		Fight("teck", "br");
		StillOpponent();
		for (int i = 0; i < 2; i++)
		{
			Player.Hold(new[] { KeyCode.Z }, 100);
			Assert.True(A(1).GetCurrentAnimatorStateInfo(0).IsName("Base.low"));
			Assert.True(Player.WaitFor(() => A(1).GetCurrentAnimatorStateInfo(0).IsName("Base.Idle"), 1));
		}
		Player.Hold(new[] { KeyCode.Z }, 160);
		Assert.True(A(1).GetCurrentAnimatorStateInfo(0).IsName("Base.pronosniylevoyrukoy"));
	}

	// The look-at from the IK pass, what the stick drives, and which finger a pad follows.

	[Fact]
	public void EachFighterLooksAtTheOpponentsNeckFromTheIKPass()
	{
		Fight("br", "sold");
		Assert.True(Player.WaitFor(() => A(1).lookAtWeight > 0.9f && A(2).lookAtWeight > 0.9f, 2));
		Assert.True(Vector3.Distance(A(1).lookAtPosition, Bone(2, HumanBodyBones.Neck).position) < 0.1f);
		Assert.True(Vector3.Distance(A(2).lookAtPosition, Bone(1, HumanBodyBones.Neck).position) < 0.1f);
	}

	[Fact]
	public void TheStickWalksThePlayersFighterNotTheComputers()
	{
		Fight("br", "sold");
		StillOpponent();
		Finger(200, 200, TouchPhase.Began);
		for (int i = 1; i <= 10; i++) Finger(200 - i * 10, 200, TouchPhase.Moved);
		Assert.True(A(1).GetFloat("vperedfl") < 0.4f);
		Assert.Equal(0.5f, A(2).GetFloat("vperedfl"));
	}

	[Fact]
	public void APadsStrikeEndsWhenItsFingerSlidesOffThePadNotWhenAnotherFingerMoves()
	{
		Fight("br", "sold");
		// The kick pad's right swipe, then the finger slides up out of its zone (short of the punch pad's).
		Finger(900, 150, TouchPhase.Began);
		Finger(1000, 150, TouchPhase.Moved);
		Assert.True(sensupravnogi.right);
		Finger(1000, 344, TouchPhase.Moved);
		Assert.False(sensupravnogi.right || sensupravnogi.centre);
		Finger(1000, 344, TouchPhase.Ended);
		// The punch pad's, sliding down out of its zone.
		Finger(900, 500, TouchPhase.Began);
		Finger(1000, 500, TouchPhase.Moved);
		Assert.True(sensupravruki.right);
		Finger(1000, 344, TouchPhase.Moved);
		Assert.False(sensupravruki.right || sensupravruki.centre);
		Finger(1000, 344, TouchPhase.Ended);

		// A finger that came down on the stick after the punch pad's leaves the left punch to it.
		Input.AddTouch(0, new Vector2(900, 500), TouchPhase.Began);
		Finger(200, 200, TouchPhase.Began, 1);
		Input.AddTouch(0, new Vector2(800, 500), TouchPhase.Moved);
		Finger(210, 200, TouchPhase.Moved, 1);
		Assert.True(sensupravruki.left);
		Input.AddTouch(0, new Vector2(800, 500), TouchPhase.Ended);
		Finger(210, 200, TouchPhase.Ended, 1);

		// The Buttons mode: the punch and kick pads' right buttons held together, which grab.
		nastoykigui.upravlenie = 1;
		Input.AddTouch(0, new Vector2(1093, 296), TouchPhase.Began);
		Finger(1172, 218, TouchPhase.Began, 1);
		Assert.True(sensupravruki.right && sensupravnogi.right);
	}
}
