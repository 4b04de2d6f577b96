using UnityEngine;

/// <summary>
/// Vibration on a pad press: the Android vibrator's pattern (pause, buzz, pause ... in ms).
/// </summary>
public class BB : MonoBehaviour {
	public static void Vibro (long[] pattern) {
		Handheld.Vibrate(pattern);
	}
}
