/*
 * Receives the server-initialized message and does nothing with it.
 */
using UnityEngine;

public class servermenu : MonoBehaviour {
	void OnServerInitialized()
	{
		
	}
		
}
