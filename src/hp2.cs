using UnityEngine;

/// <summary>
/// Health bar of player2 (on a network client, of the opponent): anchored at its outer (right)
/// end, so its width is negative, down to minus a third of the screen at full health.
/// </summary>
public class hp2 : MonoBehaviour {
	public static Rect hprect;
	public Texture2D bar;
	Animator anim;

	void Start () {
		hprect = new Rect(Screen.width / 2 + Screen.width / 20 + Screen.width / 3f, Screen.height / 20, 0, Screen.height / 25);
	}

	void Update () {
		if (!anim) anim = GameObject.Find(Network.isClient ? "player1" : "player2").GetComponent<Animator>();
		hprect.width = Mathf.Lerp(hprect.width, -Screen.width / 3f * anim.GetFloat("hp") / 100, Time.deltaTime * 5);
	}

	void OnGUI () {
		GUI.DrawTexture(hprect, bar);
	}
}
