// The web posters and FPS statistics (J30), the debug and network test scripts (J31) and the
// iTween samples (J32), each in the example's scene of its own, and the arena decorations (J31) in
// the fight. HTTP goes to a local server acting as the proxy, so the hosts that the scripts name
// are never reached.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;

public class MiscTests : GameTest
{
	/// <summary>A local HTTP proxy: answers each absolute URL from Routes (404 if missing) with
	/// Status, and records the requests ("METHOD url body").</summary>
	sealed class Proxy : IDisposable
	{
		readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		readonly IWebProxy saved = HttpClient.DefaultProxy;
		public readonly Dictionary<string, string> Routes = new Dictionary<string, string>();
		public readonly List<string> Requests = new List<string>();
		public int Status = 200;

		public Proxy()
		{
			listener.Start();
			HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
			new Thread(() =>
			{
				try { while (true) { TcpClient c = listener.AcceptTcpClient(); ThreadPool.QueueUserWorkItem(_ => Answer(c)); } }
				catch (SocketException) { }
				catch (ObjectDisposedException) { }
			}) { IsBackground = true }.Start();
		}

		void Answer(TcpClient client)
		{
			using (client)
			using (NetworkStream s = client.GetStream())
			{
				StringBuilder head = new StringBuilder();
				while (!head.ToString().EndsWith("\r\n\r\n")) { int b = s.ReadByte(); if (b < 0) return; head.Append((char)b); }
				string[] lines = head.ToString().Split("\r\n"), first = lines[0].Split(' ');
				int length = 0;
				foreach (string l in lines) if (l.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase)) length = int.Parse(l.Substring(15).Trim());
				byte[] body = new byte[length];
				for (int n = 0, r; n < length && (r = s.Read(body, n, length - n)) > 0; n += r) { }
				lock (Requests) Requests.Add(first[0] + " " + first[1] + " " + Encoding.UTF8.GetString(body));
				string answer;
				int status = Routes.TryGetValue(first[1], out answer) ? Status : 404;
				byte[] reply = Encoding.UTF8.GetBytes(answer ?? "");
				s.Write(Encoding.ASCII.GetBytes("HTTP/1.1 " + status + " Answer\r\nContent-Length: " + reply.Length + "\r\nConnection: close\r\n\r\n"));
				s.Write(reply);
			}
		}

		public int Count(string prefix) { lock (Requests) return Requests.FindAll(r => r.StartsWith(prefix, StringComparison.Ordinal)).Count; }

