/*
 * Makes this object drift around the player it is parented under. time starts at 3, so a target
 * point is picked on the first frame. A new target is then picked every 0.5 s, within ±1 in x and
 * z and -1 to 3 in y of that player. An inner point eases toward the target, and the object eases
 * toward that point. Repos switches the followed player.
 */
using UnityEngine;

public class skulls : MonoBehaviour {
	
	Vector3 fir;
	Vector3 sec;
    Transform Base;
	Transform player1;
	Transform player2;
	float time = 3f;
	// Use this for initialization
	void Start () {
		
		player1 = GameObject.Find("player1").transform;
		player2 = GameObject.Find("player2").transform;
      if(transform.IsChildOf(player1))  Base = player1;
	  
        else Base = player2;
	}
	
	// Update is called once per frame
	void Update () {
		time += Time.deltaTime;
        fir = Vector3.Lerp(fir, sec, Time.deltaTime*2);
		transform.position = Vector3.Lerp (transform.position, fir,Time.deltaTime*3);
		if (time>0.5f) {
			sec = new Vector3(Base.position.x+Random.Range(-1f,1f),Base.position.y+Random.Range(-1f,3f),Base.position.z+Random.Range(-1f,1f));	
			time = 0;
				}
	}
	void Repos(Transform pos) {
		Base = pos;
			}
}
