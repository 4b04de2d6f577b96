using UnityEngine;

/// <summary>
/// The fight's step and its sequencer: 0 the intro fly-through (testcut), 1 and 2 each fighter's
/// intro, more than 3 pause allowed, 5 and more controls shown, 30 time-out, 10000 match over.
/// startgame hides both fighters; in step 1 and 2 this brings that fighter on and starts its intro
/// (star for securcatch/teckcatch, cut1 every frame for saltercut, which ends step 1); a fighter
/// with no intro passes its step at once. At step 3 the camera goes back to its place and the first
/// round is set up (startup), and the step moves on to 4. rnd picks the grab variant (1 or 2).
/// </summary>
public class cutscenes : MonoBehaviour {
	public static int poryadok;
	public static int rnd = 1;
	int shown;

	void Update () {
		rnd = Random.Range(1, 3);
		if (poryadok == 1 || poryadok == 2) {
			GameObject pers = poryadok == 1 ? startgame.player1 : startgame.player2;
			// saltercut checks step 1 only, so it is player1's intro.
			bool salter = poryadok == 1 && pers.GetComponent<saltercut>() != null;
			if (shown != poryadok) {
				shown = poryadok;
				pers.SetActive(true);
				foreach (Renderer r in pers.GetComponentsInChildren<Renderer>()) {
					r.enabled = true;
				}
				if (pers.GetComponent<securcatch>() != null || pers.GetComponent<teckcatch>() != null) {
					pers.SendMessage("star");
				}
				else if (!salter) {
					poryadok++;
				}
			}
			if (salter) {
				pers.SendMessage("cut1");
			}
		}
		if (poryadok == 3) {
			poryadok = 4;
			CCamera.Reset = true;
			GameObject.Find("Levelmanager").SendMessage("startup");
		}
	}
}
