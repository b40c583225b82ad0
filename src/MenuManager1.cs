using UnityEngine;

/// <summary>
/// Shows the menu panel and the mission-select panel as isMenu and isMission change. Only a change
/// is applied, so a panel a button hid on its own stays hidden.
/// </summary>
public class MenuManager1 : MonoBehaviour {

	public static bool IsSetting;
	public static bool isQuit;
	public static bool isMission;
	public static bool isMenu;
	public static bool isShop;

	public GameObject MenuPanel;
	public GameObject MissionPanel;

	bool menuShown;
	bool missionShown;

	// Use this for initialization
	void Start () {
		isMenu = true;
		IsSetting = false;
		menuShown = MenuPanel.activeSelf;
		missionShown = MissionPanel.activeSelf;
	}
	
	// Update is called once per frame
	void Update () {
		if (isMenu != menuShown) {
			menuShown = isMenu;
			MenuPanel.SetActive (isMenu);
		}
		if (isMission != missionShown) {
			missionShown = isMission;
			MissionPanel.SetActive (isMission);
		}
	}
}
