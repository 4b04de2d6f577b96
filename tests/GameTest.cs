// Each test starts the program afresh: the game's static state as it is when the program
// starts, the engine stand-in reset, its own PlayerPrefs file and phone storage, and the
// example's scenes registered. The engine is one per process, so tests run one at a time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
	static readonly List<KeyValuePair<FieldInfo, object>> initial = Snapshot();
	protected readonly string Dir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

	static List<KeyValuePair<FieldInfo, object>> Snapshot()
	{
		List<KeyValuePair<FieldInfo, object>> list = new List<KeyValuePair<FieldInfo, object>>();
		foreach (Assembly a in new[] { typeof(Quality_Control).Assembly, typeof(iTween).Assembly, typeof(Scenes).Assembly, typeof(GameObject).Assembly })
			foreach (Type t in a.GetTypes())
			{
				if (t.IsGenericTypeDefinition) continue;
				bool engine = t.Assembly == typeof(GameObject).Assembly;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsLiteral && !f.IsInitOnly && (!engine || f.IsPublic) && !f.Name.Contains("<"))
						list.Add(new KeyValuePair<FieldInfo, object>(f, Copy(f.GetValue(null))));
			}
		return list;
	}

	static object Copy(object v)
	{
		if (v is Array) return ((Array)v).Clone();
		if (v is IList && v.GetType().IsGenericType) return Activator.CreateInstance(v.GetType(), v);
		return v;
	}

	/// <summary>Starts the program: the boot scene of the edition given is loaded.</summary>
	protected void Start(bool lite = false, bool expansionFile = true, string scene = "Start")
	{
		Directory.CreateDirectory(Dir);
		Restart();
		if (expansionFile)
		{
			string obb = Path.Combine(Dir, "sdcard", "Android", "obb", Application.bundleIdentifier);
			Directory.CreateDirectory(obb);
			File.WriteAllText(Path.Combine(obb, "main.1." + Application.bundleIdentifier + ".obb"), "data");
		}
		Environment.SetEnvironmentVariable("EXTERNAL_STORAGE", Path.Combine(Dir, "sdcard"));
		Scenes.Register(lite);
		Host.LoadScene(scene);
	}

	/// <summary>The program stops and starts again; PlayerPrefs stay, as on the phone.</summary>
	protected void Restart()
	{
		Host.Reset();
		foreach (var kv in initial) kv.Key.SetValue(null, Copy(kv.Value));
		PlayerPrefs.FilePath = Path.Combine(Dir, "prefs.txt");
		Application.dataPath = Path.Combine(Dir, "data");
	}

	/// <summary>Runs the boot and taps Start on the licence notice if it shows, up to the menu.</summary>
	protected void BootToMenu(bool lite = false)
	{
		Start(lite);
		string menu = lite ? "Mainmenu2_Lite" : "Mainmenu2";
		Assert.True(Player.WaitFor(() => Application.loadedLevelName == menu || Player.Find("Start") != null, 20));
		if (Application.loadedLevelName != menu) Player.Press("Start");
		Assert.True(Player.WaitFor(() => Application.loadedLevelName == menu, 5));
		Assert.True(Player.WaitFor(() => DisplayEF.Loading, 5));
	}

	protected static string Shown() { return string.Join("\n", Player.Screen()); }

	/// <summary>A fighter's animator (startgame's, while the intro keeps the fighter hidden).</summary>
	protected static Animator A(int n)
	{
		GameObject p = GameObject.Find("player" + n) ?? (n == 1 ? startgame.player1 : startgame.player2);
		return p.GetComponent<Animator>();
	}

	/// <summary>The setup screens' last step, as their Load does it: the picks and the mode, then the arena.</summary>
	protected static void Arena(string p1, string p2, string level = "123", string rejim = "odin")
	{
		Viborpers.p1 = p1; Viborpers.p2 = p2; Viborpers.rejim = rejim;
		Application.LoadLevel(level);
		Assert.True(Player.WaitFor(() => Application.loadedLevelName == level, 1));
	}

	/// <summary>Up to the round's clock running.</summary>
	protected static void ToRound() { Assert.True(Player.WaitFor(() => Timer.start, 40)); }

	protected static void KO(int loser)
	{
		A(loser).SetFloat("hp", 0);
		Assert.True(Player.WaitFor(() => gamemanage_Lite.Lock, 1));
	}

	/// <summary>The in-fight menu's pause button (blank, at the top centre).</summary>
	protected static void TapPause() { Player.Tap(Screen.width / 2, Screen.height / 7 + Screen.width / 40); }

	/// <summary>The menu loads again, as after a fight, with a kept value changed.</summary>
	protected static void MenuWith(string key, int value)
	{
		PlayerPrefs.SetInt(key, value);
		Application.LoadLevel("Mainmenu2");
		Player.Wait(2);
	}

	TcpListener otherServer;

	/// <summary>The other phone's server, on this machine at the game's port: a joining copy's
	/// connection reaches it, and the test delivers the other phone's RPCs itself.</summary>
	protected TcpListener OtherPhoneServes()
	{
		otherServer = new TcpListener(IPAddress.Loopback, 25000);
		otherServer.Start();
		return otherServer;
	}

	public void Dispose()
	{
		Host.Reset();
		if (otherServer != null) otherServer.Stop();
		try { Directory.Delete(Dir, true); } catch (IOException) { }
	}
}
