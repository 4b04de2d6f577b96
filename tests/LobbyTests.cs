// J26 Wi-Fi lobby (the LAN announcement over real UDP on 127.0.0.1, a join reaching a server that
// the test opens on this machine, NetworkView.Receive playing the other phone's RPCs) and J27
// Bluetooth (the plugin stand-in's device).
using System;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

public class LobbyTests : GameTest, IDisposable
{
	/// <summary>The other phone's lobby: a broadCASTLAN of its own, sending to this machine.</summary>
	static broadCASTLAN OtherPhone()
	{
		broadCASTLAN b = null;
		// broadcastIP is set to loopback so this copy's announcements and listening stay on this
		// machine, where the game's own lobby is. b is assigned inside the build callback and
		// returned after Host.Build.
		Host.Build(() => b = Build.Add<broadCASTLAN>(Build.Obj("other phone"), x => x.broadcastIP = "127.0.0.1"));
		return b;
	}

	static NetworkView View(string name) { return GameObject.Find(name).networkView; }

	void OpenLobby(bool lite)
	{
		BootToMenu(lite);
		Assert.True(Player.Press("Multiplayer"));
		Player.Wait(5);
	}

	/// <summary>Joins the server the other phone announces, up to the version check.</summary>
	void JoinAnnouncedServer(bool lite)
	{
		OpenLobby(lite);
		Player.Press("Join");
		Player.Wait(2);
		Assert.Contains("Both players must be on the same Wi-Fi network", Shown());
		OtherPhone().Start2();
		// Both sides run on one machine, so the announced server is listed under this device's own
		// name, with one of two players.
		Assert.True(Player.WaitFor(() => Shown().Contains("label    \"" + SystemInfo.deviceName + "\""), 2));
		Assert.Contains("label    \"1/2\"", Shown());
		// The listener has to be open before Next... is pressed; server.Pending then shows the
		// client's TCP connection actually arrived.
		TcpListener server = OtherPhoneServes();
		Player.Press("Next...");
		Assert.True(Network.isClient);
		Assert.True(server.Pending());
	}

	/// <summary>
	/// Decline is called on the other phone's broadCASTLAN and on the game's own, then the base
	/// Dispose resets the host, stops the listener and deletes the test directory.
	/// </summary>
	void IDisposable.Dispose()
	{
		foreach (broadCASTLAN b in UnityEngine.Object.FindObjectsOfType<broadCASTLAN>()) b.Decline();
		Dispose();
	}

	[Theory, InlineData(false), InlineData(true)]
	public void CreatedServerIsListedElsewhereAndWaitsForTheOtherPlayer(bool lite)
	{
		OpenLobby(lite);
		broadCASTLAN other = OtherPhone();
		other.StartReceivingIP();
		Player.Press("Create server");
		Assert.True(Network.isServer);
		Assert.Contains(Network.Sent, m => m.Name == "VersionSend" && (string)m.Args[0] == multwin.VersionCode);
		Assert.True(Player.WaitFor(() => other.Servers.Count > 0, 2));
		// After the first listing, 150 more frames of repeated announcements must still leave
		// exactly one entry, or Assert.Single fails.
		Player.Wait(150);
		ServerL s = Assert.Single(other.Servers);
		Assert.Equal(new[] { SystemInfo.deviceName, "127.0.0.1", "1/2" }, new[] { s.GameName, s.ip, s.players });

		Player.Press("Next...");
		Player.Press("Start!");
		Player.Wait(2);
		Assert.Contains("Waiting for the other player...", Shown());
		// The other phone's Red RPC on multipleer is what ends the wait and sends Levload with the
		// edition's arena.
		View("multipleer").Receive("Red");
		Player.Wait(2);
		Assert.DoesNotContain("Waiting for the other player...", Shown());
		Assert.Contains(Network.Sent, m => m.Name == "Levload" && (string)m.Args[0] == (lite ? "123_Lite" : "123"));
	}

