// J28 the synced multiplayer fight, from the lobby into the arena. The test plays the other phone:
// what this phone sends is read in Network.Sent, and the other phone's RPCs are delivered with
// NetworkView.Receive on the view it addresses (by name in the menu, by view ID on a fighter); a
// joining phone reaches a server that the test opens on this machine.
using System;
using UnityEngine;
using Xunit;

public class SyncTests : GameTest
{
	static NetworkView View(string name) { return GameObject.Find(name).networkView; }
	static NetworkView View(NetworkViewID id) { return Array.Find(UnityEngine.Object.FindObjectsOfType<NetworkView>(), v => v.viewID == id); }
	static Animator A(GameObject p) { return p.GetComponent<Animator>(); }
	static Network.Message Sent(string name) { return Network.Sent.FindLast(m => m.Name == name); }
	static AudioSource Music() { return GameObject.Find("Music").audio; }
	static AudioClip Track(int i) { return GameObject.Find("Music").GetComponent<MusicPlugin>().InGameTracks[i]; }

	/// <summary>Hosts a game from the lobby: Create server, Jeff, the first arena; the other phone
	/// reports ready, then sends its pick (Valter) when the arena comes.</summary>
	void HostFight(bool lite = false)
	{
		BootToMenu(lite);
		Player.Press("Multiplayer");
		Player.Wait(5);
		Player.Press("Create server");
		Player.Press("[br]");
		Player.Press("Next...");
		Player.Press("Start!");
		View("multipleer").Receive("Red");
		Player.Wait(2);
		View("Viborpers").Receive("forserver", "sold", 7);
		Assert.True(Player.WaitFor(() => Application.loadedLevelName == (lite ? "123_Lite" : "123"), 10));
	}

	[Fact]
	public void HostedFightSendsItsSideAndTakesTheOthers()
	{
		HostFight();
		Assert.Equal(new object[] { "br", "123", 3 }, Sent("forclient").Args);
		Assert.Equal("mult", Viborpers.rejim);
		Host.Frame();
		NetworkView v1 = startgame.player1.networkView, v2 = startgame.player2.networkView;
		Assert.NotNull(startgame.player1.GetComponent<Jeff>());
		Assert.NotNull(startgame.player2.GetComponent<salterupr>());
		Assert.Equal(v1.viewID, (NetworkViewID)Sent("serik").Args[0]);
		NetworkViewID other = Network.OtherPeerViewID();
		View("Levelmanager").Receive("serik2", other);
		Host.Frame();
		Assert.Equal(other, v2.viewID);
		Assert.True(v1.isMine && !v2.isMine);
		Network.Message track = Sent("MultMUSIC");
		Assert.Same(Track((int)track.Args[0]), Music().clip);
		Assert.True(Music().isPlaying);

		Assert.True(Player.WaitFor(() => Timer.start, 40));
		Assert.NotNull(startgame.player2.GetComponent<syns2>());
		Network.Sent.Clear();
		Host.Frame();
		Assert.Equal(v1.viewID, Sent("Move").View);
		Assert.Equal(startgame.player1.transform.position, (Vector3)Sent("Move").Args[0]);
		Assert.Equal(v2.viewID, Sent("HP").View);
		View(other).Receive("Move", new Vector3(0, 0, 0));
		View(other).Receive("ser", 0, 0f, 0.9f, 0f, false);
		View(v1.viewID).Receive("HP", 40f);
		Player.Wait(20);
		Assert.InRange(startgame.player2.transform.position.x, 0, 0.3f);
		Assert.Equal(0.9f, A(startgame.player2).GetFloat("vperedfl"));
		Assert.Equal(40, A(startgame.player1).GetFloat("hp"));

		TapPause();
		Assert.Equal(new object[] { true }, Sent("PAUSE").Args);
		Player.Press("Resume");
		Assert.Equal(new object[] { false }, Sent("PAUSE").Args);
		TapPause();
		Player.Press("Quit");
		Assert.NotNull(Sent("quitToMain"));
		Assert.True(Player.WaitFor(() => Application.loadedLevelName == "Mainmenu2", 5));
		Host.Frame();
		Assert.False(Network.isServer);
	}

