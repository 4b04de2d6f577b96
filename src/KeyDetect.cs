/*
 * Shows in a GUI box the name of the last key from a GUI key event whose code is not None, and
 * logs each such key.
 */
using UnityEngine;

public class KeyDetect : MonoBehaviour {
	string ke;
	// Use this for initialization
	void Start () {
		
	}
	
	void OnGUI() { 
        Event e = Event.current;
        if (e.isKey) {
            if(e.keyCode!=KeyCode.None)
            {
            Debug.Log("Detected key code: " + e.keyCode);
            ke = e.keyCode.ToString();
            }
        }
        GUILayout.Box(""+ke);
         
     }
}
