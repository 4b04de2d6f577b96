using UnityEngine;
using System.IO;

/// <summary>
/// The intro movie on the boot screen's logo. It plays only when the expansion file (.obb) that
/// holds the game's data is on the device's storage; when it ends, Quality_Control.Movie turns
/// false and the boot goes on. Without the file OBBNOTALLOW shows its notice instead.
/// </summary>
public class VideoTexture_Lite : MonoBehaviour {
	public static bool OBBAllow;
	public float movieLength = 3f;
	float time;

	void Awake () {
		OBBAllow = ExpansionFile() != null;
	}

	void Update () {
		if (!OBBAllow) return;
		time += Time.deltaTime;
		if (time >= movieLength) {
			Quality_Control.Movie = false;
		}
	}

	// The store puts the main expansion file at
	// <external storage>/Android/obb/<package>/main.<version>.<package>.obb.
	static string ExpansionFile () {
		string storage = System.Environment.GetEnvironmentVariable("EXTERNAL_STORAGE") ?? "/sdcard";
		string folder = Path.Combine(storage, "Android", "obb", Application.bundleIdentifier);
		if (!Directory.Exists(folder)) return null;
		foreach (string file in Directory.GetFiles(folder, "main.*." + Application.bundleIdentifier + ".obb")) {
			if (new FileInfo(file).Length > 0) return file;
		}
		return null;
	}
}
