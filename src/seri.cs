/*
 * Shows currentHealth in a box, adds 3 to it per button click, and syncs it through the network
 * view.
 */
using UnityEngine;

public class seri : MonoBehaviour {

	int health;
	int currentHealth;
	// Use this for initialization
	void Start () {
	
	}
	
	void OnGUI(){
		GUI.Box (new Rect(430,300,150,50),""+currentHealth);
		if (GUI.Button (new Rect (1000,300,150,50), "bool")) {
			currentHealth+=3;}
	}

    public void OnSerializeNetworkView(BitStream stream, NetworkMessageInfo info) {
			print("dgdfg");
		// The writing side sends currentHealth, and the reading side takes the received value.
		if (stream.isWriting) {
			
			health=currentHealth;
			stream.Serialize(ref health);
		}else{

			stream.Serialize(ref health);
			currentHealth=health;
		}
	}
}
