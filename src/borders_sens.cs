using UnityEngine;

/// <summary>
/// Helper drawings of the control borders, shown when sens is on.
/// </summary>
public class borders_sens : MonoBehaviour {
	public static bool sens;
}
