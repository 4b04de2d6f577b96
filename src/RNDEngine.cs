/*
 * Picks random array elements; integer Random.Range excludes its upper bound, so each index from 0
 * to Length-1 can come up, and an empty array throws.
 */
using UnityEngine;

public class RNDEngine : MonoBehaviour {
	
	static int val;
	static float time = 1;
	static int LastId;
	public static void FixedUpdate () {
	}
	public static int Value(params int[] RND) {
		return RND[Random.Range(0,RND.Length)];
	}
	
	
	
	
	public static string Value(string[] RND) {
		return RND[Random.Range(0,RND.Length)];
	}
	public static float Value(float[] RND) {
		return RND[Random.Range(0,RND.Length)];
	}
	
	
	
	public static Vector3 Value(Vector3[] RND) {
		return RND[Random.Range(0,RND.Length)];
	}
	
	
	
	
	
	public static Vector3 LateValue(Vector3[] RND) {
		// A new index is drawn only after 0.2 s of real time without a call, with up to three
		// redraws to avoid the last one.
		if(time<Time.realtimeSinceStartup-0.2f){
			val=Random.Range(0,RND.Length);
			if(LastId==val){
				val=Random.Range(0,RND.Length);
				if(LastId==val){
					val=Random.Range(0,RND.Length);
					if(LastId==val){
						val=Random.Range(0,RND.Length);
					}
				}
			}
		}
		time=Time.realtimeSinceStartup;
		LastId=val;
		return RND[val];
	}
}
