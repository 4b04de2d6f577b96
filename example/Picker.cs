// The menu scene's fighter and arena picker (Viborpers, or Viborpers_Lite), which the lobby opens
// and which sends the network picks through its own NetworkView.
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>The picker with its fighter portraits (grid cells), arena cards, the locked
	/// picture and the VS splash prefabs (the fighters' portraits, then the VS logo at 10).</summary>
	static void Picker(bool lite)
	{
		GameObject go = Build.Obj("Viborpers");
		go.AddComponent<NetworkView>();
		string[] fighters = { "salt", "ment", "secur", "br", "capo", "random", "muay", "sold", "teck", "random" };
		Texture2D[] boyci = new Texture2D[fighters.Length];
		GameObject[] vs = new GameObject[11];
		for (int i = 0; i < vs.Length; i++)
		{
			vs[i] = Build.Obj(i < 10 ? "PersVS " + fighters[i] : "VS logo");
			Build.GuiTex(vs[i], new Rect(0, 0, 0, 0));
			Host.Prefab(vs[i]);
			if (i < 10) boyci[i] = Build.Tex(fighters[i]);
		}
		List<Texture> karti = new List<Texture>();
		foreach (string arena in new[] { "123", "roof", "poedaa", "most", "nature", "ring", "stal", "graves", "8stars" }) karti.Add(Build.Tex(arena));
		MonoBehaviour picker = lite ? (MonoBehaviour)go.AddComponent<Viborpers_Lite>() : go.AddComponent<Viborpers>();
		dynamic v = picker;
		v.boyci = boyci;
		v.karti = karti;
		v.vs_boyci = vs;
		v.VSClick = Host.Prefab(Build.Obj("VSClick"));
		Build.Fill(picker);
	}
}
