// The scenes the scripts load, as the host registers them: each builder creates only the
// objects that the scripts look up, with their scripts and inspector fields.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>The edition: Quality_Control.LiteVersion in the boot scene.</summary>
	public static bool Lite;

	public static void Register(bool lite)
	{
		Lite = lite;
		Host.RegisterScene("Start", Boot);
		Host.RegisterScene("Mainmenu2", () => Menu(false));
		Host.RegisterScene("Mainmenu2_Lite", () => Menu(true));
		FightScene.Register();
		RegisterExtra();
		RegisterModes();
	}

	/// <summary>The boot screen: "Loading...", the logo with its intro movie, the fade overlay, the
	/// expansion-file notice and the music player, which stays for the whole game.</summary>
	static void Boot()
	{
		GameObject cam = Build.Obj("Main Camera", tag: "MainCamera");
		cam.AddComponent<Camera>();
		Build.GuiText(Build.Obj("load"));
		GameObject logo = Build.Obj("LOGO", position: new Vector3(0.5f, 0.5f, 0));
		Build.GuiTex(logo, new Rect(-128, -128, 256, 256));
		Build.Add<VideoTexture_Lite>(logo);
		GameObject fade = Build.Obj("Fade", position: new Vector3(0, 0, 10));
		Build.GuiTex(fade, new Rect(0, 0, 0, 0), "black");
		Build.Add<DisplayEF>(fade);
		Build.Add<Quality_Control>(Build.Obj("Quality"), q => q.LiteVersion = Lite);
		GameObject obb = Build.Obj("OBB", position: new Vector3(0.5f, 0.5f, 0));
		// Blank until OBBNOTALLOW puts its notice (TT) on it.
		Build.GuiTex(obb, new Rect(-Screen.width / 2, -Screen.height / 2, Screen.width, Screen.height)).texture = null;
		Build.Add<OBBNOTALLOW>(obb);
		// Tagged, so that zvuk leaves the music's volume to MusicPlugin.
		GameObject music = Build.Obj("Music", tag: "music");
		AudioClip theme = Build.Clip("Main theme");
		music.AddComponent<AudioSource>().clip = theme;
		music.AddComponent<NetworkView>();
		Build.Add<MusicPlugin>(music, m =>
		{
			m.MainMenuTheme = theme;
			m.InGameTracks = new[] { Build.Clip("The Reptiles - Storm Wind", 150), Build.Clip("Fight track 2", 150), Build.Clip("Fight track 3", 150) };
		});
	}

	/// <summary>The main menu: the camera that glides between viewpoints, the menu buttons (GUI
	/// textures tagged "menuitem" with their scripts), and the windows they open.</summary>
	static void Menu(bool lite)
	{
		GameObject cam = Build.Obj("Main Camera", tag: "MainCamera");
		cam.AddComponent<Camera>();
		Build.Add<Camerago>(cam);
		// The quit and multiplayer viewpoints (5, 2) lie within 5 units of the first, which the
		// camera passes on its way to them (vihod, multipleer).
		for (int i = 1; i <= 8; i++)
		{
			GameObject pos = Build.Obj("campos" + i, position: new Vector3(i == 2 || i == 5 ? 10 + i / 2 : i * 10, 2, 0));
			pos.transform.forward = Quaternion.Euler(0, i * 45, 0) * Vector3.forward;
		}
		Build.Add<zvuk>(Build.Obj("zvuk"));
		SetupScreens(lite);
		if (!lite) Modes();

		// After the setup screens: singlePlayer.Start hides the submenu buttons their Start finds.
		Build.Add<singlePlayer>(Item("singlePlayer"));
		if (lite) Build.Add<arcade_Lite>(Item("arcade"));
		else Build.Add<arcade>(Item("arcade"));
		GameObject avtori = Item("avtori");
		Build.Add<avtory>(avtori);
		Build.Add<avtoriii>(avtori).enabled = false;
		GameObject mult = Item("multipleer");
		mult.AddComponent<NetworkView>();
		Build.Add<broadCASTLAN>(mult, b => b.broadcastIP = "127.0.0.1");
		if (lite)
		{
			Build.Add<multipleer_Lite>(mult);
			Build.Add<multwin_Lite>(mult).enabled = false;
		}
		else
		{
			Build.Add<multipleer>(mult);
			Build.Add<multwin>(mult).enabled = false;
		}
		GameObject nastroyki = Item("nastroyki");
		// Enabled in the scene and first on the object: its Start reads the saved settings and its
		// Update names the control modes, then nastr closes it.
		Build.Add<nastoykigui>(nastroyki);
		Build.Add<nastr>(nastroyki);
		// After the settings, whose Awake reads the saved language that russian.cs's Awake uses.
		Build.Add<russian>(Build.Obj("language"));
		Build.Add<odin>(Item("odin"));
		GameObject vihodObj = Item("vihod");
		Build.Add<vihod>(vihodObj);
		Build.Add<gui>(vihodObj).enabled = false;
		Build.Add<backMenu>(Item("back"));
		Build.Add<tutorial>(Item("tutorial"));
		Build.Add<survi>(Item("survival"));

		GameObject windows = Build.Obj("windows");
		// The Lite menu answers Survival with the buy window (arcade_Lite).
		if (!lite) Build.Add<SurvWindow>(windows);
		Build.Add<tutwin>(windows);
		if (lite)
		{
			Build.Add<BuyMenu>(windows);
			Build.Add<BuyButton>(windows);
		}
		// On its own object: it destroys it once "never show again" is kept.
		else Build.Add<RateUs>(Build.Obj("RateUs"));

		GameObject fights = Build.Obj("FightNum", tag: "menuitem", position: new Vector3(0.5f, 0.5f, 0));
		Build.GuiTex(fights, new Rect(0, 0, 0, 0));
		Build.GuiText(fights);
		Build.Add<FightNum>(fights);
	}

	/// <summary>A menu button: a GUI texture tagged "menuitem" (its colour is the button's fade).</summary>
	static GameObject Item(string name)
	{
		GameObject go = Build.Obj(name, tag: "menuitem", position: new Vector3(0.5f, 0.5f, 0));
		Build.GuiTex(go, new Rect(0, 0, 0, 0));
		return go;
	}
}
