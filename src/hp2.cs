using UnityEngine;

/// <summary>
/// Health bar of player2; its width is negative, as it grows leftwards.
/// </summary>
public class hp2 : MonoBehaviour {
	public static Rect hprect;
}
