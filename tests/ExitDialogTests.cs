/*
 * Checks the exit dialog of the bike game's scene 0. Escape draws a box and sets timeScale to 0, a
 * click at (560,330) removes the box and restores 1, and a click at (350,320) requests quit.
 */
using UnityEngine;
using Xunit;

// The tests share the engine stand-in's static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ExitDialogTests
{
	[Fact]
	public void EscapeShowsTheDialogNoHidesItYesQuits()
	{
		Play.Start("bike", 0);
		Assert.DoesNotContain(Host.Gui, d => d.kind == "box");
		Assert.Equal(1, Time.timeScale);

		Host.Key(KeyCode.Escape);
		Host.Frame();
		Assert.Contains(Host.Gui, d => d.kind == "box");
		Assert.Equal(0, Time.timeScale);

		Host.Click(560, 330);
		Host.Frame();
		Host.Frame();
		Assert.DoesNotContain(Host.Gui, d => d.kind == "box");
		Assert.False(Host.QuitRequested);
		Assert.Equal(1, Time.timeScale);

		Host.Key(KeyCode.Escape);
		Host.Frame();
		Host.Click(350, 320);
		Host.Frame();
		Assert.True(Host.QuitRequested);
	}
}
