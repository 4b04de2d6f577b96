using UnityEngine;

/// <summary>
/// On the fighter; Survive disables it to take control away and enables it to give it back.
/// </summary>
public class auido : MonoBehaviour {
}
