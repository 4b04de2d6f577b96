using UnityEngine;

public class SampleInfo : MonoBehaviour
{
	/// <summary>
	/// Immediate-mode GUI, so the label and link button are rebuilt on every GUI pass.
	/// </summary>
	void OnGUI()
	{
		//just providing some basic info and making a button that takes you to the iTween home page for more info:
		GUILayout.Label ("iTween can spin, shake, punch, move, handle audio, fade color and transparency \nand much more with each task needing only one line of code.");
		// The horizontal group keeps the text and the link button on one row; Begin and End must
		// stay paired.
		GUILayout.BeginHorizontal ();
		GUILayout.Label ("iTween works with C#, JavaScript and Boo. For full documentation and examples visit:");
		if (GUILayout.Button ("http://itween.pixelplacement.com"))
			Application.OpenURL ("http://itween.pixelplacement.com");	
		GUILayout.EndHorizontal ();
	}
}
