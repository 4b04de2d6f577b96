/*
 * Draws a texture in a fixed 100-pixel GUI square. After half a second it keeps spinning the
 * texture about the square's centre by an angle that grows on every OnGUI call.
 */
using UnityEngine;

public class RotateArrowScript : MonoBehaviour {

	public Texture2D tex;
	public float rSpeed = 0.01f;

	float angle;
	float iniAngle;
	Rect mainRect;
	Vector3 centerRotateOfGUI;

	float time;

	void Start(){
		mainRect = new Rect(250, 250, 100, 100);
		centerRotateOfGUI = new Vector2(
				mainRect.x + (mainRect.width / 2), 
				mainRect.y + (mainRect.height / 2));
	}

	void Update(){
		// With the default rSpeed of 0.01, the step is -0.05 degrees per call.
		angle = (-5) * rSpeed;
	}

	void OnGUI(){
		time += Time.deltaTime;
		if (time > .5f) {
						iniAngle += angle;
						GUIUtility.RotateAroundPivot (iniAngle, centerRotateOfGUI);
				}
		GUI.DrawTexture (mainRect, tex);
	}	
}
