using UnityEngine;

/// <summary>
/// The player's hold on this fighter. Survive switches it off to take control away while it reruns
/// the fighters' Start for a new opponent, and leaves it off on the ghost opponent. Switched off, the
/// fighter lets go of the stick and pads: its input parameters go back to rest (as TutorShadow's do
/// when it stops), so no move held or queued carries over; switched on, its controller's input
/// reaches it again.
/// </summary>
public class auido : MonoBehaviour {

	void OnDisable () {
		Animator anim = GetComponent<Animator>();
		anim.SetFloat("vperedfl", 0.5f);
		anim.SetFloat("vniz", 0);
		anim.SetInteger("hits", 0);
		anim.SetInteger("hits2", 0);
	}
}
