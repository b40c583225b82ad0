/*
 * Handles the menu and in-game button presses. Each public method is a click target that does one
 * of three things: flips static flags on MenuManager1 and control_Manager, writes PlayerPrefs
 * keys, or starts a scene load. A mission start stores the AsyncOperation from
 * Application.LoadLevelAsync in async. Update then copies that operation's progress into the
 * loading slider and percentage text every frame until the new scene replaces this one. Start
 * hides all six mission titles first, so only the chosen one is shown during loading.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonClick : MonoBehaviour {

	public static bool IsEnter;
	public GameObject settinGButton;
	/// <summary>
	/// Null until a mission or level button starts a load; Update skips progress reporting while it
	/// is null.
	/// </summary>
	AsyncOperation async = null;

	public Text LoadText;
	public GameObject LoadImage;
	public GameObject LoadingBar;
	public GameObject MissionMenu;
	/// <summary>
	/// Set by pauseFunction and cleared by Resume and Start; DemoEnemyHealth1's OnGUI reads it.
	/// </summary>
	public static bool isPause = false;
	public GameObject loadText;
	public Slider loadSlider;
	public Text loading;

	public Text mission1;
	public Text mission1Objective;

	public Text mission2;
	public Text mission2Objective;

	public Text mission3;
	public Text mission3Objective;

	public Text mission4;
	public Text mission4Objective;

	public Text mission5;
	public Text mission5Objective;

	public Text mission6;
	public Text mission6Objective;

	// Use this for initialization
	void Start () {
		IsEnter = false;

		// Hiding every mission title and objective here lets a MissionNStart call reveal exactly
		// one pair on the loading screen.
		mission6Objective.enabled = false;
		mission6.enabled = false;

		mission5Objective.enabled = false;
		mission5.enabled = false;

		mission4Objective.enabled = false;
		mission4.enabled = false;

		mission3Objective.enabled = false;
		mission3.enabled = false;

		mission2Objective.enabled = false;
		mission2.enabled = false;

		mission1Objective.enabled = false;
		mission1.enabled = false;

		loading.enabled = false;

		settinGButton.gameObject.SetActive (false);
		isPause = false;
		PlayerPrefs.SetInt ("EnterShop", 0);
	}
	
	// Update is called once per frame
	void Update () {
		if (async != null)
		{
			// Progress runs from 0 to 1. For example, 0.45 puts the slider at 0.45 and the text at
			// "45%", because the value is scaled by 100 and truncated by the int cast.
			loadSlider.value = async.progress;
			LoadText.text = ""+(int)(loadSlider.value * 100)+"%";
		}
	}

	public void Tank1(){
	}
	public void Tank2(){
	}
	public void Tank3(){
	}
	public void Tank4(){
	}
	public void Tank5(){
	}
	public void Tank6(){
	}
	public void Tank7(){
	}
	public void Tank8(){
	}
	public void Restart()
	{
		Application.LoadLevel(Application.loadedLevel);
	}
	public void Setting()
	{
		MenuManager1.IsSetting = true;
		settinGButton.gameObject.SetActive (true);
	}
	public void SounOff()
	{
		// The sound and music keys use 0 for on and 1 for off; FireSound reads "sound" and sets
		// its volume to 1 only when the value is 0.
		PlayerPrefs.SetInt ("sound", 1);
	}
	public void SoundOn()
	{
		PlayerPrefs.SetInt ("sound", 0);
	}
	public void MusicOn()
	{
		PlayerPrefs.SetInt ("music", 0);
	}
	public void MusicOff()
	{
		PlayerPrefs.SetInt ("music", 1);
	}

	public void purchase(){
		// Runs falseText one second later through Unity's name-based Invoke, so renaming falseText
		// breaks this call without a compile error.
		Invoke ("falseText", 1);
	}


	void falseText(){
	}
	public void Mission1Start()
	{
		// Scene index 1 starts loading in the background while the loading image, bar and mission
		// 1 text are shown and the mission menu is hidden. Missions 1 and 2 set
		// MenuManager1.isQuit to false, and missions 3 to 6 set it to true.
		async = Application.LoadLevelAsync (1);
		loadSlider.value = async.progress;
		LoadImage.SetActive (true);
		MenuManager1.isQuit = false;
		LoadingBar.SetActive (true);
		MissionMenu.SetActive (false);
		mission1.enabled = true;
		mission1Objective.enabled = true;
		loading.enabled = true;
	}
	public void Mission2Start()
	{
		async = Application.LoadLevelAsync (2);
		loadSlider.value = async.progress;
		LoadImage.SetActive (true);
		MenuManager1.isQuit = false;
		LoadingBar.SetActive (true);
		MissionMenu.SetActive (false);
		mission2Objective.enabled = true;
		mission2.enabled = true;
		loading.enabled = true;
	}
	public void Mission3Start()
	{
		async = Application.LoadLevelAsync (3);
		loadSlider.value = async.progress;
		LoadImage.SetActive (true);
		LoadingBar.SetActive (true);
		MenuManager1.isQuit = true;
	
		mission3Objective.enabled = true;
		mission3.enabled = true;
		MissionMenu.SetActive (false);
		loading.enabled = true;
	}
	public void Mission4Start()
	{
		async = Application.LoadLevelAsync (4);
		loadSlider.value = async.progress;
		LoadImage.SetActive (true);
		LoadingBar.SetActive (true);
		MenuManager1.isQuit = true;
		mission4Objective.enabled = true;
		mission4.enabled = true;
		MissionMenu.SetActive (false);
		loading.enabled = true;
	}
	public void Mission5Start()
	{
		async = Application.LoadLevelAsync (5);
		loadSlider.value = async.progress;
		LoadImage.SetActive (true);
		LoadingBar.SetActive (true);
		MenuManager1.isQuit = true;
		mission5Objective.enabled = true;
		mission5.enabled = true;
		MissionMenu.SetActive (false);
		this.loading.enabled = true;
	}
	public void Mission6Start()
	{
		async = Application.LoadLevelAsync (6);
		loadSlider.value = async.progress;
		LoadImage.SetActive (true);
		LoadingBar.SetActive (true);
		MenuManager1.isQuit = true;

		mission6Objective.enabled = true;
		mission6.enabled = true;
		MissionMenu.SetActive (false);
		this.loading.enabled = true;
	}

	public void MissionButton()
	{
		PlayerPrefs.SetInt ("EnterShop",0);
		MenuManager1.isMission = true;
		MenuManager1.isMenu = false;
		MenuManager1.isShop = false;
	}
	public void BackButton()
	{
		MenuManager1.isShop = false;

		MenuManager1.isMission = false;
		PlayerPrefs.SetInt ("EnterShop",0);
		MenuManager1.isMenu = true;
	}
	public void BackButton2()
	{
		MenuManager1.isShop = false;
		print ("bakc to Menubuttonclick");
		MenuManager1.isMenu = true;
		MenuManager1.isMission = false;
	}
	public void Level_1()
	{
		// Starts the same background load as Mission1Start but shows neither the loading image nor
		// the mission text; Update still mirrors the progress into loadSlider and LoadText.
		async = Application.LoadLevelAsync (1);
		loadSlider.value = async.progress;
	}
	public void Level_2()
	{
		async = Application.LoadLevelAsync (2);
		loadSlider.value = async.progress;
	}
	public void Level_3()
	{
		
	}
	public void pauseFunction()
	{
		print ("pauseClickedButtonClick");
		isPause = true;
	}
	public void Resume()
	{
		isPause = false;
	}
	public void Menu()
	{
		Application.LoadLevel (0);
	}
	public void Play()
	{
		MenuManager1.isMission = true;
		MenuManager1.isMenu = false;
	}

	public void Enter()
	{
		AdsManager.Instance.ShowBannnerAtTop ();
		// While the settings panel is open, the button only shows the banner and stays on the
		// menu. Otherwise it requests an interstitial through the AdShowInterstitial key and
		// switches to the mission screen.
		if (!MenuManager1.IsSetting) {
			print ("Setting ButtonClick");
			PlayerPrefs.SetInt ("AdShowInterstitial", 1);
			MenuManager1.isMission = true;
			MenuManager1.isMenu = false;
		}

	}
	public void Next()
	{

	}
	public void Quit()
	{
		print ("QIUTINGAPP");
		// Save writes the reset StartAppID to disk before the application closes.
		PlayerPrefs.SetInt ("StartAppID",0);
		PlayerPrefs.Save ();
		Application.Quit ();
	}
	public void TryMe()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.farm.tractor.transporter&hl=en");
		MenuManager1.isMenu = true;
	}
	public void Auto()
	{
		print ("No button is pressed");
		control_Manager.AutoControl = !control_Manager.AutoControl;
	}
	public void Map()
	{
		control_Manager.MapOnOff = !control_Manager.MapOnOff;
	}
	public void SettingOff()
	{
		// Clearing this flag re-enables Enter, more and share, which all skip their work while it
		// is true.
		MenuManager1.IsSetting = false;
	}
	public void more()
	{
		if (!MenuManager1.IsSetting) {
			Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");
		}
	}
	public void share()
	{
		if (!MenuManager1.IsSetting) {
			SocialNetworks.ShareURL ("Tanks Counter Strike", "https://play.google.com/store/apps/details?id=com.example.urban.tank.war");
		}
	}


}