	[Fact]
	public void JoinedClientTakesTheServersPicksAndPlaysPlayer2()
	{
		BootToMenu();
		Player.Press("Multiplayer");
		Player.Wait(5);
		// Joined over Bluetooth, the shortest way in (J27); the server's version arrives.
		BluetoothMultiplayerAndroid.BluetoothEnabled = true;
		OtherPhoneServes();
		BluetoothMultiplayerAndroidManager.DevicePicked(new BluetoothDevice { address = "00:11:22:33:44:55" });
		View("multipleer").Receive("VersionSend", multwin.VersionCode);
		Player.Wait(5);
		Player.Press("Next...");
		Assert.NotNull(Sent("Red"));
		View("Viborpers").Receive("Levload", "roof");
		Assert.Equal(new object[] { "salt", 0 }, Sent("forserver").Args);
		View("Viborpers").Receive("forclient", "br", "roof", 3);
		Assert.True(Player.WaitFor(() => Application.loadedLevelName == "roof", 10));
		Host.Frame();
		Assert.NotNull(startgame.player1.GetComponent<Jeff>());
		Assert.NotNull(startgame.player2.GetComponent<Martin>());
		NetworkView v1 = startgame.player1.networkView, v2 = startgame.player2.networkView;
		Assert.Equal(v2.viewID, (NetworkViewID)Sent("serik2").Args[0]);
		View("Levelmanager").Receive("serik", Network.OtherPeerViewID());
		Host.Frame();
		Assert.True(v2.isMine && !v1.isMine);
		Assert.Equal(-1, GameObject.Find("cam").transform.forward.z, 3);

		// No track of its own: the server's comes, then its play position.
		Assert.False(Music().isPlaying);
		Assert.Null(Sent("MultMUSIC"));
		View("Music").Receive("MultMUSIC", 2);
		View("Music").Receive("MultSyncMUSIC", 30f);
		Player.Wait(1);
		Assert.Same(Track(2), Music().clip);
		Assert.True(Music().isPlaying);
		Assert.InRange(Music().time, 30, 30.1f);

		Assert.True(Player.WaitFor(() => Timer.start, 40));
		// Its grab key grabs with its own fighter, not the server's.
		Player.Key(KeyCode.R);
		Assert.True(A(startgame.player2).GetBool("catch"));
		Assert.False(A(startgame.player1).GetBool("catch"));
		Network.Sent.Clear();
		Host.Frame();
		Assert.Equal(v2.viewID, Sent("Move").View);
		Assert.Equal(v1.viewID, Sent("HP").View);
		// Its own fighter is the one whose knockout loses the round.
		A(startgame.player2).SetFloat("hp", 0);
		Assert.True(Player.WaitFor(() => gamemanage_Lite.Lock, 1));
		Assert.Equal(2, gamemanage_Lite.win);
	}

	[Theory, InlineData(false), InlineData(true)]
	public void OtherPhonesPauseHoldsTheFightUntilItResumesButNotOverOwnPause(bool lite)
	{
		HostFight(lite);
		Assert.True(Player.WaitFor(() => Timer.start, 40));
		NetworkView menu = View("INGAME_MENU");
		menu.Receive("PAUSE", true);
		Host.Frame();
		Assert.Equal(0.001f, Time.timeScale);
		Assert.Contains("Waiting for the other player...", Shown());
		Assert.Null(Player.Find("Resume"));
		menu.Receive("PAUSE", false);
		Host.Frame();
		Assert.Equal(1, Time.timeScale);

		TapPause();
		menu.Receive("PAUSE", false);
		Host.Frame();
		Assert.Equal(0.001f, Time.timeScale);
		Assert.NotNull(Player.Find("Resume"));
	}

	[Theory, InlineData(false), InlineData(true)]
	public void MatchEndRematchesOnBothPhonesAndTheOthersQuitReturnsToTheMenu(bool lite)
	{
		HostFight(lite);
		// The full edition's host wins and waits for the other phone's choice; the Lite one loses and offers the rematch.
		GameObject loser = lite ? startgame.player1 : startgame.player2;
		for (int round = 0; round < 2; round++)
		{
			Assert.True(Player.WaitFor(() => Timer.start, 40));
			A(loser).SetFloat("hp", 0);
			Assert.True(Player.WaitFor(() => gamemanage_Lite.Lock, 1));
		}
		Assert.True(Player.WaitFor(() => cutscenes.poryadok == 10000, 5));
		Host.Frame();
		if (lite) Player.Press(language.rematch);
		else
		{
			Assert.Null(Player.Find(language.rematch));
			Assert.Contains(language.WaitOtherPlayerSolution, Shown());
			View("INGAME_MENU").Receive("Rematch");
		}
		Assert.Equal(lite, Sent("Rematch") != null);
		Assert.Equal(0, cutscenes.poryadok);
		Assert.False(gamemanage_Lite.Lock);   // the new match starts unlocked, as a single player's rematch
		Player.Wait(2);
		Assert.Null(GameObject.Find("UIgame"));   // the arena loaded afresh
		Assert.Equal(2, Network.Sent.FindAll(m => m.Name == "serik").Count);

		View("INGAME_MENU").Receive("quitToMain");
		Assert.True(Player.WaitFor(() => Application.loadedLevelName == (lite ? "Mainmenu2_Lite" : "Mainmenu2"), 5));
		Host.Frame();
		Assert.False(Network.isServer);
	}
}
