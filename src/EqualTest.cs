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
		GameObject s1 = GameObject.Find("cam 1/camchild/stndpos1"), s2 = GameObject.Find("cam 1/camchild/stndpos2"), s3 = GameObject.Find("cam 1/camchild/stndpos3");
		
		Transform[] hl = homa.GetComponentsInChildren<Transform>();
		
		// Reparents them under each camchild found among homa's descendants in turn, so they end
		// under the last one.
		foreach (Transform hr in hl)
		{
			if(hr.name=="camchild")
			{
			s1.transform.parent = hr;
			s2.transform.parent = hr;
			s3.transform.parent = hr;
			}
			print("done");
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
