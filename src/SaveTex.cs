/*
 * On start writes TT as JPG bytes to persiki/Meshes under the data path, named Prefix plus Name.
 */
using UnityEngine;
using System.IO;

public class SaveTex : MonoBehaviour {
	public Texture2D TT;
	public string Prefix;
	public string Name;
	void Start () {
		File.WriteAllBytes(Application.dataPath + "/persiki/Meshes/" + Prefix+Name +".jpg", TT.EncodeToJPG());
	}
	void Update () {
	}
}
