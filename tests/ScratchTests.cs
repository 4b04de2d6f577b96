using System;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class ScratchTests : GameTest
{
	readonly ITestOutputHelper o;
	public ScratchTests(ITestOutputHelper o) { this.o = o; }
	[Fact]
	public void Scratch()
	{
		BootToMenu();
		Viborpers.p1 = "br"; Viborpers.p2 = "sold"; Viborpers.rejim = "odin";
		Application.LoadLevel("ring");
		Player.WaitFor(() => Application.loadedLevelName == "ring", 2);
		Player.WaitFor(() => Timer.start, 40);
		Animator a2 = startgame.player2.GetComponent<Animator>();
		valter_rec rec = startgame.player2.GetComponent<valter_rec>();
		rec.target = startgame.player1.transform;
		rec.enabled = true;
		Host.Log.Clear();
		for (int k = 0; k < 5; k++) { Host.Frame(); o.WriteLine("hits " + a2.GetInteger("hits") + " " + a2.GetInteger("hits2") + " p1 " + startgame.player1.transform.position + " p2 " + startgame.player2.transform.position + " en " + rec.enabled); }
		foreach (string l in Host.Log) if (l.StartsWith("Error")) o.WriteLine(l);
	}
}
