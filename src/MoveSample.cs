using UnityEngine;

/// <summary>
/// Sample that bobs the cube up one unit and back forever, starting after a short delay.
/// </summary>
public class MoveSample : MonoBehaviour
{
	void Start()
	{				
		//move the cube up 1 then back again. Note how we are passing in a few more arguments than we usually do:
		iTween.MoveBy (gameObject, iTween.Hash ("y", 1, "easeType", "easeInOutExpo", "loopType", "pingPong", "delay", .3));
	}
}
