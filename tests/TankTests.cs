/*
 * Checks the tank game: the menu in scene 0 with its panels, ads and links, the demo and tutorial
 * in scene 1, and missions 1 to 6, each loaded as the scene of the same number. Tank starts a
 * scene with cleared prefs, and Press sends a button's method name, with an optional argument, to
 * the ButtonClick object. Hit reports one Bullet_AP collision per hit, and Kill adds four hits and
 * waits for the enemy to be destroyed. Statics on ads_home, control_Manager, EnemyHealth and
 * DemoScript are read or set directly.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TankTests
{
	static void Tank(int scene) { Play.Start("tank", scene); }

	static void Hit(string tank, int times)
	{
		for (int i = 0; i < times; i++) Host.Collide(Play.Find(tank), "Bullet_AP", false);
	}

	static void Press(string method, string arg = null) { Play.Find("ButtonClick").SendMessage(method, arg); }

	static bool Shown(string name) { return Play.Find(name).activeInHierarchy; }

	static void Kill(string enemy)
	{
		Hit(enemy, 4);
		// Waiting 1.4 seconds lets the destruction from the fourth hit finish before the next
		// enemy or check.
		Play.Run(1.4f);
	}

	[Fact]
	public void TheMenuStartsHiddenAndItsButtonsSwitchPanelsAndAds()
	{
		// The splash flag is static and outlives a test, so it is cleared here to see the splash
		// ad on this start.
		ads_home.splashShown = false;
		Tank(0);
		Assert.True(Play.Happened("ad: splash"));
		Assert.All(Host.Objects.Select(g => g.GetComponent<Text>()).Where(t => t != null && t.name != "LoadText"), t => Assert.False(t.enabled));
		Assert.False(Shown("SettingPanel"));
		foreach (string button in new[] { "Play", "Enter", "MissionButton" })
		{
			Press(button);
			Host.Frame();
			Assert.True(Shown("MissionPanel") && !Shown("MenuPanel"));
			Press(button == "Enter" ? "BackButton2" : "BackButton");
			Host.Frame();
			Assert.True(Shown("MenuPanel") && !Shown("MissionPanel"));
		}

		// With the splash already shown, a second start logs only the load, an interstitial and a
		// top banner.
		Tank(0);
		Assert.Equal(new[] { "scene loaded: 0", "ad: interstitial", "ad: banner at top" }, Host.Events);
		Press("Setting");
		Assert.True(Shown("SettingPanel"));
		Host.Events.Clear();
		// While the settings panel is up, Enter, more and share switch no panel and open nothing:
		// only a top banner is logged and MenuPanel stays.
		Press("Enter");
		Press("more");
		Press("share");
		Host.Frame();
		Assert.Equal(new[] { "ad: banner at top" }, Host.Events);
		Assert.True(Shown("MenuPanel"));
		Press("SettingOff");
		Press("more");
		Assert.StartsWith("open url: https://", Host.Events.Last());
	}

	[Fact]
	public void TheSettingsFlagEndsWithTheMenuItWasSetIn()
	{
		Tank(0);
		Press("Setting");
		Press("Mission1Start");
		Play.Run(1);
		Press("Menu");
		Play.Run(2 * Host.Step);
		Press("Enter");
		Host.Frame();
		Assert.True(Shown("MissionPanel"));
	}

	[Theory]
	[InlineData(1)]
	[InlineData(2)]
	[InlineData(3)]
	[InlineData(4)]
	[InlineData(5)]
	[InlineData(6)]
	public void AMissionStartShowsItsTitleAndTheLoadingBarThenLoads(int mission)
	{
		Tank(0);
		Press("Mission" + mission + "Start");
		Assert.True(Play.Get<Text>("mission" + mission).enabled && Play.Get<Text>("mission" + mission + "Objective").enabled && Play.Get<Text>("loading").enabled);
		Assert.True(Shown("LoadingBar") && Shown("LoadImage") && !Shown("MissionPanel"));
		var percents = new List<string>();
		// LoadText is sampled each frame until the mission's scene loads, and 50% must be among
		// the samples.
		while (Application.loadedLevel == 0)
		{
			Host.Frame();
			if (Application.loadedLevel == 0) percents.Add(Play.Get<Text>("LoadText").text);
		}
		Assert.Contains("50%", percents);
		Assert.Equal(mission, Application.loadedLevel);
	}

	[Fact]
	public void LevelButtonsLoadTheirLevels()
	{
		Tank(0);
		Press("Level_2");
		Play.Run(0.5f);
		Assert.Equal(2, Application.loadedLevel);
		Tank(0);
		Press("Level_1");
		Play.Run(0.5f);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void SoundAndMusicStoreTheirInvertedFlagsAndFireSoundFollows()
	{
		Tank(2);
		AudioSource fire = Play.Get<AudioSource>("HUD");
		// Off buttons store 1 and on buttons store 0 in the sound and music prefs; the fire
		// sound's volume follows the sound flag.
		Press("SounOff");
		Press("MusicOff");
		Host.Frame();
		Assert.Equal((1, 1, 0f), (PlayerPrefs.GetInt("sound"), PlayerPrefs.GetInt("music"), fire.volume));
		Press("SoundOn");
		Press("MusicOn");
		Host.Frame();
		Assert.Equal((0, 0, 1f), (PlayerPrefs.GetInt("sound"), PlayerPrefs.GetInt("music"), fire.volume));
	}

	[Fact]
	public void InGameButtonsPauseResumeRestartMenuAutoAndMap()
	{
		Tank(2);
		Press("pauseFunction");
		Host.Frame();
		Assert.False(Play.Drew("PlayerClockBG"));
		Press("Resume");
		Host.Frame();
		Assert.True(Play.Drew("PlayerClockBG"));
		// Auto and Map each flip their static flag, whatever its value before.
		bool auto = control_Manager.AutoControl, map = control_Manager.MapOnOff;
		Press("Auto");
		Press("Map");
		Assert.Equal((!auto, !map), (control_Manager.AutoControl, control_Manager.MapOnOff));
		Host.Events.Clear();
		Press("Restart");
		Host.Frame();
		Assert.Contains("scene loaded: 2", Host.Events);
		Press("Menu");
		Host.Frame();
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void LinksShareAndQuit()
	{
		Tank(0);
		Press("more");
		Press("TryMe");
		Press("share");
		Assert.Equal(2, Host.Events.Count(e => e.StartsWith("open url: https://")));
		Assert.Contains(Host.Events, e => e.StartsWith("share: Tanks Counter Strike https://"));
		PlayerPrefs.SetInt("StartAppID", 5);
		Press("Quit");
		Assert.Equal((0, true), (PlayerPrefs.GetInt("StartAppID", -1), Host.QuitRequested));
	}

	[Fact]
	public void FourHitsShrinkTheHealthBarThenDestroyTheEnemy()
	{
		Tank(2);
		Transform bar = Play.Find("Enemy1").transform.Find("HealthBar");
		Assert.Equal(2.8f, bar.localScale.x);
		// Each hit takes 0.7 off the bar's x scale (2.8, 2.1, 1.4, 0.7); the fourth hit destroys
		// the enemy and leaves an explosion.
		foreach (float scale in new[] { 2.1f, 1.4f, 0.7f })
		{
			Hit("Enemy1", 1);
			Host.Frame();
			Assert.Equal(scale, bar.localScale.x);
		}
		Kill("Enemy1");
		Assert.Null(Play.Find("Enemy1"));
		Assert.NotNull(Play.Find("Explosion(Clone)"));
		Assert.Equal((1, 1, false), (control_Manager.count, EnemyHealth.counter, EnemyHealth.GameFinish));
	}

	/// <summary>
	/// Enemies are killed from Enemy1 up to the target, and only the target's kill finishes the
	/// mission. Mission 1 needs Enemy2, missions 2 and 3 need Enemy3, 4 and 5 need Enemy4, and 6
	/// needs Enemy5. Next loads the following mission, and after mission 6 it loads the menu.
	/// </summary>
	[Theory]
	[InlineData(1, 2)]
	[InlineData(2, 3)]
	[InlineData(3, 3)]
	[InlineData(4, 4)]
	[InlineData(5, 4)]
	[InlineData(6, 5)]
	public void KillingTheMissionsTargetFinishesIt(int mission, int target)
	{
		Tank(mission);
		for (int i = 1; i < target; i++) Kill("Enemy" + i);
		Assert.False(EnemyHealth.GameFinish);
		Kill("Enemy" + target);
		Assert.True(EnemyHealth.GameFinish);
		Assert.Equal(0, PlayerPrefs.GetInt("isGameOver", -1));
		Assert.True(Shown("LevelCompletePanel") && !Shown("GameOverPanel"));
		Play.Find("GameOver").SendMessage("OnActionUp", "Next");
		Host.Frame();
		Assert.Equal(mission < 6 ? mission + 1 : 0, Application.loadedLevel);
	}

	[Fact]
	public void TheDemoTankFallsToOneHitAndStartsTheGame()
	{
		Tank(1);
		PlayerPrefs.SetInt("DemoFinish", 0);
		// With DemoFinish 0, only the demo tank is up. One hit and 1.8 seconds mark the demo
		// finished, turn off auto control and bring in StartGsme and Enemy1.
		control_Manager.AutoControl = true;
		Host.Frame();
		Assert.True(Shown("DemoTank") && !Shown("Enemy1") && !Shown("Enemy2"));
		Hit("DemoTank", 1);
		Play.Run(1.8f);
		Assert.Equal((1, false), (PlayerPrefs.GetInt("DemoFinish"), control_Manager.AutoControl));
		Assert.True(Shown("StartGsme") && Shown("Enemy1"));
		Assert.Null(Play.Find("DemoTank"));
	}

	/// <summary>
	/// Of the five tutorial flags, only the first true one in order shows its step: zoom wins over
	/// auto, and scroll over fire. DemoFinish 1 then hides every step.
	/// </summary>
	[Theory]
	[InlineData(true, false, false, false, false, "joyGametouch1")]
	[InlineData(false, true, false, false, false, "ZoomGametouch2")]
	[InlineData(false, true, true, false, false, "AutoGametouch3")]
	[InlineData(false, false, false, true, true, "ScroolGametouch4")]
	[InlineData(false, false, false, false, true, "FireGametouch5")]
	public void TheTutorialShowsTheFirstFlaggedStep(bool joy, bool zoom, bool auto, bool scroll, bool fire, string step)
	{
		Tank(1);
		PlayerPrefs.SetInt("DemoFinish", 0);
		(DemoScript.joytouchgame, DemoScript.Zoomtouch2, DemoScript.Autotouch3, DemoScript.Scrolltouch4, DemoScript.Firetouch5) = (joy, zoom, auto, scroll, fire);
		Host.Frame();
		string[] steps = { "joyGametouch1", "ZoomGametouch2", "AutoGametouch3", "ScroolGametouch4", "FireGametouch5" };
		Assert.Equal(new[] { step }, steps.Where(Shown));
		PlayerPrefs.SetInt("DemoFinish", 1);
		Host.Frame();
		Assert.DoesNotContain(steps, Shown);
	}

	[Fact]
	public void TheHealthBarFollowsThePlayersHealthAndHidesOnFailure()
	{
		Tank(3);
		Hit("PlayerTank", 2);
		Host.Frame();
		// Each hit takes 38 off the 152-wide health bar: two hits leave 76, and four fail the
		// mission.
		Assert.Equal(76, Host.Gui.Single(d => d.text == "PlayerClockFG").rect.width, 3);
		Hit("PlayerTank", 2);
		Host.Frame();
		Assert.True(control_Manager.gameFailed);
		Assert.False(Play.Drew("PlayerClockBG"));
		// A restarted mission starts whole.
		Press("Restart");
		Play.Run(2 * Host.Step);
		Assert.Equal(152, Host.Gui.Single(d => d.text == "PlayerClockFG").rect.width, 3);
	}

	[Fact]
	public void AFailedMissionShowsGameOverAndItsButtonsWork()
	{
		Tank(4);
		Hit("PlayerTank", 4);
		Play.Run(2 * Host.Step);
		Assert.Equal(1, PlayerPrefs.GetInt("isGameOver"));
		Assert.True(Shown("GameOverPanel") && !Shown("LevelCompletePanel"));
		Host.Events.Clear();
		Play.Find("GameOver").SendMessage("OnActionUp", "Replay");
		Host.Frame();
		Assert.Contains("scene loaded: 4", Host.Events);
		Play.Find("GameOver").SendMessage("OnActionUp", "Home");
		Host.Frame();
		Assert.Equal(0, Application.loadedLevel);
	}

	/// <summary>
	/// isGameOver 0 shows only the level-complete panel, 1 only the game-over panel, and 2 shows
	/// both.
	/// </summary>
	[Theory]
	[InlineData(0, false, true)]
	[InlineData(1, true, false)]
	[InlineData(2, true, true)]
	public void GameOverPicksItsPanelByIsGameOver(int isGameOver, bool gameOver, bool levelComplete)
	{
		Tank(2);
		PlayerPrefs.SetInt("isGameOver", isGameOver);
		Play.Find("GameOver").SetActive(true);
		Host.Frame();
		Assert.Equal((gameOver, levelComplete), (Shown("GameOverPanel"), Shown("LevelCompletePanel")));
	}
}
