/*
 * Checks the bike game's main menu in scene 1: first-start defaults, the quit dialog, the delayed
 * load of the ride, the sound toggle, outside links, and the map and about windows drawn with GUI
 * calls. Menu() looks up MainMenuScript on MainMenu on each call, so it always matches the scene
 * built last.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BikeMenuTests
{
	static MainMenuScript Menu() { return Play.Get<MainMenuScript>("MainMenu"); }

	[Fact]
	public void FirstStartLocksTheBikesOnceAndTheBestScoreShows()
	{
		Play.Start("bike", 1);
		Assert.Equal("true", PlayerPrefs.GetString(GameControl.HARLEY_RED_LOCKED_KEY));
		Assert.Equal(0, PlayerPrefs.GetInt(GameControl.COINS_KEY, -1));
		Assert.Equal("0", Play.Get<Text>("Highscore").text);

		// Rebuilding without clearing prefs shows that the start-up defaults apply only when
		// nothing is stored: the coins stay 7 and 42 is shown.
		PlayerPrefs.SetInt(GameControl.COINS_KEY, 7);
		PlayerPrefs.SetInt(GameControl.BEST_SCORE_KEY, 42);
		Scenes.Build("bike", 1);
		Host.Frame();
		Assert.Equal(7, PlayerPrefs.GetInt(GameControl.COINS_KEY));
		Assert.Equal("42", Play.Get<Text>("Highscore").text);
	}

	[Fact]
	public void EscapeOpensAndClosesTheQuitDialog()
	{
		Play.Start("bike", 1);
		GameObject quit = Play.Find("QuitDialog"), menu = Play.Find("MenuObjects");
		Host.Key(KeyCode.Escape);
		Host.Frame();
		Assert.True(quit.activeSelf);
		Assert.False(menu.activeSelf);
		Host.Key(KeyCode.Escape);
		Host.Frame();
		Assert.False(quit.activeSelf);

		Host.Key(KeyCode.Escape);
		Host.Frame();
		Menu().BtnQuitNo();
		Assert.False(quit.activeSelf);
		Assert.True(menu.activeSelf);
		Menu().BtnQuitYes();
		Assert.True(Host.QuitRequested);
	}

	[Fact]
	public void PlayShowsTheLoadingScreenAndLoadsTheRideThreeSecondsLater()
	{
		Play.Start("bike", 1);
		Play.Find("MainMenu").SendMessage("BtnPlayClick");
		Assert.True(Play.Get<AudioSource>("MainMenu").isPlaying);
		// The ride, scene 2, loads between 2.9 and 3.1 seconds after Play is pressed.
		Play.Run(2.9f);
		Assert.True(Play.Drew("LoadingBg"));
		Assert.Equal(1, Application.loadedLevel);
		Play.Run(0.2f);
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void SoundTogglesThePrefTheListenerAndTheIcons()
	{
		Play.Start("bike", 1);
		// Each press flips the sound: the SOUND pref, the listener volume and the visible icon go
		// to off, then back to on.
		Menu().BtnSoundClick();
		Assert.Equal(0, PlayerPrefs.GetInt("SOUND"));
		Assert.Equal(0, AudioListener.volume);
		Assert.False(GameControl.GetInstance().VolumeOn);
		Assert.True(Play.Find("btnSoundOff").activeSelf);
		Assert.False(Play.Find("btnSoundOn").activeSelf);
		Menu().BtnSoundClick();
		Assert.Equal(1, PlayerPrefs.GetInt("SOUND"));
		Assert.Equal(1, AudioListener.volume);
		Assert.True(Play.Find("btnSoundOn").activeSelf);
	}

	[Fact]
	public void LinksOpenAndShareShares()
	{
		Play.Start("bike", 1);
		foreach (string button in new[] { "BtnMoreClick", "BtnRateClick", "BtnfbClick", "beeAdventure", "KillerShark", "BtnShareClick" })
			Play.Find("MainMenu").SendMessage(button);
		Assert.Equal(5, Host.Events.Count(e => e.StartsWith("open url: https://")));
		Assert.Contains(Host.Events, e => e.StartsWith("share: VR Traffic Bike Racer https://"));
	}

	[Fact]
	public void ZoomOutTweensThePlayButtonAndMapMenuPlayLoadsTheMenu()
	{
		Play.Start("bike", 1);
		Play.Field(Menu(), "AnimPlayBtn", false);
		Menu().ZoomOutButton();
		Play.Run(1.1f);
		Assert.True((bool)Play.Field(Menu(), "AnimPlayBtn"));

		Host.Events.Clear();
		// The click is queued before MapMenu runs. Because Host.Gui is counted first, index drawn
		// is MapMenu's first draw, the 220-square button at (132,112) that holds (140,120) and
		// loads scene 1.
		Host.Click(140, 120);
		int drawn = Host.Gui.Count;
		Menu().MapMenu();
		Assert.Equal(new Rect(132, 112, 220, 220).ToString(), Host.Gui[drawn].rect.ToString());
		Play.Run(0.1f);
		Assert.Contains("scene loaded: 1", Host.Events);

		drawn = Host.Gui.Count;
		Menu().ShowAboutWindow();
		Assert.Equal("AboutUs", Host.Gui[drawn].text);
	}
}
