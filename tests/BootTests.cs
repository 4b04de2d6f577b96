using UnityEngine;
using Xunit;

public class BootTests : GameTest
{
	[Fact]
	public void BootReachesTheMenuWithItsButtons()
	{
		Start();
		Host.Frame();
		Assert.Contains("Loading...", Shown());
		Assert.True(Player.WaitFor(() => Player.Find("Start") != null, 20));
		Player.Press("Start");
		Assert.True(Player.WaitFor(() => Application.loadedLevelName == "Mainmenu2", 5));
		Host.Frame();
		Assert.Contains("button   \"Single player\"", Shown());
		Assert.Contains("button   \"Quit\"", Shown());
	}
}
