/*
 * Drives the bike game's ride scene through the Play helpers and checks several things: crashes
 * that hand over to a ragdoll and end in game over, boost pickups and bars, the dollar multiplier,
 * score bonuses, the pause dialog and the leaderboard. Each test starts with Play.Ride, which
 * zeroes GameGUI's static boost counters and clears stored prefs. It then advances time with
 * Host.Frame or Play.Run and reads results from the draws in Host.Gui, the log in Host.Events,
 * PlayerPrefs and the statics on GameControl and GameGUI.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class BikeGuiTests
{
	static GameGUI Gui() { return Play.Get<GameGUI>("Controller"); }

	/// <summary>
	/// Takes the last draw with that text, so after time has run it gives the label's latest y; a
	/// smaller y means the label has moved up the screen.
	/// </summary>
	static float LabelY(string text) { return Host.Gui.Last(d => d.text == text).rect.y; }

	[Theory]
	[InlineData("HayabusaBike", "HayabusaRagdoll(Clone)/bike_riding_char_Reference")]
	[InlineData("HayabusaBikeBlue", "HayabusaFemaleRagdoll(Clone)/ridergirl_character_Reference")]
	[InlineData("HarleyVRodDef", "OutlawBikerRagdoll(Clone)/outlawbiker_character_Reference")]
	[InlineData("HarleyVRodRed", "OutlawHelmetRagdoll(Clone)/outlawbiker_character_Reference")]
	public void ACrashHandsTheRiderToTheRagdollAndEndsTheRun(string bike, string rider)
	{
		Play.Ride(bike, 3);
		// The rider's place is read before the crash, so the ragdoll can be checked to appear
		// exactly where the rider sat.
		Vector3 at = Play.Find(bike).transform.Find("character").position;
		Host.Collide(Play.Find(bike), "Collider1", false);
		GameObject ragdoll = GameObject.Find(rider);
		Assert.Equal(at.ToString(), ragdoll.transform.position.ToString());
		Host.Frame();
		Assert.Null(Play.Get<PlayerBike_Script>(bike));
		CameraSmoothFollow eye = Play.Get<CameraSmoothFollow>("Camera2");
		Assert.Null(eye.transform.parent);
		// The chase camera is unparented and follows the ragdoll's parent, the same point its
		// 0,5,-10 offset is measured from further down.
		Assert.Equal(ragdoll.transform.parent, eye.target);

		// The score is set after the crash. Play.Ride cleared prefs, so there is no stored best
		// and 3 is both shown and saved as the best score.
		GameControl.score = 3;
		// Without extra speed on the bike, game over appears within 2.1 seconds of the crash; the
		// next test shows the ten-second case.
		Play.Run(2.1f);
		Assert.Equal(2, Host.Gui.Count(d => d.text == "GameOverBg"));
		Assert.Equal(4, Host.Gui.Count(d => d.text == "3"));
		Assert.Equal(3, PlayerPrefs.GetInt(GameControl.BEST_SCORE_KEY));
		Assert.True(Vector3.Distance(ragdoll.transform.parent.position + new Vector3(0, 5, -10), eye.transform.position) < 0.1f);
		// Four more seconds after game over reload scene 3, the scene this ride started in.
		Play.Run(4);
		Assert.Contains("scene loaded: 3", Host.Events);
	}

	[Fact]
	public void TheBestScoreIsKeptWhenARunScoresLessAndAMovingRagdollEndsAfterTenSeconds()
	{
		Play.Ride();
		PlayerPrefs.SetInt(GameControl.BEST_SCORE_KEY, 9);
		// The bike is given 50 along z before the crash. In this moving case game over comes
		// between 9.5 and 10.1 seconds, and the stored best of 9 outlasts a run that scores 4.
		Play.Find("HayabusaBike").GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 50);
		Host.Frame();
		Host.Collide(Play.Find("HayabusaBike"), "SideCollider2", false);
		GameControl.score = 4;
		Play.Run(9.5f);
		Assert.False(Play.Drew("GameOverBg"));
		Play.Run(0.6f);
		Assert.True(Play.Drew("GameOverBg"));
		Assert.Equal(9, PlayerPrefs.GetInt(GameControl.BEST_SCORE_KEY));
		Assert.Equal(2, Host.Gui.Count(d => d.text == "9"));
	}

	[Fact]
	public void ABoostPickupPaysBlursAndComesBack()
	{
		Play.Ride();
		Assert.Equal(2, Host.Gui.Count(d => d.text == "0"));
		Host.Collide(Play.Find("Boost"), "BodyCollider", true);
		// The pickup is hidden at once: a second report in the same frame reaches nothing.
		Assert.Throws<InvalidOperationException>(() => Host.Collide(Play.Find("Boost"), "BodyCollider", true));
		Assert.Equal(105, GameControl.Speed);
		Assert.Equal((1, 5), (GameControl.score, GameControl.coins));
		Assert.True(Play.Get<MotionBlur>("Camera").enabled && Play.Get<MotionBlur>("Camera2").enabled);
		Assert.False(Play.Find("Boost").activeSelf);
		Host.Frame();
		// The floating +5$ label is first drawn one frame after the pickup; its y is kept to check
		// that it rises over the next half second.
		float y = LabelY("+5$");
		Assert.Equal(2, Host.Gui.Count(d => d.text == "1"));
		Play.Run(0.5f);
		Assert.True(LabelY("+5$") < y);
		Assert.Equal(1, Play.Static<GameGUI>("BoostBars"));
		Play.Run(1.6f);
		Assert.True(Play.Find("Boost").activeSelf);
		Assert.False(GameControl.isBoosted || Play.Get<MotionBlur>("Camera").enabled);
	}

	[Fact]
	public void BoostBarsDrainWhileBoostedAndTheBlurFadesAfter()
	{
		Play.Ride();
		// These counters are private statics, so they are set by reflection; starting from 8, the
		// count drops by one over 50 fixed steps of boosting.
		Play.Static<GameGUI>("BoostBarsCount", 8);
		Play.Static<GameGUI>("BoostBars", 0);
		GameControl.isBoosted = true;
		Play.Run(50 * Host.Step);
		Assert.Equal((7, 6, "2x"), ((int)Play.Static<GameGUI>("BoostBarsCount"), (int)Play.Static<GameGUI>("BoostBars"), (string)Play.Static<GameGUI>("BoostCountText")));
		GameControl.isBoosted = false;
		MotionBlur blur = Play.Get<MotionBlur>("Camera");
		// Blur is switched on by hand after boosting ends, to watch it fade: 0.5 one frame later,
		// then 0.2 and off after 2.1 more seconds.
		blur.enabled = true;
		Host.Frame();
		Assert.Equal(0.5f, blur.blurAmount);
		Play.Run(2.1f);
		Assert.Equal(0.2f, blur.blurAmount);
		Assert.False(blur.enabled);
	}

	/// <summary>
	/// The multiplier text matches BoostBarsCount / 6 + 1 in integer division: 1 gives 1x, 7 gives
	/// 2x, 12 gives 3x. At 594, AddDollars(5) adds no bar, and AddDollars(2) adds none in any row.
	/// </summary>
	[Theory]
	[InlineData(0, 1, "1x")]
	[InlineData(6, 7, "2x")]
	[InlineData(11, 12, "3x")]
	[InlineData(594, 594, "100x")]
	public void AddDollarsCountsBarsAndTheMultiplier(int before, int after, string text)
	{
		Play.Ride();
		Play.Static<GameGUI>("BoostBarsCount", before);
		Gui().AddDollars(5);
		Assert.Equal(after, Play.Static<GameGUI>("BoostBarsCount"));
		if (before < 594) Assert.Equal(text, Play.Static<GameGUI>("BoostCountText"));
		Gui().AddDollars(2);
		Assert.Equal(after, Play.Static<GameGUI>("BoostBarsCount"));
	}

	/// <summary>
	/// AddDollars also adds one point, so a score one below a threshold lands on it. 20 and 30 pay
	/// 10, 50 pays 20, 70 pays 25, 100 pays 50 and 21 pays nothing. The second wait checks that a
	/// bonus is paid only once.
	/// </summary>
	[Theory]
	[InlineData(20, 10)]
	[InlineData(30, 10)]
	[InlineData(50, 20)]
	[InlineData(70, 25)]
	[InlineData(100, 50)]
	[InlineData(21, 0)]
	public void BonusesComeAtTheirScores(int score, int bonus)
	{
		Play.Ride();
		GameControl.score = score - 1;
		Gui().AddDollars(5);
		Play.Run(1.1f);
		Assert.Equal(5 + bonus, GameControl.coins);
		Assert.Equal(bonus > 0, Play.Drew("Bonus " + bonus + "$"));
		Play.Run(1.1f);
		Assert.Equal(5 + bonus, GameControl.coins);
	}

	/// <summary>
	/// Clicks at x 550 hit the pause dialog's buttons by y: 280 resumes with no load (loads -1),
	/// 370 loads scene 1 and 460 loads scene 2.
	/// </summary>
	[Theory]
	[InlineData(550, 280, -1)]
	[InlineData(550, 370, 1)]
	[InlineData(550, 460, 2)]
	public void EscapePausesAndTheDialogsButtonsWork(float x, float y, int loads)
	{
		Play.Ride();
		Host.Key(KeyCode.Escape);
		Play.Run(0.1f);
		Assert.True(Play.Drew("PauseDlgBg"));
		Assert.Equal(0, Time.timeScale);
		Assert.True(AudioListener.pause);
		Host.Events.Clear();
		Host.Click(x, y);
		Play.Run(0.1f);
		Assert.False(Play.Drew("PauseDlgBg"));
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(loads > 0, Play.Happened("scene loaded: " + loads));
	}

	[Fact]
	public void TheLeaderboardKeepsPlayersAndScores()
	{
		// A unique name with a score of 1000000 is posted to createScore before the ride starts;
		// the ride then reads it back as the best-scored player and best score.
		string top = "Top" + Guid.NewGuid().ToString("N");
		var form = new WWWForm();
		form.AddField("username", top);
		form.AddField("score", 1000000);
		new WWW(Scenes.LeaderboardUrl + "createScore", form);
		Play.Ride();
		Host.Frame();
		Assert.Equal(top, PlayerPrefs.GetString(GameControl.GAME_BESTSCORED_PLAYER_KEY));
		Assert.Equal(1000000, PlayerPrefs.GetInt(GameControl.GAME_BESTSCORE_KEY));

		string name = "Rider" + Guid.NewGuid().ToString("N");
		Play.Find("Controller").SendMessage("CreatePlayer", name);
		Host.Frame();
		Assert.Equal(name, PlayerPrefs.GetString(GameControl.PLAYER_NAME_KEY));
		Assert.Equal(1, PlayerPrefs.GetInt(GameControl.PLAYER_EXISTS_KEY));
		Play.Find("Controller").SendMessage("SendScore", name);
		Play.Find("Controller").SendMessage("GetPlayer");
		Host.Frame();
		Assert.Contains(Host.Events, e => e.Contains("The score has been saved"));
		Assert.Contains(Host.Events, e => e.Contains("username=\"DefaultPlayer\""));

		Play.Find("Controller").SendMessage("CreatePlayer", top);
		Play.Run(2 * Host.Step);
		Assert.True(Play.Drew("GameOverBg"));

		Assert.Equal(Network.player.ipAddress != "0.0.0.0", Gui().CheckInternet());
		Assert.Contains(Host.Events, e => e.StartsWith("log: INTERNET"));
		PlayerPrefs.SetInt(GameControl.COINS_KEY, 10);
		GameControl.coins = 5;
		Gui().SaveCoins();
		Assert.Equal(15, PlayerPrefs.GetInt(GameControl.COINS_KEY));
	}
}
