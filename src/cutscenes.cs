using UnityEngine;

/// <summary>
/// The fight's step: 0 the intro fly-through (testcut), 1 and 2 each fighter's intro, more than 3
/// pause allowed, 5 and more controls shown, 30 time-out, 10000 match over. rnd picks the grab
/// variant (1 or 2).
/// </summary>
public class cutscenes : MonoBehaviour {
	public static int poryadok;
	public static int rnd = 1;
}
