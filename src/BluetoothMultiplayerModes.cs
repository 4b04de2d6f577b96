/*
 * Byte-backed enum naming a Bluetooth multiplayer role: none, server or client.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public enum BluetoothMultiplayerModes : byte {
    None,
    Server,
    Client
}
