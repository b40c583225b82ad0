/*
 * Shows a quit confirmation when Escape is pressed. Update sets count to 1, raises the static
 * ExitDialog flag and freezes scaled time, and OnGUI then draws a centred box with Yes and No
 * buttons. Yes quits the application. No clears the flag and count and restores the time scale to
 * 1.
 */
using UnityEngine;

[System.Serializable]
public class exitDialog : MonoBehaviour  {

	public int count;
	public GUIStyle skin;
	public GUIStyle noButtonStyle;
	public GUIStyle yesButtonStyle;
	int boxStartX;
	int boxStartY;
	int boxWidth;
	int boxHeight;
	public static bool ExitDialog;

	public void Start(){
		// Centres a box half the screen wide and a third high; at 1280x720 that gives x 320, y 240
		// and a size of 640x240.
		boxStartX = ((Screen.width)/2)-((Screen.width)/4);
		boxStartY = ((Screen.height)/2)-((Screen.height)/6);
		boxWidth =  (Screen.width)/2;
		boxHeight = (Screen.height)/3;
		skin.normal.background = Resources.Load("dialog2") as Texture2D;
		noButtonStyle.normal.background = Resources.Load("btnNoPressed") as Texture2D;
		noButtonStyle.active.background = Resources.Load("btnNo") as Texture2D;
		yesButtonStyle.normal.background = Resources.Load("btnYesPressed") as Texture2D;
		yesButtonStyle.active.background = Resources.Load("btnYes") as Texture2D;
		ExitDialog =false;
		count = 0;
	}


	public void Update(){

		if(Input.GetKeyDown(KeyCode.Escape))
		{
			count = 1;
			ExitDialog=true;
			// Freezes scaled game time while the dialog is shown. Update and OnGUI still run.
			Time.timeScale = 0;
		}
	}
	
	void OnApplicationPause (){

	}
	
	public void OnGUI() {
		
		if(count == 1)
		{
			GUI.Box(new Rect(boxStartX,boxStartY,boxWidth,boxHeight),"",skin);
			
			// Button offsets and sizes scale with screen width only, so screen height does not
			// affect them.
			if(GUI.Button(new Rect(boxStartX+(Screen.width/12),boxStartY+((Screen.width/10)),(Screen.width/8),(Screen.width/14)), "",yesButtonStyle)){
				Application.Quit();
			}	
			if(GUI.Button(new Rect(boxStartX+((Screen.width/3.5f)),boxStartY+((Screen.width/10)),(Screen.width/8),(Screen.width/14)), "",noButtonStyle)){
				count =0;
				ExitDialog = false;
				Time.timeScale = 1;
			}
		}
	}
	
	public void Main () {
		
	}
}
