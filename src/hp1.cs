using UnityEngine;

/// <summary>
/// Health bar of player1 (on a network client, of its own fighter, as gamemanage_Lite counts them):
/// a third of the screen wide at full health, anchored at its outer (left) end, easing to the
/// fighter's hp.
/// </summary>
public class hp1 : MonoBehaviour {
	public static Rect hprect;
	public Texture2D bar;
	Animator anim;

	void Start () {
		hprect = new Rect(Screen.width / 2 - Screen.width / 20 - Screen.width / 3f, Screen.height / 20, 0, Screen.height / 25);
	}

	void Update () {
		// Found again when missing, as player2 is replaced in survival.
		if (!anim) anim = GameObject.Find(Network.isClient ? "player2" : "player1").GetComponent<Animator>();
		hprect.width = Mathf.Lerp(hprect.width, Screen.width / 3f * anim.GetFloat("hp") / 100, Time.deltaTime * 5);
	}

	void OnGUI () {
		GUI.DrawTexture(hprect, bar);
	}
}