		public void Dispose()
		{
			listener.Stop();
			HttpClient.DefaultProxy = saved;
		}
	}

	const string Stats = "POST http://stats.example/UF/FPS.php";
	static string Texture(string poster) { return GameObject.Find(poster).renderer.sharedMaterial.mainTexture.name; }
	static string FpsKey { get { return "ID : " + SystemInfo.deviceModel + "  Web posters"; } }

	[Fact]
	public void PostersShowTheirWebPictureAndOpenTheLinkAndTheFpsIsPostedOncePerDeviceAndLevel()
	{
		using (Proxy web = new Proxy())
		{
			web.Routes["http://posters.example/UF/news1.png"] = "picture";
			web.Routes["http://posters.example/UF/news1.txt"] = " https://shop.example/item\n";
			web.Routes["http://stats.example/UF/FPS.php"] = "ok";
			Start(scene: "Web posters");
			Assert.True(Player.WaitFor(() => Texture("poster1") == "http://posters.example/UF/news1.png", 5));
			// news2.png is not there: the poster keeps its stand picture.
			Assert.True(Player.WaitFor(() => Texture("poster2") == "stand", 5));
			GameObject.Find("poster1").SendMessage("OnMouseEnter");
			Assert.True(Player.WaitFor(() => Host.OpenedUrls.Count > 0, 5));
			Assert.Equal(new[] { "https://shop.example/item" }, Host.OpenedUrls);

			Assert.True(Player.WaitFor(() => PlayerPrefs.HasKey(FpsKey), 15));
			Player.Wait(100);
			Assert.Equal(1, web.Count(Stats));
			Assert.Contains("FPS=FPS%3A+FPS+50+Mathf+FPS%3A+50&Location=Location%3A+Web+posters", web.Requests.Find(r => r.StartsWith(Stats)));
			// The program starts again: this device and level were posted already.
			Start(scene: "Web posters");
			Player.Wait(700);
			Assert.Equal(1, web.Count(Stats));
		}
	}

	[Fact]
	public void PostersOpenOnlyWebLinksThatDownloaded()
	{
		using (Proxy web = new Proxy())
		{
			web.Routes["http://posters.example/UF/news1.txt"] = "javascript:alert(1)";
			Start(scene: "Web posters");
			Host.Frame();
			GameObject.Find("poster1").SendMessage("OnMouseEnter");
			GameObject.Find("poster2").SendMessage("OnMouseEnter");
			Assert.True(Player.WaitFor(() => web.Count("GET http://posters.example/UF/news2.txt") == 1, 5));
			Player.Wait(20);
			Assert.Equal(1, web.Count("GET http://posters.example/UF/news1.txt"));
			Assert.Empty(Host.OpenedUrls);
		}
	}

	[Fact]
	public void AFailedFpsUploadIsNotRecordedAndIsSentAgainOnTheNextRun()
	{
		using (Proxy web = new Proxy())
		{
			web.Routes["http://stats.example/UF/FPS.php"] = "down";
			web.Status = 500;
			Start(scene: "Web posters");
			Assert.True(Player.WaitFor(() => web.Count(Stats) == 1, 15));
			Player.Wait(100);
			Assert.False(PlayerPrefs.HasKey(FpsKey));
			Assert.Equal(1, web.Count(Stats));
			web.Status = 200;
			Start(scene: "Web posters");
			Assert.True(Player.WaitFor(() => PlayerPrefs.HasKey(FpsKey), 15));
			Assert.Equal(2, web.Count(Stats));
		}
	}

	[Fact]
	public void DebugScriptsShowInfoLogKeysCastRaysAndListTextures()
	{
		Start(scene: "Debug");
		List<Ray> rays = new List<Ray>();
		Physics.RaycastHandler = (ray, distance) => { rays.Add(ray); return null; };
		Host.Frame();
		Assert.Contains("box      \"VideoCardName: " + SystemInfo.graphicsDeviceName + "\"", Shown());
		Assert.Contains("box      \"MaxTextureSize: 4096\"", Shown());
		Assert.Contains("OperatingSystem: " + SystemInfo.operatingSystem, Host.Log);
		Assert.Contains("LightmapFar-0", Host.Log);
		Assert.True(Network.isServer);

		Player.Key(KeyCode.F5);
		Assert.Contains("Detected key code: F5", Host.Log);
		Assert.Contains("box      \"F5\"", Shown());
		Vector3 aim = GameObject.Find("test").transform.position - GameObject.Find("raytest").transform.position;
		Assert.True(rays.Count >= 2 && Vector3.Angle(rays[rays.Count - 1].direction, aim) < 0.1f);
		Assert.Contains(GUI.Drawn, it => it.Kind == "Texture" && it.Text == "[salt_7]");
		List<string> listed = ((TexturesCheck)UnityEngine.Object.FindObjectOfType(typeof(TexturesCheck))).all.ConvertAll(t => t.name);
		listed.Sort(StringComparer.Ordinal);
		Assert.Equal(new[] { "Obuv", "Rotate", "salt_7", "test" }, listed);
		Assert.True(File.Exists(Path.Combine(Application.dataPath, "persiki/Meshes/debug_salt_7.jpg")));

		Transform cube = GameObject.Find("Rotate").transform;
		float turned = cube.eulerAngles.y;
		Assert.Equal(100, GUI.Drawn.Find(it => it.Text == "[tex]").Rect.width);
		Player.Wait(50);
		Assert.InRange(cube.eulerAngles.y - turned, 29.9f, 30.1f);
		Assert.InRange(GUI.Drawn.Find(it => it.Text == "[tex]").Rect.width, 101, 105);
	}

	[Fact]
	public void TwoCopiesOfTheNetworkTestJoinAndTheServersNetworkedCopyAndCounterReachTheOther()
	{
		// The other copy is the example in a process of its own, with its own PlayerPrefs; it hosts.
		ProcessStartInfo info = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true };
		foreach (string arg in new[] { Path.Combine(AppContext.BaseDirectory, "Example.dll"), "--scene", "Network test" }) info.ArgumentList.Add(arg);
		info.Environment["PLAYERPREFS_FILE"] = Path.Combine(Dir, "other-prefs.txt");
		BlockingCollection<string> shown = new BlockingCollection<string>();
		using (Process other = Process.Start(info))
		{
			other.OutputDataReceived += (o, e) => { if (e.Data != null) shown.Add(e.Data); };
			other.BeginOutputReadLine();
			try
			{
				other.StandardInput.WriteLine("press Create server");
				string line;
				while (shown.TryTake(out line, 20000) && line != "  box      \"init\"") { }
				Assert.Equal("  box      \"init\"", line);

				Start(scene: "Network test");
				Host.Frame();
				Player.Press("Connect");
				Assert.Contains("box      \"conn\"", Shown());
				Assert.True(InRealTime(() => GameObject.Find("ins(Clone)") != null));
				other.StandardInput.WriteLine("press bool");
				Assert.True(InRealTime(() => Shown().Contains("box      \"3\"")));
			}
			finally
			{
				Network.Disconnect();
				other.StandardInput.WriteLine("quit");
				if (!other.WaitForExit(5000)) other.Kill();
			}
		}
	}

	/// <summary>Runs frames at their real pace, as the other copy does, until the condition holds (at most 5 s).</summary>
	static bool InRealTime(Func<bool> condition)
	{
		for (int i = 0; i < 250 && !condition(); i++) { Thread.Sleep(20); Host.Frame(); }
		return condition();
	}

	static Animator Anim(string name) { return GameObject.Find(name).GetComponent<Animator>(); }

	[Fact]
	public void FighterDebugScriptsTheServoPanelSync3AndArenaDecorationsDoWhatTheySay()
	{
		Start(scene: "Debug");
		// A second camchild in the "cam" rig: the stands go under each in turn, and stay in the last.
		Transform second = new GameObject("camchild").transform;
		second.parent = GameObject.Find("cam").transform;
		Host.Frame();
		Animator a1 = Anim("player1"), a2 = Anim("player2");
		Assert.Same(second, GameObject.Find("stndpos3").transform.parent);
		// player1 walks and jabs on the fight's keys: player2 follows it, and its name is printed as it ends.
		Input.KeyDown(KeyCode.D);
		Player.Wait(5);
		Assert.True(a1.GetFloat("vperedfl") > 0.6f && a2.GetFloat("vperedfl") == a1.GetFloat("vperedfl"));
		Input.KeyUp(KeyCode.D);
		Player.Key(KeyCode.Y);
		Assert.True(Player.WaitFor(() => a2.GetNextAnimatorStateInfo(0).IsName("jab-left-v2"), 1));
		Assert.True(Player.WaitFor(() => Host.Log.Contains("jab-left-v2"), 2));
		a2.Play("jab-left-v2");
		Player.Wait(55);
		Assert.True(a2.GetNextAnimatorStateInfo(0).IsName("Idle"));
		// A hit outside a block counts in full, and is not charged again by the block; a hit while
		// blocking counts a quarter.
		jizni.health = 80;
		Host.Frame();
		a1.Play("Base Layer.blokst");
		Host.Frame();
		Assert.Contains("button   \"Health: 80\"", Shown());
		jizni.health = 60;
		Host.Frame();
		Assert.Contains("button   \"Health: 75\"", Shown());
		Assert.True(a1.GetBool("pol2") && a1.GetBool("blok"));
		Player.Key(KeyCode.U);
		Assert.NotNull(GameObject.Find("udar(Clone)"));

		// The RPC panel: servertest joins the other phone's server, servotest's RPCs (its button's and
		// the other phone's) set its animator, and a client answers each.
		Start(scene: "RPC test");
		Host.Frame();
		TcpListener server = OtherPhoneServes();
		Player.Press("Connect");
		Assert.Contains("box      \"conn\"", Shown());
		GameObject panel = GameObject.Find("rpc test");
		panel.networkView.Receive("bal");
		Player.Press("float");
		Assert.True(Anim("rpc test").GetBool("bool") && Anim("rpc test").GetFloat("float") == 1);
		Assert.Contains(Network.Sent, m => m.Name == "stoped");
		server.Stop();

		BootToMenu();
		Arena("br", "sold", "nature");
		Player.Wait(50);
		Assert.Equal(30 - 13, GameObject.Find("ptici").transform.position.x, 0);
		GameObject sun = GameObject.Find("sun");
		sun.renderer.isVisible = false;
		sun.SendMessage("OnBecameInvisible");
		Assert.False(GameObject.Find("solnce").renderer.enabled);
		sun.renderer.isVisible = true;
		sun.SendMessage("OnBecameVisible");
		Assert.True(GameObject.Find("solnce").renderer.enabled);

		Application.LoadLevel("ring");
		Player.Wait(2);
		Transform martin = GameObject.Find("Martin").transform, bag = GameObject.Find("grusha").transform;
		Assert.True(Vector3.Angle(martin.forward, bag.position - martin.position) < 1);
		Assert.True(Anim("Martin").GetBool("rast"));
		bag.position += new Vector3(3, 0, 0);
		Host.Frame();
		Assert.False(Anim("Martin").GetBool("rast"));

		Application.LoadLevel("graves");
		Player.Wait(150);
		Light fire = GameObject.Find("ogon").light;
		float range = fire.range;
		Host.Frame();
		Assert.NotEqual(range, fire.range);
		Vector3 skull = GameObject.Find("skull").transform.position, p2 = startgame.player2.transform.position;
		Assert.True(Mathf.Abs(skull.x - p2.x) < 1.5f && skull.y - p2.y > -1.5f && skull.y - p2.y < 3.5f);

		// A multiplayer fight's server sends each fighter's controller by its name once the rounds
		// begin, and a fighter takes the controller of the name that comes.
		Viborpers.rejim = "mult";
		Network.InitializeServer(2, 25000);
		Application.LoadLevel("123");
		Player.Wait(100);
		Assert.DoesNotContain(Network.Sent, m => m.Name == "seri");
		Assert.True(Player.WaitFor(() => cutscenes.poryadok > 5, 40));
		Host.Frame();
		Assert.Contains(Network.Sent, m => m.Name == "seri" && m.From == "player2" && (string)m.Args[0] == Anim("player2").runtimeAnimatorController.name);
		Anim("player2").runtimeAnimatorController = new RuntimeAnimatorController { name = "other" };
		startgame.player2.networkView.Receive("seri", Anim("player1").runtimeAnimatorController.name);
		Assert.Same(Anim("player1").runtimeAnimatorController, Anim("player2").runtimeAnimatorController);
	}

	[Fact]
	public void ITweenSamplesMoveAndRotateTheirCubesWithTheKeysOfTheirHashes()
	{
		Start(scene: "iTween samples");
		Transform mover = GameObject.Find("MoveSample").transform, rocker = GameObject.Find("RotateSample").transform;
		// Frame i ends at 0.02 (i + 1) s.
		List<float> y = new List<float>(), tilt = new List<float>();
		for (int i = 0; i < 125; i++)
		{
			Host.Frame();
			y.Add(mover.position.y);
			tilt.Add(Vector3.Angle(rocker.up, Vector3.up));
		}
		// Up one unit after a 0.3 s delay, then back (pingPong).
		Assert.Equal(0, y[13]);
		Assert.InRange(y.IndexOf(y.Max()), 60, 70);
		Assert.InRange(y.Max(), 0.999f, 1);
		Assert.True(y.GetRange(110, 12).Min() < 0.001f);
		Assert.Equal(-3, mover.position.x);
		// A quarter turn about x after 0.4 s, overshooting (easeInOutBack), then back; and wandering.
		Assert.Equal(0, tilt[18]);
		Assert.InRange(tilt.Max(), 95, 105);
		Assert.True(tilt.GetRange(115, 10).Min() < 0.5f);
		Assert.True(Vector3.Angle(rocker.right, Vector3.right) < 0.01f);
		Vector3 p = rocker.position;
		Assert.True(p.magnitude > 0.1f && Mathf.Max(Mathf.Abs(p.x), Mathf.Max(Mathf.Abs(p.y), Mathf.Abs(p.z))) <= 2);

		Player.Press("http://itween.pixelplacement.com");
		Assert.Equal(new[] { "http://itween.pixelplacement.com" }, Host.OpenedUrls);
	}
}
