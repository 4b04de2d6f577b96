using UnityEngine;

/// <summary>
/// Helper drawings of the control borders (a setting, nastoykigui's risunki): the zones around the
/// punch and kick pads that a swipe or press must reach (sens11, sens12, sens21, sens22, placed by
/// the pads) are drawn while sens is on and left transparent, still working, while it is off.
/// </summary>
public class borders_sens : MonoBehaviour {
	public static bool sens;
	GUITexture[] borders;

	void Start () {
		borders = new GUITexture[] {GameObject.Find("sens11").guiTexture, GameObject.Find("sens12").guiTexture,
			GameObject.Find("sens21").guiTexture, GameObject.Find("sens22").guiTexture};
	}

	void Update () {
		foreach (GUITexture b in borders) {
			b.color = new Color(b.color.r, b.color.g, b.color.b, sens ? .35f : 0);
		}
	}
}
