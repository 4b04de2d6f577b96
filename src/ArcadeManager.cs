using UnityEngine;

/// <summary>
/// Arcade mode: poryadok is the stage (7 is the last), GooFromMenu starts the next stage,
/// Block holds it back.
/// </summary>
public class ArcadeManager : MonoBehaviour {
	public static int poryadok;
	public static bool GooFromMenu;
	public static bool Block = true;
}
