using UnityEngine;

/// <summary>
/// Mission state: the auto and map toggles, the kill count, and the end of the mission, which
/// stores isGameOver (1 failed, 0 finished) and shows the GameOver screen once.
/// </summary>
public class control_Manager : MonoBehaviour {

	public static bool AutoControl;
	public static bool MapOnOff;
	public static bool sendZoomLink;
	public static bool gameFailed;
	public static int count;

	public GameObject GameOver;
	bool gameOverShown;

	// Use this for initialization
	void Start () {
		count = 0;
		gameFailed = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (!gameOverShown && (EnemyHealth.GameFinish || gameFailed)) {
			gameOverShown = true;
			PlayerPrefs.SetInt ("isGameOver", gameFailed ? 1 : 0);
			GameOver.SetActive (true);
		}
	}
}
