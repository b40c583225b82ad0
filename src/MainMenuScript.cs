/*
 * Runs the main menu. Start sizes the quit box and the button rectangles from the screen, loads
 * the style textures from Resources and sets up first-run PlayerPrefs. Update opens or closes the
 * quit dialog on Escape and refreshes the high-score text every frame. The public button handlers
 * play the click sound only when the "SOUND" pref is 1, then load a scene, open a store page,
 * share, or toggle sound. The Play handler sets isLoading so OnGUI draws the loading texture until
 * callgame loads scene 2 three seconds later. BtnSoundClick keeps the "SOUND" pref,
 * AudioListener.volume and GameControl's VolumeOn in step.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class MainMenuScript : MonoBehaviour
{
    /// <summary>
    /// Screen width and height are captured once in Start, and every LTRect below is a fraction of
    /// them, so those rectangles keep the size the screen had at Start.
    /// </summary>
    int w, h;
    Texture AboutTex, TitleTex, LoadingTex;
    /// <summary>
    /// BtnPlayClick and MapMenu set this flag and nothing here clears it, so once it is true the
    /// loading overlay is drawn on every GUI pass until the scene changes.
    /// </summary>
    bool isLoading;

    public Text Highscore;
    public GUIStyle MainGUI, AboutMoreAppsStyle, BackButtonStyle, PlayBtnStyle, RateBtnStyle, MoreAppsStyle, SoundBtnStyle;
    public GUIStyle titleStyle;

    LTRect AboutWindowRect;
    LTRect LevelButton;

    LTRect SoundBtnRect;
    LTRect TileBtnRect;
    LTRect PlayBtnRect;
    LTRect PlayBtnTempRect;
    LTRect AboutBtnRect;
    LTRect RateBtnRect;
    LTRect MoreAppsBtnRect;
    LTRect ExitBtnRect;

    Texture SoundOn, SoundOff;

    bool sound;
    bool AnimPlayBtn = true;

    public int count;

    public GUIStyle skin;
    public GUIStyle noButtonStyle;
    public GUIStyle yesButtonStyle;
    private int boxStartX;
    private int boxStartY;
    private int boxWidth;
    private int boxHeight;
    /// <summary>
    /// Tracks whether the quit dialog is open. Update and BtnQuitNo keep it matched to the active
    /// states of QuitDialog and MenuObjects, so Escape toggles the right way.
    /// </summary>
    private bool ExitDialog;

    [System.NonSerialized]
    public static bool isMenuAds = false;

    public GameObject btnSoundOn, btnSoundOff;
    public GameObject MenuObjects;
    public GameObject QuitDialog;

    /// <summary>
    /// Use this for initialization
    /// </summary>
    public void Start()
    {
        // Resets time scale to 1 so that the scaled-time Invoke delay and the tweens run at normal
        // speed even if the previous scene changed it.
        Time.timeScale = 1;

        w = Screen.width; h = Screen.height;
        sound = true;

        isMenuAds = true;
        if (isMenuAds)
        {
            Debug.LogError("Admob");
            isMenuAds = false;
        }

        // Centres a box half the screen wide and a third high. On 1280x720 that gives X = 640 -
        // 320 = 320, Y = 360 - 120 = 240, width 640 and height 240.
        boxStartX = Screen.width / 2 - Screen.width / 4;
        boxStartY = Screen.height / 2 - Screen.height / 6;
        boxWidth = Screen.width / 2;
        boxHeight = Screen.height / 3;

        skin.normal.background = (Texture2D)Resources.Load("dialog2");
        noButtonStyle.normal.background = (Texture2D)Resources.Load("btnNoPressed");
        noButtonStyle.active.background = (Texture2D)Resources.Load("btnNo");
        yesButtonStyle.normal.background = (Texture2D)Resources.Load("btnYesPressed");
        yesButtonStyle.active.background = (Texture2D)Resources.Load("btnYes");

        ExitDialog = false;

        count = 0;


        //if pref for first time is "true", don't do nuttin.. if not, change it, save the prefs!
        if (PlayerPrefs.GetString(GameControl.FIRST_START_KEY) == "false")
        {
            //do nothing in here...!
        }
        else
        {
            //change pref to false and save the pref
            //make all the cars locked and reset gold to 0!
            PlayerPrefs.SetString(GameControl.HAYABUSA_BLUE_LOCKED_KEY, "true");
            PlayerPrefs.SetString(GameControl.HARLEY_DEF_LOCKED_KEY, "true");
            PlayerPrefs.SetString(GameControl.HARLEY_RED_LOCKED_KEY, "true");
            // Only on the first start, when FIRST_START_KEY is not "false" (including when the key
            // is absent), are the three bikes locked and the coins set to zero. Writing "false"
            // here stops later launches from resetting progress.
            PlayerPrefs.SetString(GameControl.FIRST_START_KEY, "false");
            PlayerPrefs.SetInt(GameControl.COINS_KEY, 0);
            // Save writes the prefs at once instead of waiting for the application to quit.
            PlayerPrefs.Save();

        }

        AboutTex = Resources.Load("AboutUs") as Texture;
        TitleTex = Resources.Load("Title") as Texture;
        LoadingTex = Resources.Load("LoadingBg") as Texture;

        SoundOn = Resources.Load("btnSound") as Texture;
        SoundOff = Resources.Load("btnSoundPressed") as Texture;

        AboutMoreAppsStyle.normal.background = (Texture2D)Resources.Load("moreApps");
        AboutMoreAppsStyle.hover.background = (Texture2D)Resources.Load("moreAppsPressed");
        AboutMoreAppsStyle.active.background = (Texture2D)Resources.Load("moreAppsPressed");

        BackButtonStyle.normal.background = (Texture2D)Resources.Load("ButtonBackOff");
        BackButtonStyle.hover.background = (Texture2D)Resources.Load("ButtonBackOn");
        BackButtonStyle.active.background = (Texture2D)Resources.Load("ButtonBackOn");

        PlayBtnStyle.normal.background = (Texture2D)Resources.Load("btnPlay");
        PlayBtnStyle.hover.background = (Texture2D)Resources.Load("btnPlayPressed");
        PlayBtnStyle.active.background = (Texture2D)Resources.Load("btnPlayPressed");

        RateBtnStyle.normal.background = (Texture2D)Resources.Load("btnRate");
        RateBtnStyle.hover.background = (Texture2D)Resources.Load("btnRatePressed");
        RateBtnStyle.active.background = (Texture2D)Resources.Load("btnRatePressed");
			
        MoreAppsStyle.normal.background = (Texture2D)Resources.Load("btnMoreApps");
        MoreAppsStyle.hover.background = (Texture2D)Resources.Load("btnMoreAppsPressed");
        MoreAppsStyle.active.background = (Texture2D)Resources.Load("btnMoreAppsPressed");

        // The sound button shows its on texture only when the pref is 1 and the listener is at
        // full volume. Any other case, such as a volume of 0.5, shows the pressed texture.
        if (PlayerPrefs.GetInt("SOUND", 1) == 1 && AudioListener.volume == 1)
            SoundBtnStyle.normal.background = (Texture2D)Resources.Load("btnSound");
        else
            SoundBtnStyle.normal.background = (Texture2D)Resources.Load("btnSoundPressed");

        titleStyle.normal.background = (Texture2D)Resources.Load("title");


        AboutWindowRect = new LTRect(0, 0, w, h);
        // On 1280x720 the sound button sits at (224, 576) and is 128x128. Both of its sides use w,
        // so the button stays square whatever the aspect ratio.
        SoundBtnRect = new LTRect(0.175f * w, 0.8f * h, 0.1f * w, 0.1f * w);
        TileBtnRect = new LTRect(0 * w, 0.05f * h, 0.9f * w, 0.3f * h);
        PlayBtnRect = new LTRect(0.11f * w, 0.15f * h, 0.22f * w, 0.22f * w);
        // Starts identical to PlayBtnRect and is left untouched, so ZoomOutButton can use it as
        // the reference size to tween back to.
        PlayBtnTempRect = new LTRect(0.11f * w, 0.15f * h, 0.22f * w, 0.22f * w);
        RateBtnRect = new LTRect(0.15f * w, 0.55f * h, 0.13f * w, 0.13f * w);
        MoreAppsBtnRect = new LTRect(0.16f * w, 0.55f * h, 0.13f * w, 0.13f * w);
    }

    // Update is called once per frame
    public void Update()
    {
        // Escape opens the dialog when it is closed and closes it when it is open. Because both
        // branches test ExitDialog, one key press toggles exactly once.
        if (Input.GetKeyDown(KeyCode.Escape) && ExitDialog == false)
        {
            ExitDialog = true;
            QuitDialog.SetActive(true);
            MenuObjects.SetActive(false);
        }
        else if (Input.GetKeyDown(KeyCode.Escape) && ExitDialog == true)
        {
            ExitDialog = false;
            QuitDialog.SetActive(false);
            MenuObjects.SetActive(true);
        }
        // Reads the best score every frame and shows 0 when the key is unset.
        Highscore.text = "" + PlayerPrefs.GetInt(GameControl.BEST_SCORE_KEY);
    }

    public void OnGUI()
    {
        if (isLoading)
            ShowLoading();
    }

    public void BtnPlayClick()
    {
        if (PlayerPrefs.GetInt("SOUND", 1) == 1)
            audio.Play();
        isLoading = true;
        // Invoke looks up callgame by its name as a string, so renaming the method stops the
        // delayed load without any compile error. The 3-second delay runs on scaled time.
        Invoke("callgame", 3);
    }

    public void callgame()
    {
        Application.LoadLevel(2);
    }


    // >> MoreGames
    public void BtnMoreClick()
    {
        if (PlayerPrefs.GetInt("SOUND", 1) == 1)
            audio.Play();
		Application.OpenURL("https://store.example/apps/developer?id=Studio+Name");
    }

    // >> Rate
    public void BtnRateClick()
    {
        if (PlayerPrefs.GetInt("SOUND", 1) == 1)
            audio.Play();
		Application.OpenURL("https://store.example/apps/details?id=com.example.vr.traffic.bike.racer");
    }

    public void BtnfbClick()
    {
        if (PlayerPrefs.GetInt("SOUND", 1) == 1)
            audio.Play();
        Application.OpenURL("https://social.example/studiopage");
    }

    // >> Share
    public void BtnShareClick()
    {
        if (PlayerPrefs.GetInt("SOUND", 1) == 1)
            audio.Play();
		SocialNetworks.ShareURL("VR Traffic Bike Racer","https://store.example/apps/details?id=com.example.vr.traffic.bike.racer");
    }

    public void BtnSoundClick()
    {
        // The pref defaults to 1, so on a fresh install sound starts on and the first click mutes
        // it.
        if (PlayerPrefs.GetInt("SOUND", 1) == 1)
        {
            GameControl.GetInstance().VolumeOn = false;
            btnSoundOn.SetActive(false);
            btnSoundOff.SetActive(true);
            PlayerPrefs.SetInt("SOUND", 0);
            // AudioListener.volume controls all audio globally, not only this object's source.
            AudioListener.volume = 0;
            PlayerPrefs.Save();
        }
        else
        {
            GameControl.GetInstance().VolumeOn = true;
            btnSoundOn.SetActive(true);
            btnSoundOff.SetActive(false);
            PlayerPrefs.SetInt("SOUND", 1);
            AudioListener.volume = 1;
            PlayerPrefs.Save();
        }
    }

    public void BtnQuitYes()
    {
        if (PlayerPrefs.GetInt("SOUND", 1) == 1)
            audio.Play();
        // Application.Quit has no effect when running in the editor.
        Application.Quit();
    }

    public void BtnQuitNo()
    {
        if (PlayerPrefs.GetInt("SOUND", 1) == 1)
            audio.Play();
        // Repeats the close branch of Update so that ExitDialog stays consistent with the dialog's
        // visibility.
        ExitDialog = false;
        QuitDialog.SetActive(false);
        MenuObjects.SetActive(true);
    }

    public void AnimatePlayButton()
    {
        AnimPlayBtn = true;
    }

    public void ZoomOutButton()
    {
        // Both tweens last 1 second with the same ease. Scale restores the reference size and move
        // shifts the button by 10% of it, so a 282-pixel button moves about 28 pixels right and
        // down. Only the scale tween's completion sets AnimPlayBtn.
        LeanTween.scale(PlayBtnRect, new Vector2(PlayBtnTempRect.rect.width, PlayBtnTempRect.rect.height), 1).setEase(LeanTweenType.easeInOutQuad).setOnComplete(AnimatePlayButton);
        LeanTween.move(PlayBtnRect, new Vector2(PlayBtnRect.rect.x + PlayBtnTempRect.rect.width * 0.1f, PlayBtnRect.rect.y + PlayBtnTempRect.rect.height * 0.1f), 1).setEase(LeanTweenType.easeInOutQuad);
    }

    // >> BeeAdventure
    public void beeAdventure()
    {
        Application.OpenURL("https://store.example/apps/details?id=com.example.bee.adventure&hl=en");
    }

    // >> SharkAttack
    public void KillerShark()
    {

        Application.OpenURL("https://store.example/apps/details?id=com.example.fishing.vr&hl=en");
    }

    public void MapMenu()
    {
        // Forces full opacity on GUI.color before the buttons are drawn, so an alpha left over
        // from earlier GUI code does not fade them.
        Color color = GUI.color;

        color.a = 1;

        GUI.color = color;

        if (GUI.Button(PlayBtnRect.rect, "", PlayBtnStyle))
        {
            audio.Play();
            isLoading = true;
            // Loads build index 1 straight away, whereas BtnPlayClick waits three seconds and
            // loads index 2.
            Application.LoadLevel(1);
        }

        if (GUI.Button(RateBtnRect.rect, "", RateBtnStyle))
        {
            audio.Play();
            Application.OpenURL("https://store.example/apps/details?id=com.example.vr.traffic.bike.racer");
        }

        if (GUI.Button(MoreAppsBtnRect.rect, "", MoreAppsStyle))
        {
            audio.Play();
            Application.OpenURL("https://store.example/apps/developer?id=Studio+Name");
        }


    }

    public void ShowAboutWindow()
    {
        // Inside BeginGroup, rectangles are relative to the group's origin. Because
        // AboutWindowRect starts at 0,0, they match screen coordinates. Each BeginGroup must be
        // paired with the EndGroup below.
        GUI.BeginGroup(AboutWindowRect.rect);
        GUI.DrawTexture(AboutWindowRect.rect, AboutTex);

        if (GUI.Button(new Rect(0.70f * w, 0.8f * h, 0.25f * w, 0.05f * w), "", AboutMoreAppsStyle))
            Application.OpenURL("https://store.example/apps/developer?id=Studio+Name");

        if (GUI.Button(new Rect(0.05f * w, 0.91f * h, 0.18f * w, 0.06f * w), "", BackButtonStyle))
            audio.Play();

        GUI.EndGroup();
    }

    public void ShowLoading()
    {
        // Uses the current Screen size at draw time rather than the w and h captured in Start.
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), LoadingTex);
    }

    public static void loadDisplayAd()
    {
    }

}//class
