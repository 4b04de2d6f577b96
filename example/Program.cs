// The start: does the host's part (the Unity player on a phone). It registers the scenes, loads
// the boot scene and runs the game frame by frame; the player's input comes from standard
// input, one command a line, and after each the screen is printed:
//   click X Y    tap at screen pixels (from the top left)
//   press TEXT   tap the button, toggle or cell showing TEXT
//   key K        press key K (a letter, or a Unity KeyCode name) for one frame
//   hold K N     hold key K (or keys together, "D+J") down for N frames
//   drag X1 Y1 X2 Y2 N   a finger down at X1 Y1, moved to X2 Y2 over N frames, lifted there
//   wait N       let N frames pass (50 a second, in real time while hosting or joined)
//   hover NAME   the mouse goes over the object NAME (it gets OnMouseEnter)
//   where NAME   where the object NAME is, how it is turned, and the animator state it plays
//   quit         end
// Options: --lite (the Lite edition), --lang Russian (the phone's language), --scene NAME (start
// in that scene instead of the boot, e.g. "iTween samples", "Web posters", "Debug", "Network test").
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		bool lite = Array.IndexOf(args, "--lite") >= 0;
		int lang = Array.IndexOf(args, "--lang"), scene = Array.IndexOf(args, "--scene");
		if (lang >= 0 && lang + 1 < args.Length) Application.systemLanguage = (SystemLanguage)Enum.Parse(typeof(SystemLanguage), args[lang + 1], true);
		// The phone's external storage, where the store puts the expansion file.
		if (Environment.GetEnvironmentVariable("EXTERNAL_STORAGE") == null)
			Environment.SetEnvironmentVariable("EXTERNAL_STORAGE", Path.Combine(AppContext.BaseDirectory, "sdcard"));
		// Web requests go to a local server: the one in HTTP_PROXY, or 127.0.0.1:8080 without one,
		// never to the hosts that the scripts name.
		if (Environment.GetEnvironmentVariable("HTTP_PROXY") == null && Environment.GetEnvironmentVariable("http_proxy") == null)
			HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:8080");
		Host.LogWriter = line => Console.WriteLine("  log: " + line);

		Player.RealTime = () => Joined;
		Scenes.Register(lite);
		Host.LoadScene(scene >= 0 && scene + 1 < args.Length ? args[scene + 1] : "Start");
		Host.Frame();
		Console.WriteLine(Player.Show());
		Settle();

		bool any = false;
		string line;
		while (!Host.QuitRequested && (line = NextLine()) != null)
		{
			line = line.Trim();
			if (line == "" || line.StartsWith("#")) continue;
			any = true;
			Console.WriteLine("> " + line);
			if (!Run(line)) break;
			Console.WriteLine(Player.Show());
		}
		// With no input at all the player taps Start on the licence notice, if it is shown.
		if (!any && !Host.QuitRequested && Player.Find(Application.systemLanguage == SystemLanguage.Russian ? "Начать" : "Start") != null)
		{
			Console.WriteLine("> press Start (the licence notice)");
			Player.Press(Application.systemLanguage == SystemLanguage.Russian ? "Начать" : "Start");
			Settle();
		}
		PlayerPrefs.Save();
		if (Host.QuitRequested) Console.WriteLine("== quit");
		return 0;
	}

	// Runs frames until the screen has not changed for 5 s (at most 30 s), printing it
	// whenever the scene changes.
	static void Settle()
	{
		string last = Player.Show(), scene = Application.loadedLevelName;
		int still = 0;
		for (int i = 0; i < 1500 && still < 250 && !Host.QuitRequested; i++)
		{
			Host.Frame();
			string now = Player.Show();
			if (Application.loadedLevelName != scene) { scene = Application.loadedLevelName; Console.WriteLine(now); }
			still = Strip(now) == Strip(last) ? still + 1 : 0;
			last = now;
		}
		Console.WriteLine(last);
	}

	static bool Joined { get { return Network.peerType != NetworkPeerType.Disconnected; } }
	static Task<string> reading;

	// The player's next line. While this copy hosts or joins a network game, the game runs on in
	// real time until the line comes, as on a phone, so that the other copy is answered.
	static string NextLine()
	{
		reading = reading ?? Task.Run(Console.ReadLine);
		while (Joined && !Host.QuitRequested && !reading.Wait((int)(Host.FrameTime * 1000))) Host.Frame();
		string line = Host.QuitRequested ? null : reading.Result;
		reading = null;
		return line;
	}

	static string Strip(string shown) { return shown.Substring(shown.IndexOf(')') + 1); }

	static bool Run(string line)
	{
		string[] w = line.Split(new[] { ' ' }, 2);
		string rest = w.Length > 1 ? w[1].Trim() : "";
		switch (w[0])
		{
			case "quit": return false;
			case "click":
				string[] xy = rest.Split(' ');
				Player.Tap(float.Parse(xy[0]), float.Parse(xy[1]));
				break;
			case "press":
				if (!Player.Press(rest)) Console.WriteLine("  (nothing on screen shows \"" + rest + "\")");
				break;
			case "key":
				Player.Key((KeyCode)Enum.Parse(typeof(KeyCode), rest, true));
				break;
			case "hold":
				string[] kn = rest.Split(' ');
				Player.Hold(Array.ConvertAll(kn[0].Split('+'), k => (KeyCode)Enum.Parse(typeof(KeyCode), k, true)), int.Parse(kn[1]));
				break;
			case "drag":
				float[] p = Array.ConvertAll(rest.Split(' '), float.Parse);
				Player.Drag(p[0], p[1], p[2], p[3], (int)p[4]);
				break;
			case "wait":
				Player.Wait(rest == "" ? 50 : int.Parse(rest));
				break;
			case "hover":
				GameObject over = GameObject.Find(rest);
				if (over != null) over.SendMessage("OnMouseEnter", SendMessageOptions.DontRequireReceiver);
				else Console.WriteLine("  (no object \"" + rest + "\")");
				Host.Frame();
				break;
			case "where":
				GameObject at = GameObject.Find(rest);
				Animator an = at == null ? null : at.GetComponent<Animator>();
				string state = null;
				if (an != null && an.runtimeAnimatorController != null)
					foreach (string n in an.runtimeAnimatorController.States.Keys) if (an.GetCurrentAnimatorStateInfo(0).IsName(n)) state = n;
				Console.WriteLine(at == null ? "  (no object \"" + rest + "\")" : "  " + rest + " at " + at.transform.position + ", turned " + at.transform.eulerAngles + (state == null ? "" : ", playing " + state));
				break;
			default:
				Console.WriteLine("  commands: click X Y, press TEXT, key K, hold K N, drag X1 Y1 X2 Y2 N, wait N, hover NAME, where NAME, quit");
				break;
		}
		return true;
	}
}
