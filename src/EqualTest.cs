using UnityEngine;

public class EqualTest : MonoBehaviour {
	public GameObject homa;
	public GameObject empty;
	GameObject homa2;
	// Use this for initialization
	void Start () {
		// The three stand positions are looked up by full path, so they must still sit under cam
		// 1/camchild when this runs.
		homa2 = GameObject.Find("cam 1");
		
		Transform[] hl = homa.GetComponentsInChildren<Transform>();
		
		// Reparents them under each camchild found among homa's descendants.
		foreach (Transform hr in hl)
		{
			if(hr.name=="camchild")
			{
			GameObject.Find("cam 1/camchild/stndpos1").transform.parent = hr;
			GameObject.Find("cam 1/camchild/stndpos2").transform.parent = hr;
			GameObject.Find("cam 1/camchild/stndpos3").transform.parent = hr;
			}
			print("done");
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
