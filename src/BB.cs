using UnityEngine;

/// <summary>
/// Vibration on a pad press.
/// </summary>
public class BB : MonoBehaviour {
	public static void Vibro (long[] pattern) {
	}
}
