/*
 * Gives each fighter a blob shadow from a projector when real-time shadows are unsupported or
 * Projector_shadow is set. The two prefab copies face down, follow their fighter's hips, and
 * switch on one after the other as the cutscene counter passes 0 and 1. When real-time shadows are
 * available, the copies are destroyed instead.
 */
using UnityEngine;
public class shadowmanager : MonoBehaviour {
	public GameObject shadow1;
	public GameObject shadow2;
	private Animator anim1;
	private Animator anim2;
	private GameObject s1;
	public  bool Projector_shadow;
	private Vector3 cs1;
	private Vector3 cs2;
	private Transform hips1;
	private Transform hips2;
	private Projector proj1;
	private Projector proj2;
	void Start () {
		anim1 = GameObject.Find("player1").GetComponent<Animator>();
		anim2 = GameObject.Find("player2").GetComponent<Animator>();
		// The shadow1 and shadow2 fields are overwritten with the new copies, so from here on they
		// refer to scene objects, not prefabs.
		shadow1 = (GameObject)Instantiate(shadow1,new Vector3(0,0,0) , new Quaternion());
		shadow1.transform.rotation = Quaternion.Euler(new Vector3(90,0,0));
		shadow2 = (GameObject)Instantiate(shadow2,new Vector3(0,0,0) , new Quaternion());
		shadow2.transform.rotation = Quaternion.Euler(new Vector3(90,0,0));
		// These starting hip heights serve as the floor reference for the shadows' lowest height.
		cs1 = anim1.GetBoneTransform(HumanBodyBones.Hips).position;
		cs2 = anim2.GetBoneTransform(HumanBodyBones.Hips).position;
		hips1 = anim1.GetBoneTransform(HumanBodyBones.Hips);
		hips2 = anim2.GetBoneTransform(HumanBodyBones.Hips);
		proj1 = shadow1.GetComponent<Projector>();
		proj2 = shadow2.GetComponent<Projector>();
		if (!SystemInfo.supportsShadows || Projector_shadow) {
			if(light)
			{
				// The light on this object, if there is one, is disabled, and the flag is forced
				// on so that Update moves the projectors.
				light.enabled = false;
			}
			Projector_shadow = true;
		}
		else {
			Destroy (shadow1);
			Destroy (shadow2);
		}
	}
	void Update () {
		if(Viborpers.rejim == "surv" && !anim2){
				anim2 = GameObject.Find("player2").GetComponent<Animator>();
				// cs2 keeps the original opponent's starting height after a replacement.
				hips1 = anim1.GetBoneTransform(HumanBodyBones.Hips);
				hips2 = anim2.GetBoneTransform(HumanBodyBones.Hips);
				}
		if(Projector_shadow)
		{
			// The shadow height never drops more than 0.2 below the starting hip height: with
			// cs1.y at 1.0 and the hips at 0.6, the shadow sits at 0.8.
			shadow1.transform.position = new Vector3(hips1.position.x , Mathf.Clamp(hips1.position.y,cs1.y - 0.2f,Mathf.Infinity), hips1.position.z);
			shadow2.transform.position = new Vector3(hips2.position.x , Mathf.Clamp(hips2.position.y,cs2.y - 0.2f,Mathf.Infinity), hips2.position.z);
			if(cutscenes.poryadok > 0)
			{
				proj1.enabled = true;
			}
			else
			{
				proj1.enabled = false;
			}
			if(cutscenes.poryadok > 1)
			{
				proj2.enabled = true;
			}
			else
			{
				proj2.enabled = false;
			}
		}
	}
}
