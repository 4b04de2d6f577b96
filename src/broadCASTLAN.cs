using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Announces this game's server on the local network and lists the servers others announce.
/// </summary>
public class broadCASTLAN : MonoBehaviour {
	public List<ServerL> Servers = new List<ServerL>();

	public void Start2 () {
	}

	public void StartReceivingIP () {
	}

	public void Decline () {
	}
}