	[Theory, InlineData(false), InlineData(true)]
	public void JoinedClientPassesTheVersionCheckAndWaitsForTheServer(bool lite)
	{
		JoinAnnouncedServer(lite);
		// The server's version equal to multwin.VersionCode passes the check;
		// OtherVersionShowsBothAndDisconnects sends 0.9 instead.
		View("multipleer").Receive("VersionSend", multwin.VersionCode);
		Player.Wait(5);
		Player.Press("Next...");
		Player.Wait(2);
		Assert.Contains("Waiting for the other player...", Shown());
		Assert.Contains(Network.Sent, m => m.Name == "Red");
		View("Viborpers").Receive("Levload", "roof");
		Player.Wait(2);
		Assert.DoesNotContain("Waiting for the other player...", Shown());
		Assert.Contains(Network.Sent, m => m.Name == "forserver");
	}

	[Fact]
	public void JoiningAServerThatDoesNotAnswerFailsAndTheListTellsToShareTheNetwork()
	{
		OpenLobby(false);
		Player.Press("Join");
		// Announced, with no game server behind it.
		broadCASTLAN other = OtherPhone();
		other.Start2();
		Assert.True(Player.WaitFor(() => Player.Find("Next...") != null, 2));
		Player.Press("Next...");
		Assert.Equal(NetworkPeerType.Disconnected, Network.peerType);
		Assert.DoesNotContain("Choose your fighter:", Shown());
		// Once the announcement stops, the join list falls back to the hint about sharing one
		// Wi-Fi network.
		other.Decline();
		Assert.True(Player.WaitFor(() => Shown().Contains("Both players must be on the same Wi-Fi network"), 5));
	}

	[Fact]
	public void OtherVersionShowsBothAndDisconnects()
	{
		JoinAnnouncedServer(false);
		View("multipleer").Receive("VersionSend", "0.9");
		Player.Wait(5);
		Assert.False(Network.isClient);
		Assert.Contains("window   \"Error:\"", Shown());
		Assert.Contains("(" + multwin.VersionCode + ") differs from the server's version (0.9)", Shown());
		Assert.DoesNotContain("Choose your fighter:", Shown());
		Player.Press("OK");
		Assert.DoesNotContain("Error:", Shown());
	}

	[Fact]
	public void LeavingTheLobbyStopsTheAnnouncementAndDisconnects()
	{
		OpenLobby(false);
		broadCASTLAN other = OtherPhone();
		other.StartReceivingIP();
		Player.Press("Create server");
		Assert.True(Player.WaitFor(() => other.Servers.Count == 1, 2));
		Player.Press("Cancel");
		Assert.Contains("button   \"Create server\"", Shown());
		Assert.True(Network.isServer);
		Player.Press("Settings");
		Player.Wait(2);
		Assert.False(Network.isServer);
		Assert.Contains(Network.Sent, m => m.Name == "DIS");
		// The entry does not vanish at once when the announcement stops; 200 frames give the other
		// phone's list time to drop it.
		Player.Wait(200);
		Assert.Empty(other.Servers);
	}

	[Theory, InlineData(false), InlineData(true)]
	public void BluetoothHostAndJoinReachTheNetworkAndTheMenuDropsThem(bool lite)
	{
		OpenLobby(lite);
		BluetoothMultiplayerAndroid.BluetoothEnabled = true;
		// Listening as the unreachable Bluetooth branch of Create server would start it.
		BluetoothMultiplayerAndroid.InitializeServer(25000);
		Assert.True(Network.isServer);
		Player.Wait(2);
		Assert.Contains("Choose your fighter:", Shown());
		string menu = lite ? "Mainmenu2_Lite" : "Mainmenu2";
		Application.LoadLevel(menu);
		Player.Wait(2);
		Assert.False(BluetoothMultiplayerAndroid.Listening);
		Assert.False(Network.isServer);

		TcpListener server = OtherPhoneServes();
		// DevicePicked is called as the device chooser would call it; the address lands in
		// ConnectedTo and the connection reaches the loopback listener.
		BluetoothMultiplayerAndroidManager.DevicePicked(new BluetoothDevice { name = "phone", address = "00:11:22:33:44:55" });
		Assert.Equal("00:11:22:33:44:55", BluetoothMultiplayerAndroid.ConnectedTo);
		Assert.True(server.Pending());
		Application.LoadLevel(menu);
		Player.Wait(2);
		Assert.Null(BluetoothMultiplayerAndroid.ConnectedTo);
		Assert.False(Network.isClient);
	}
}
