using UnityEngine;

/// <summary>
/// Hit and blood effects at a point: the scene's Effect holds the two effect prefabs (each an
/// udarieffects that plays its hit sound, may leave a blood decal, and removes itself); Pot puts the
/// hit (sweat) spray there, blood the blood spray, which follows the given bone if there is one.
/// </summary>
public class Effect : MonoBehaviour {
	public GameObject pot;
	public GameObject krov;
	static Effect me;

	void Awake () {
		me = this;
	}

	public static void Pot (Vector3 point) {
		Instantiate(me.pot, point, Quaternion.identity);
	}

	public static void blood (Vector3 point) {
		blood(point, null);
	}

	public static void blood (Vector3 point, Transform parent) {
		GameObject b = (GameObject)Instantiate(me.krov, point, Quaternion.identity);
		b.transform.parent = parent;
	}
}
