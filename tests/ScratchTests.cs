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
		BootToMenu(true);
		Viborpers.p1 = "salt"; Viborpers.p2 = "br"; Viborpers.rejim = "odin";
		Application.LoadLevel("123_Lite");
		Player.WaitFor(() => Application.loadedLevelName == "123_Lite", 2);
		Player.WaitFor(() => Timer.start, 40);
		Animator a1 = startgame.player1.GetComponent<Animator>(), a2 = startgame.player2.GetComponent<Animator>();
		for (int k = 0; k < 10; k++) { Player.Wait(10); o.WriteLine(Time.time + " por " + cutscenes.poryadok + " " + a1.GetCurrentAnimatorStateInfo(0).nameHash + " " + a1.GetCurrentAnimatorStateInfo(0).IsName("Base.Idle") + " " + a2.GetCurrentAnimatorStateInfo(0).IsName("Base.Idle")); }
		foreach (string l in Host.Log) if (l.StartsWith("Error")) o.WriteLine(l);
	}
}
