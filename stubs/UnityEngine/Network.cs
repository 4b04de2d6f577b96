// Stand-in for Unity's legacy networking (Network, NetworkView, RPC), in process: not a real
// transport. InitializeServer/Connect/Disconnect set this peer's state and send the Unity
// messages; an RPC whose mode includes this peer calls the [RPC] method on the view's
// GameObject; what is meant for the other peer is kept in Network.Sent, and the host plays the
// other peer by delivering RPCs with NetworkView.Receive.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum RPCMode { Server, Others, All, OthersBuffered, AllBuffered }
	public enum NetworkPeerType { Disconnected, Server, Client, Connecting }
	public enum NetworkConnectionError { NoError = 0, AlreadyConnectedToAnotherServer = -3, CreateSocketOrThreadFailure = -2, ConnectionFailed = 15 }
	public enum NetworkDisconnection { LostConnection = 20, Disconnected = 19 }
	public enum NetworkStateSynchronization { Off, ReliableDeltaCompressed, Unreliable }

	public struct NetworkPlayer
	{
		internal int index;
		public override string ToString() { return index.ToString(); }
	}

	public struct NetworkViewID
	{
		internal int id, ownerIndex;
		public bool isMine { get { return ownerIndex == Network.player.index; } }
		public NetworkPlayer owner { get { return new NetworkPlayer { index = ownerIndex }; } }
		public static bool operator ==(NetworkViewID a, NetworkViewID b) { return a.id == b.id && a.ownerIndex == b.ownerIndex; }
		public static bool operator !=(NetworkViewID a, NetworkViewID b) { return !(a == b); }
		public override bool Equals(object o) { return o is NetworkViewID && this == (NetworkViewID)o; }
		public override int GetHashCode() { return id * 31 + ownerIndex; }
		public override string ToString() { return "ViewID " + id + " " + ownerIndex; }
	}

	public struct NetworkMessageInfo
	{
		public NetworkPlayer sender;
		public NetworkView networkView;
	}

	/// <summary>What OnSerializeNetworkView writes or reads.</summary>
	public class BitStream
	{
		internal readonly Queue<object> values = new Queue<object>();
		public bool isWriting { get; internal set; }
		public void Serialize(ref int v) { v = Pass(v); }
		T Pass<T>(T v)
		{
			if (isWriting) { values.Enqueue(v); return v; }
			return values.Count > 0 ? (T)values.Dequeue() : v;
		}
	}

	public class NetworkView : Behaviour
	{
		static int nextScene;
		NetworkViewID id = new NetworkViewID { id = 1000 + ++nextScene };
		public Component observed;
		public NetworkStateSynchronization stateSynchronization = NetworkStateSynchronization.ReliableDeltaCompressed;
		public int group;
		public NetworkViewID viewID { get { return id; } set { id = value; } }
		public bool isMine { get { return id.isMine; } }

		public void RPC(string name, RPCMode mode, params object[] args)
		{
			bool toSelf = mode == RPCMode.All || mode == RPCMode.AllBuffered || (mode == RPCMode.Server && Network.isServer);
			bool toOthers = Network.peerType != NetworkPeerType.Disconnected && !(mode == RPCMode.Server && Network.isServer);
			if (toOthers) Network.Sent.Add(new Network.Message { View = id, Name = name, Mode = mode, Args = args, From = gameObject.name });
			if (toSelf) Receive(name, args);
		}

		/// <summary>Host: an RPC arriving for this view; every [RPC] method of that name on its GameObject runs.</summary>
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
						for (int i = 0; i < ps.Length; i++)
							call[i] = i < args.Length ? args[i] : new NetworkMessageInfo { networkView = this, sender = new NetworkPlayer { index = 1 - Network.player.index } };
						try { m.Invoke(c, call); }
						catch (TargetInvocationException e) { Host.Report(e.InnerException, "RPC " + name); }
					}
				}
			}
		}

		internal override void CopyFrom(Component source, Func<object, object> remap)
		{
			NetworkView v = (NetworkView)source;
			observed = (Component)remap(v.observed); stateSynchronization = v.stateSynchronization; group = v.group;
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
			public override string ToString() { return From + "." + Name + "(" + string.Join(", ", Array.ConvertAll(Args ?? new object[0], a => "" + a)) + ") " + Mode; }
		}

		/// <summary>RPCs sent to the other peer, in order.</summary>
		public static readonly List<Message> Sent = new List<Message>();
		public static NetworkPeerType peerType { get; private set; }
		public static bool isServer { get { return peerType == NetworkPeerType.Server; } }
		public static bool isClient { get { return peerType == NetworkPeerType.Client; } }
		public static bool useNat;
		public static int listenPort { get; private set; }
		public static string connectedTo { get; private set; }
		public static NetworkPlayer player { get { return new NetworkPlayer { index = isClient ? 1 : 0 }; } }
		static int nextViewId;

		internal static void Reset() { Sent.Clear(); peerType = NetworkPeerType.Disconnected; listenPort = 0; connectedTo = null; }

		public static NetworkConnectionError InitializeServer(int connections, int port, bool useNat)
		{
			if (peerType != NetworkPeerType.Disconnected) return NetworkConnectionError.AlreadyConnectedToAnotherServer;
			peerType = NetworkPeerType.Server;
			listenPort = port;
			Host.Broadcast("OnServerInitialized");
			return NetworkConnectionError.NoError;
		}
		public static NetworkConnectionError InitializeServer(int connections, int port) { return InitializeServer(connections, port, useNat); }

		public static NetworkConnectionError Connect(string ip, int port)
		{
			if (peerType != NetworkPeerType.Disconnected) return NetworkConnectionError.AlreadyConnectedToAnotherServer;
			peerType = NetworkPeerType.Client;
			connectedTo = ip + ":" + port;
			Host.Broadcast("OnConnectedToServer");
			return NetworkConnectionError.NoError;
		}

		public static void Disconnect() { Disconnect(200); }
		public static void Disconnect(int timeout)
		{
			if (peerType == NetworkPeerType.Disconnected) return;
			peerType = NetworkPeerType.Disconnected;
			connectedTo = null;
			Host.Broadcast("OnDisconnectedFromServer", NetworkDisconnection.Disconnected, true);
		}

		public static NetworkViewID AllocateViewID() { return new NetworkViewID { id = ++nextViewId, ownerIndex = player.index }; }
		/// <summary>Host: a view ID as the other peer's AllocateViewID gives it.</summary>
		public static NetworkViewID OtherPeerViewID() { return new NetworkViewID { id = ++nextViewId, ownerIndex = 1 - player.index }; }

		public static Object Instantiate(Object prefab, Vector3 position, Quaternion rotation, int group)
		{
			Object o = Object.Instantiate(prefab, position, rotation);
			GameObject go = o as GameObject;
			if (go != null && go.networkView != null) go.networkView.viewID = AllocateViewID();
			if (peerType != NetworkPeerType.Disconnected) Sent.Add(new Message { Name = "Instantiate", From = prefab.name, Mode = RPCMode.OthersBuffered, Args = new object[] { position, rotation, group } });
			return o;
		}
	}
}
