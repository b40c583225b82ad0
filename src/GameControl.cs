using UnityEngine;

/// <summary>
/// The ride's shared state: the chosen bike, the run's score and coins, the boost and the speed
/// limit, and the PlayerPrefs keys the scripts store under.
/// </summary>
public class GameControl {
	
	public const string FIRST_START_KEY = "FIRST_START";
	public const string HAYABUSA_BLUE_LOCKED_KEY = "HAYABUSA_BLUE_LOCKED";
	public const string HARLEY_DEF_LOCKED_KEY = "HARLEY_DEF_LOCKED";
	public const string HARLEY_RED_LOCKED_KEY = "HARLEY_RED_LOCKED";
	public const string COINS_KEY = "COINS";
	public const string BEST_SCORE_KEY = "BEST_SCORE";
	public const string GAME_BESTSCORED_PLAYER_KEY = "GAME_BESTSCORED_PLAYER";
	public const string GAME_BESTSCORE_KEY = "GAME_BESTSCORE";
	public const string PLAYER_NAME_KEY = "PLAYER_NAME";
	public const string PLAYER_EXISTS_KEY = "PLAYER_EXISTS";
	
	//NAME OF THE CHOSEN BIKE'S GAME OBJECT
	public static string PlayerBike = "HayabusaBike";
	public static int score;
	public static int coins;
	public static bool isBoosted;
	//SPEED LIMIT THE BIKE ACCELERATES UP TO
	public static float Speed = 100;
	public static string ActiveTrack;
	
	private static GameControl instance;
	
	public bool isCrashed;
	public bool VolumeOn = true;
	
	public static GameControl GetInstance() {
		if(instance == null)
			instance = new GameControl();
		return instance;
	}
	
	public void AddScore() {
		score++;
	}
	
	public void AddCoins(int dollars) {
		coins += dollars;
	}
	
	public static void SetSpeedLimits(float increase) {
		Speed += increase;
	}
	
	//BACK TO A RIDE'S START
	public static void ResetGameData() {
		score = 0;
		coins = 0;
		isBoosted = false;
		Speed = 100;
	}
}
