// Stand-in for Unity's legacy networking (Network, NetworkView, RPC, BitStream): a small real link
// over TCP between two copies of the game on this machine. InitializeServer listens on its port;
// Connect reaches the address and port it is given and sends OnConnectedToServer, or
// OnFailedToConnect when nothing answers. RPCs cross with their arguments (numbers, bools, strings,
// vectors, rotations, view IDs; one with another argument, such as an animator controller, fails
// to send, as in Unity), buffered ones are replayed to a copy that joins later, Network.Instantiate
// makes the prefab of that name in the other copy, and a view's observed script writes
// OnSerializeNetworkView 15 times a second where the view is owned and reads it in the other copy.
// What arrived is taken at the start of a frame, until it loads a level (the rest waits for that
// level); an RPC for a view not built yet, as the other copy loaded the level first, waits for it
// up to 10 s. Scene views are numbered in the order their level builds them, the same in both
// copies. Network.Sent records the RPCs this copy sent, and NetworkView.Receive takes one as if the
// other copy had sent it: the tests play the other phone with them.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
	public enum RPCMode { Others, OthersBuffered, AllBuffered }
	public enum NetworkPeerType { Disconnected, Server, Client, Connecting }
	public enum NetworkConnectionError { NoError = 0, AlreadyConnectedToAnotherServer = -3, CreateSocketOrThreadFailure = -2, ConnectionFailed = 15 }
	public enum NetworkDisconnection { LostConnection = 20, Disconnected = 19 }

	public struct NetworkPlayer
	{
		internal int index;
	}

	public struct NetworkViewID
	{
		internal int id, ownerIndex;
		public bool isMine { get { return ownerIndex == Network.player.index; } }
		public static bool operator ==(NetworkViewID a, NetworkViewID b) { return a.id == b.id && a.ownerIndex == b.ownerIndex; }
		public static bool operator !=(NetworkViewID a, NetworkViewID b) { return !(a == b); }
		public override bool Equals(object o) { return o is NetworkViewID && this == (NetworkViewID)o; }
		public override int GetHashCode() { return id * 31 + ownerIndex; }
		public override string ToString() { return "ViewID " + id + " " + ownerIndex; }
	}

	public struct NetworkMessageInfo { }

	/// <summary>What OnSerializeNetworkView writes or reads.</summary>
	public class BitStream
	{
		internal readonly Queue<int> values = new Queue<int>();
		public bool isWriting { get; internal set; }
		public void Serialize(ref int v)
		{
			if (isWriting) values.Enqueue(v);
			else if (values.Count > 0) v = values.Dequeue();
		}
	}

	public class NetworkView : Behaviour
	{
		internal static int sceneViews;
		NetworkViewID id = new NetworkViewID { id = (Application.loadedLevel + 1) * 100000 + ++sceneViews };
		public Component observed;
		public NetworkViewID viewID { get { return id; } set { id = value; } }
		public bool isMine { get { return id.isMine; } }

		public void RPC(string name, RPCMode mode, params object[] args)
		{
			if (Network.peerType != NetworkPeerType.Disconnected)
			{
				byte[] m = Network.Pack(mode == RPCMode.Others ? 'R' : 'B', w =>
				{
					Network.Write(w, id);
					w.Write(name);
					w.Write((byte)args.Length);
					foreach (object a in args) Network.Write(w, a);
				});
				Network.Sent.Add(new Network.Message { View = id, Name = name, Mode = mode, Args = args, From = gameObject.name });
				Network.Send(m);
			}
			if (mode == RPCMode.AllBuffered) Receive(name, args);
		}

		/// <summary>An RPC arriving for this view; every [RPC] method of that name on its GameObject runs.</summary>
		public void Receive(string name, params object[] args)
		{
			args = args ?? new object[0];
			foreach (Component c in gameObject.components.ToArray())
			{
				if (!(c is MonoBehaviour) || c.destroyed) continue;
				for (Type t = c.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
				{
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (m.Name != name || !m.IsDefined(typeof(RPC), false)) continue;
						ParameterInfo[] ps = m.GetParameters();
						object[] call = new object[ps.Length];
						for (int i = 0; i < ps.Length; i++) call[i] = i < args.Length ? args[i] : new NetworkMessageInfo();
						try { m.Invoke(c, call); }
						catch (TargetInvocationException e) { Host.Report(e.InnerException, "RPC " + name); }
					}
				}
			}
		}

		/// <summary>The observed script's OnSerializeNetworkView with the stream; false without one.</summary>
		internal bool Serialize(BitStream stream)
		{
			MethodInfo m = observed is MonoBehaviour ? observed.GetType().GetMethod("OnSerializeNetworkView", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) : null;
			if (m == null) return false;
			try { m.Invoke(observed, new object[] { stream, new NetworkMessageInfo() }); }
			catch (TargetInvocationException e) { Host.Report(e.InnerException, "OnSerializeNetworkView"); }
			return true;
		}

		internal override void CopyFrom(Component source, Func<object, object> remap)
		{
			observed = (Component)remap(((NetworkView)source).observed);
		}
	}

	public static class Network
	{
		public sealed class Message
		{
			public NetworkViewID View;
			public string Name, From;
			public RPCMode Mode;
			public object[] Args;
			public override string ToString() { return From + "." + Name + "(" + string.Join(", ", Array.ConvertAll(Args, a => "" + a)) + ") " + Mode; }
		}

		/// <summary>The other copy: its connection, and its player number.</summary>
		sealed class Peer
		{
			public readonly TcpClient tcp;
			public readonly int index;
			readonly BinaryWriter writer;
			public Peer(TcpClient tcp, int index) { this.tcp = tcp; this.index = index; tcp.NoDelay = true; writer = new BinaryWriter(tcp.GetStream()); }
			public void Send(byte[] m)
			{
				try { writer.Write(m.Length); writer.Write(m); }
				catch (Exception e) when (e is IOException || e is ObjectDisposedException) { }
			}
			// A thread of its own reads what the other copy sends, a message at a time, for the
			// next frame to take.
			public void Listen()
			{
				new Thread(() =>
				{
					BinaryReader r = new BinaryReader(tcp.GetStream());
					bool closed = false;
					try
					{
						for (;;)
						{
							int n = r.ReadInt32();
							byte[] m = r.ReadBytes(n);
							if (m.Length < n) throw new EndOfStreamException();
							inbox.Enqueue(() => Take(this, m));
						}
					}
					catch (EndOfStreamException) { closed = true; }
					catch (Exception e) when (e is IOException || e is ObjectDisposedException) { }
					inbox.Enqueue(() => Lost(this, closed));
				}) { IsBackground = true }.Start();
			}
		}

		/// <summary>An RPC that arrived for a view this copy has not built yet; its arguments are read
		/// when it is delivered.</summary>
		sealed class Waiting { public NetworkViewID view; public string name; public BinaryReader args; public float until; }

		/// <summary>RPCs sent to the other peer, in order.</summary>
		public static readonly List<Message> Sent = new List<Message>();
		public static NetworkPeerType peerType { get; private set; }
		public static bool isServer { get { return peerType == NetworkPeerType.Server; } }
		public static bool isClient { get { return peerType == NetworkPeerType.Client; } }
		public static bool useNat;
		public static NetworkPlayer player { get { return new NetworkPlayer { index = isClient ? 1 : 0 }; } }
		const float sendRate = 15;
		static readonly ConcurrentQueue<Action> inbox = new ConcurrentQueue<Action>();
		static readonly List<Peer> peers = new List<Peer>();
		static readonly List<byte[]> buffered = new List<byte[]>();
		static readonly List<Waiting> waiting = new List<Waiting>();
		static TcpListener listener;
		static float nextState;
		static int nextViewId;

		internal static void Reset() { Close(); Sent.Clear(); inbox.Clear(); nextViewId = 0; nextState = 0; }

		public static NetworkConnectionError InitializeServer(int connections, int port)
		{
			if (peerType != NetworkPeerType.Disconnected) return NetworkConnectionError.AlreadyConnectedToAnotherServer;
			try
			{
				listener = new TcpListener(IPAddress.Any, port);
				listener.Start();
			}
			catch (SocketException)
			{
				listener = null;
				return NetworkConnectionError.CreateSocketOrThreadFailure;
			}
			peerType = NetworkPeerType.Server;
			Host.Broadcast("OnServerInitialized");
			return NetworkConnectionError.NoError;
		}

		/// <summary>Reaches the server at once; whether it answered is told in the next frame.</summary>
		public static NetworkConnectionError Connect(string ip, int port)
		{
			if (peerType != NetworkPeerType.Disconnected) return NetworkConnectionError.AlreadyConnectedToAnotherServer;
			peerType = NetworkPeerType.Connecting;
			TcpClient tcp = new TcpClient();
			bool answered;
			try { answered = tcp.ConnectAsync(ip, port).Wait(3000); }
			catch (AggregateException) { answered = false; }
			inbox.Enqueue(() =>
			{
				if (peerType != NetworkPeerType.Connecting || !answered)
				{
					tcp.Close();
					if (peerType != NetworkPeerType.Connecting) return;
					peerType = NetworkPeerType.Disconnected;
					Host.Broadcast("OnFailedToConnect", NetworkConnectionError.ConnectionFailed, true);
					return;
				}
				peerType = NetworkPeerType.Client;
				Join(new Peer(tcp, 0));
				Host.Broadcast("OnConnectedToServer");
			});
			return NetworkConnectionError.NoError;
		}

		public static void Disconnect()
		{
			if (peerType == NetworkPeerType.Disconnected) return;
			Close();
			Host.Broadcast("OnDisconnectedFromServer", NetworkDisconnection.Disconnected, true);
		}

		static void Close()
		{
			if (listener != null) listener.Stop();
			listener = null;
			foreach (Peer p in peers) p.tcp.Close();
			peers.Clear(); buffered.Clear(); waiting.Clear();
			peerType = NetworkPeerType.Disconnected;
		}

		public static NetworkViewID AllocateViewID() { return new NetworkViewID { id = ++nextViewId, ownerIndex = player.index }; }
		/// <summary>Host: a view ID as the other peer's AllocateViewID gives it.</summary>
		public static NetworkViewID OtherPeerViewID() { return new NetworkViewID { id = ++nextViewId, ownerIndex = 1 - player.index }; }

		public static Object Instantiate(Object prefab, Vector3 position, Quaternion rotation, int group)
		{
			NetworkViewID id = AllocateViewID();
			Send(Pack('I', w => { w.Write(prefab.name); Write(w, id); Write(w, position); Write(w, rotation); }));
			return Spawn(prefab, position, rotation, id);
		}

		static Object Spawn(Object prefab, Vector3 position, Quaternion rotation, NetworkViewID id)
		{
			Object o = Object.Instantiate(prefab, position, rotation);
			GameObject go = o as GameObject;
			if (go != null && go.networkView != null) go.networkView.viewID = id;
			return o;
		}

		// ---- the frame's side: what arrived is taken, the owned views' state is sent ----
		internal static void Poll()
		{
			while (listener != null && listener.Pending()) Join(new Peer(listener.AcceptTcpClient(), 1));
			foreach (Waiting w in waiting.ToArray())
				if (!Application.isLoadingLevel && (Deliver(w) || Time.realtimeSinceStartup > w.until)) waiting.Remove(w);
			Action next;
			while (!Application.isLoadingLevel && inbox.TryDequeue(out next)) next();
			if (peers.Count == 0 || Time.realtimeSinceStartup < nextState) return;
			nextState = Time.realtimeSinceStartup + 1 / sendRate;
			foreach (NetworkView v in Object.FindObjectsOfType<NetworkView>())
			{
				BitStream s = new BitStream { isWriting = true };
				if (v.isMine && v.Serialize(s)) Send(Pack('S', w => { Write(w, v.viewID); w.Write(s.values.Count); foreach (int i in s.values) w.Write(i); }));
			}
		}

		// A copy that joins gets what was buffered so far.
		static void Join(Peer p)
		{
			peers.Add(p);
			p.Listen();
			foreach (byte[] m in buffered) p.Send(m);
		}

		static void Lost(Peer p, bool closed)
		{
			if (!peers.Remove(p)) return;
			p.tcp.Close();
			if (isServer) { Host.Broadcast("OnPlayerDisconnected", new NetworkPlayer { index = p.index }, true); return; }
			Close();
			Host.Broadcast("OnDisconnectedFromServer", closed ? NetworkDisconnection.Disconnected : NetworkDisconnection.LostConnection, true);
		}

		// Buffered RPCs ('B') and instantiations ('I') are kept by the server for copies that join later.
		internal static void Send(byte[] m)
		{
			if (isServer && (m[0] == 'B' || m[0] == 'I')) buffered.Add(m);
			foreach (Peer p in peers) p.Send(m);
		}

		static void Take(Peer from, byte[] m)
		{
			if (!peers.Contains(from)) return;
			if (isServer && (m[0] == 'B' || m[0] == 'I')) buffered.Add(m);
			BinaryReader r = new BinaryReader(new MemoryStream(m, 1, m.Length - 1));
			if (m[0] == 'I')
			{
				GameObject prefab;
				string name = r.ReadString();
				NetworkViewID id = (NetworkViewID)Read(r);
				if (Host.Prefabs.TryGetValue(name, out prefab)) Spawn(prefab, (Vector3)Read(r), (Quaternion)Read(r), id);
				return;
			}
			NetworkViewID view = (NetworkViewID)Read(r);
			if (m[0] == 'S')
			{
				NetworkView v = Find(view);
				BitStream s = new BitStream();
				for (int n = r.ReadInt32(); n > 0; n--) s.values.Enqueue(r.ReadInt32());
				if (v != null && !v.isMine) v.Serialize(s);
				return;
			}
			Waiting rpc = new Waiting { view = view, name = r.ReadString(), args = r, until = Time.realtimeSinceStartup + 10 };
			if (!Deliver(rpc)) waiting.Add(rpc);
		}

		static bool Deliver(Waiting rpc)
		{
			NetworkView v = Find(rpc.view);
			if (v == null) return false;
			object[] args = new object[rpc.args.ReadByte()];
			for (int i = 0; i < args.Length; i++) args[i] = Read(rpc.args);
			v.Receive(rpc.name, args);
			return true;
		}

		static NetworkView Find(NetworkViewID id) { return Array.Find(Object.FindObjectsOfType<NetworkView>(), v => v.viewID == id); }

		// ---- the wire: a message is its kind and what follows; values are tagged with their type ----
		internal static byte[] Pack(char kind, Action<BinaryWriter> write)
		{
			MemoryStream s = new MemoryStream();
			BinaryWriter w = new BinaryWriter(s);
			w.Write((byte)kind);
			write(w);
			w.Flush();
			return s.ToArray();
		}

		internal static void Write(BinaryWriter w, object a)
		{
			if (a is int) { w.Write('i'); w.Write((int)a); }
			else if (a is float) { w.Write('f'); w.Write((float)a); }
			else if (a is bool) { w.Write('b'); w.Write((bool)a); }
			else if (a is string) { w.Write('s'); w.Write((string)a); }
			else if (a is Vector3) { Vector3 v = (Vector3)a; w.Write('v'); w.Write(v.x); w.Write(v.y); w.Write(v.z); }
			else if (a is Quaternion) { Quaternion q = (Quaternion)a; w.Write('q'); w.Write(q.x); w.Write(q.y); w.Write(q.z); w.Write(q.w); }
			else if (a is NetworkViewID) { NetworkViewID id = (NetworkViewID)a; w.Write('n'); w.Write(id.id); w.Write(id.ownerIndex); }
			else throw new ArgumentException("An RPC cannot send " + a);
		}

		static object Read(BinaryReader r)
		{
			switch (r.ReadChar())
			{
				case 'i': return r.ReadInt32();
				case 'f': return r.ReadSingle();
				case 'b': return r.ReadBoolean();
				case 's': return r.ReadString();
				case 'v': return new Vector3(r.ReadSingle(), r.ReadSingle(), r.ReadSingle());
				case 'q': return new Quaternion(r.ReadSingle(), r.ReadSingle(), r.ReadSingle(), r.ReadSingle());
				default: return new NetworkViewID { id = r.ReadInt32(), ownerIndex = r.ReadInt32() };
			}
		}
	}
}
