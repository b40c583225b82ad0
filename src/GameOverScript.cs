using UnityEngine;
using UnityEngine.UI;
public class GameOverScript : MonoBehaviour {

    public GameObject gameOverPanel;
    public GameObject levelCompletePanel;
	// Use this for initialization
	void Start () {

        // A value other than 0 or 1 changes neither panel, leaving both as set in the scene.
        if (PlayerPrefs.GetInt("isGameOver") == 1)
        {
            gameOverPanel.SetActive(true);
            levelCompletePanel.SetActive(false);
        }else
            if (PlayerPrefs.GetInt("isGameOver") == 0)
        {
            // GetInt returns 0 for a missing key, so an unsaved flag shows the level complete
            // panel.
            levelCompletePanel.SetActive(true);
            gameOverPanel.SetActive(false);
        }

	}
	
	// Update is called once per frame
	void Update () {
	
	}

    //on click methods of buttons
    public void OnActionUp(string btnName)
    {
        switch (btnName)
        {
            case "Replay":
                Application.LoadLevel(Application.loadedLevel);
                break;
            case "Home":
                Application.LoadLevel(0);
                break;
            case "Next":
                // After the last mission, mission 6, Next goes back to the menu.
                Application.LoadLevel(Application.loadedLevel < 6 ? Application.loadedLevel + 1 : 0);
                break;
        }
    }
}
