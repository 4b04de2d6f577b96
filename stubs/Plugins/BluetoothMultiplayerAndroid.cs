// Stand-in for the Android Bluetooth multiplayer plugin and the phone's Bluetooth (a device): a
// plain stand-in that keeps the adapter's state and raises the plugin's events. Bluetooth is off
// by default; a test (the device's owner) may switch it on or pick a device.
using System;
using UnityEngine;

public class BluetoothDevice
{
	public string name = "";
	public string address = "";
}

public static class BluetoothMultiplayerAndroidManager
{
	public static event Action onBluetoothListeningStartedEvent;
	public static event Action<BluetoothDevice> onBluetoothConnectedToServerEvent;
	public static event Action<BluetoothDevice> onBluetoothDevicePickedEvent;

	internal static void ListeningStarted() { if (onBluetoothListeningStartedEvent != null) onBluetoothListeningStartedEvent(); }
	internal static void ConnectedToServer(BluetoothDevice d) { if (onBluetoothConnectedToServerEvent != null) onBluetoothConnectedToServerEvent(d); }

	/// <summary>The device: the player picked this device in the system's device list.</summary>
	public static void DevicePicked(BluetoothDevice d) { if (onBluetoothDevicePickedEvent != null) onBluetoothDevicePickedEvent(d); }
}

public static class BluetoothMultiplayerAndroid
{
	/// <summary>The device: whether the phone's Bluetooth is on.</summary>
	public static bool BluetoothEnabled;
	public static bool Initialized { get; private set; }
	public static bool Listening { get; private set; }
	public static bool Discoverable { get; private set; }
	public static string ConnectedTo { get; private set; }
	static bool verbose;

	public static bool Init(string uuid)
	{
		Guid g;
		Initialized = Guid.TryParse(uuid, out g);
		return Initialized;
	}
	public static void SetVerboseLog(bool on) { verbose = on; }
	public static bool IsBluetoothEnabled() { return BluetoothEnabled; }

	public static bool RequestDiscoverable(int seconds)
	{
		Discoverable = BluetoothEnabled && seconds > 0;
		Log("RequestDiscoverable " + seconds);
		return Discoverable;
	}

	public static bool InitializeServer(int port)
	{
		if (!Initialized || !BluetoothEnabled) return false;
		Listening = true;
		Log("listening on " + port);
		BluetoothMultiplayerAndroidManager.ListeningStarted();
		return true;
	}

	public static bool Connect(string address, int port)
	{
		if (!Initialized || !BluetoothEnabled) return false;
		ConnectedTo = address;
		Log("connected to " + address);
		BluetoothMultiplayerAndroidManager.ConnectedToServer(new BluetoothDevice { address = address });
		return true;
	}

	public static bool Disconnect() { bool was = ConnectedTo != null || Listening; ConnectedTo = null; return was; }
	public static bool StopListen() { bool was = Listening; Listening = false; return was; }

	static void Log(string s) { if (verbose) Debug.Log("Bluetooth: " + s); }
}
