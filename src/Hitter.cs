using UnityEngine;

/// <summary>
/// Marks a limb that may strike: salterfalls keeps the "hit" tag only on objects that have one.
/// </summary>
public class Hitter : MonoBehaviour {
}
