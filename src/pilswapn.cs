/*
 * Spawns effect prefabs at this object's position. It chooses pil, water-splash or grass effects
 * by the name of the collider touched, with a cooldown of time seconds. In Post mode it spawns pil
 * repeatedly every Post_time seconds instead. On the Bip01 Spine3 bone, touching pil during a
 * catch or Ulet animation notifies the camera and sends Ill upward.
 */
using UnityEngine;

public class pilswapn : MonoBehaviour {
public GameObject pil;
public GameObject brizgi;
public GameObject gras;
private float tim;
private bool hit;
public float time=0.5f;
private float dtime=0.5f;
private Transform player1;
private Transform player2;
private Animator anim;
public bool Post;
public float Post_time=0.5f;
private GameObject Cam;
void Start () {
player1=GameObject.Find("player1").transform;
player2=GameObject.Find("player2").transform;
// Takes the Animator from whichever of player1 or player2 this object sits under.
if(transform.IsChildOf(player1)){
anim=player1.GetComponent<Animator>();
}else{
anim=player2.GetComponent<Animator>();
}
// While Cam is missing, findcam searches for it again once a second.
InvokeRepeating("findcam",0f,1f);
Cam = GameObject.FindGameObjectWithTag("MainCamera");

}
void findcam(){
if (!Cam)
		{	Cam = GameObject.FindGameObjectWithTag("MainCamera");


		}

}
void Update () {
tim+=Time.deltaTime;
dtime += Time.deltaTime;
// dtime starts at 0.5, so with the default Post_time the first spawn happens on the first frame.
if(Post && dtime>Post_time){
GameObject CloneActor = null;
CloneActor = (GameObject) Instantiate(pil,transform.position,new Quaternion(0f, 0f, 0f, 0f));
if(Quality_Control.GraphLevel==2){
			// At quality level 2, the spawned pil child's emission drops to one particle.
			GameObject.Find(CloneActor.name+"/pil").particleEmitter.minEmission = 1f;
			GameObject.Find(CloneActor.name+"/pil").particleEmitter.maxEmission = 1f;
			}
			tim=0f;
			dtime = 0f;

}
}
void OnCollisionEnter( Collision collision  )
{
foreach(ContactPoint contact in collision.contacts) {
Collider col = contact.otherCollider;
// The hit is re-armed only when the contact is at least 0.4 away and the cooldown has passed.
if(Vector3.Distance(transform.position,contact.point)>=0.4f && tim>=time){
hit=false;
}
if(name=="Bip01 Spine3" && !hit && col.name=="pil"){
if(anim.GetCurrentAnimatorStateInfo(0).IsTag("catch") || anim.GetCurrentAnimatorStateInfo(0).IsTag("Ulet")){
Cam.SendMessage("message",0.8f);
hit = true;		
SendMessageUpwards("Ill");	
}
}
// Checked in order: pil and water need quality above 2, grass spawns at any level.
if(tim>=time && col.name=="pil" && !Post && Quality_Control.GraphLevel>2){

GameObject CloneActor = null;
CloneActor = (GameObject) Instantiate(pil,transform.position,new Quaternion(0f, 0f, 0f, 0f));
tim=0;
}
else if(tim>=time && col.name=="water" && Quality_Control.GraphLevel>2){

GameObject CloneActor = null;
CloneActor = (GameObject) Instantiate(brizgi,transform.position,new Quaternion(0f, 0f, 0f, 0f));
tim=0;

}
else if(tim>=time && col.name=="grass"){

GameObject CloneActor = null;
CloneActor = (GameObject) Instantiate(gras,transform.position,new Quaternion(0f, 0f, 0f, 0f));
tim=0;

}
}
}
}
