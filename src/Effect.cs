using UnityEngine;

/// <summary>
/// Hit and blood effects at a point.
/// </summary>
public class Effect : MonoBehaviour {
	public static void Pot (Vector3 point) {
	}

	public static void blood (Vector3 point) {
	}

	public static void blood (Vector3 point, Transform parent) {
	}
}
