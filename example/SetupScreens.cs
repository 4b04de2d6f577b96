// The menu's fight-setup screens (Viborpers, Viborpers_Lite in the Lite edition): the fighter
// portraits of the grid, the arena cards, and the VS screen's prefabs (two portraits and the VS
// logo, tagged by the script as it spawns them; the VS click).
using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>The grid's cells in the order of ChooseFi and Names (5 and 9 are the random picks).</summary>
	static readonly string[] Fighters = { "salt", "ment", "secur", "br", "capo", "random", "muay", "sold", "teck", "random" };
	/// <summary>The arena cards in the order of the level names that Update gives kartinom.</summary>
	static readonly string[] Arenas = { "123", "roof", "poedaa", "most", "nature", "ring", "stal", "graves", "8stars" };

	/// <summary>Built before singlePlayer, whose Start hides the submenu items (arcade, odin) that
	/// the setup screens' Start looks up.</summary>
	static void SetupScreens(bool lite)
	{
		GameObject go = Build.Obj("Viborpers");
		go.AddComponent<NetworkView>();
		Texture2D[] boyci = Array.ConvertAll(Fighters, Build.Tex);
		List<Texture> karti = new List<Texture>(Array.ConvertAll(Arenas, a => (Texture)Build.Tex(a)));
		GameObject[] vs = new GameObject[11];
		for (int i = 0; i < vs.Length; i++)
		{
			GameObject p = Build.Obj(i < 10 ? "vs_" + Fighters[i] : "VS");
			Build.GuiTex(p, new Rect(0, 0, 0, 0));
			vs[i] = Host.Prefab(p);
		}
		GameObject click = Build.Obj("VSClick");
		click.AddComponent<AudioSource>().clip = Build.Clip("VS click", 2);
		Host.Prefab(click);
		if (lite) Build.Add<Viborpers_Lite>(go, v => { v.boyci = boyci; v.karti = karti; v.vs_boyci = vs; v.VSClick = click; });
		else Build.Add<Viborpers>(go, v => { v.boyci = boyci; v.karti = karti; v.vs_boyci = vs; v.VSClick = click; });
	}
}
