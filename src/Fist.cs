using UnityEngine;

/// <summary>
/// The block states that the fighter's style allows (blok adds them).
/// </summary>
public class Fist : MonoBehaviour {
	public static void Add (string state) {
	}
}
