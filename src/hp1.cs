using UnityEngine;

/// <summary>
/// Health bar of player1.
/// </summary>
public class hp1 : MonoBehaviour {
	public static Rect hprect;
}
