using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The block states that the local fighter's fighting style allows, as blok hands them on: the
/// whole set at each step of the fight, and again each one while it plays. Each is kept once.
/// </summary>
public class Fist : MonoBehaviour {
	public static List<string> states = new List<string>();

	public static void Add (string state) {
		if (!states.Contains(state)) states.Add(state);
	}
}
