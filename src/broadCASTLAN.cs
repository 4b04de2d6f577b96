using UnityEngine;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;

/// <summary>
/// Announces this game's server on the local network and lists the servers others announce.
/// A server sends its name and players over UDP once a second; a listener keeps one entry per
/// sender's address and drops it when it has not been heard for a few seconds.
/// </summary>
public class broadCASTLAN : MonoBehaviour {
	public List<ServerL> Servers = new List<ServerL>();
	// Where announcements are sent: the whole local network by default.
	public string broadcastIP = "255.255.255.255";
	// The game itself runs on 25000; announcements go one port above.
	const int port = 25001;
	const float timeout = 3f;
	UdpClient sender;
	UdpClient receiver;

	public void Start2 () {
		if(sender != null) return;
		sender = new UdpClient();
		sender.EnableBroadcast = true;
		InvokeRepeating("Announce", 0, 1f);
	}

	void Announce () {
		byte[] data = Encoding.UTF8.GetBytes(SystemInfo.deviceName + "\n1/2");
		sender.Send(data, data.Length, broadcastIP, port);
	}

	public void StartReceivingIP () {
		if(receiver != null) return;
		receiver = new UdpClient();
		// Other listeners on this machine may share the port.
		receiver.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
		receiver.Client.Bind(new IPEndPoint(IPAddress.Any, port));
	}

	// Polled on the main thread: only what has already arrived is read, so nothing blocks.
	void Update () {
		if(receiver == null) return;
		while(receiver.Available > 0)
		{
			IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
			string[] msg = Encoding.UTF8.GetString(receiver.Receive(ref from)).Split('\n');
			if(msg.Length != 2) continue;
			string ip = from.Address.ToString();
			ServerL server = Servers.Find(s => s.ip == ip);
			if(server == null) Servers.Add(new ServerL(msg[0], ip, msg[1], true, Time.time));
			else
			{
				server.GameName = msg[0];
				server.players = msg[1];
				server.time = Time.time;
			}
		}
		Servers.RemoveAll(s => Time.time - s.time > timeout);
	}

	public void Decline () {
		CancelInvoke("Announce");
		if(sender != null) sender.Close();
		if(receiver != null) receiver.Close();
		sender = null;
		receiver = null;
		Servers.Clear();
	}

	void OnDestroy () {
		Decline();
	}
}
