using UnityEngine;

public class health : MonoBehaviour
{
    public Texture2D clockBG;			// Background of the Clock
    public Texture2D clockFG;			// Foreground of the Clock

    public Texture2D PlayerClockBG;
    public Texture2D PlayerClockFG;

    Rect rectBG;	
    Rect PlayerRectBG;


    float healthFraction;
    float wallint = 5;


    // Use this for initialization
    void Start()
    {

        healthFraction = 1.0f;

        // Computed once here, so the background keeps its start-up screen size.
        PlayerRectBG = new Rect(Screen.width * 0.01f, Screen.height * 0.1f, Screen.width * 0.2f, Screen.height * 0.05f);
    }
    void OnGUI()
    {
        healthFraction = PlayerCollision.playerhealth / 100.0f;     // We want to show a floating point 0.0f-1.0f from a 0-100 health value.
   

        // Only render the player health bar if there's health
        if (PlayerCollision.playerhealth > 0 && control_Manager.gameFailed == false && ButtonClick.isPause==false)
        {
            GUI.DrawTexture(PlayerRectBG, PlayerClockBG);			// First render the background clock texture

            // Fill width scales with health; at 50 health it spans 0.076 of screen width. Drawn
            // after the background so it sits on top.
            GUI.DrawTexture(new Rect(Screen.width * 0.05f,Screen.height * 0.118f , Screen.width * healthFraction * 0.152f, Screen.height*0.015f), PlayerClockFG);

        }
    }
}
