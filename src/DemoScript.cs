/*
 * Drives the demo tutorial. Each frame it reads the DemoFinish key to choose between the regular
 * tanks and the demo tank. While the demo runs, it shows one hint button and its image, picked
 * from five public static flags set from outside this class. Start writes DemoFinish as 1, so the
 * tutorial branch runs only after something else sets the key back to 0.
 */
using UnityEngine;

public class DemoScript : MonoBehaviour {
	public static bool joytouchgame;
	public static bool Zoomtouch2;
	public static bool Autotouch3;
	public static bool Scrolltouch4;
	public static bool Firetouch5;

	public GameObject joyGametouch1;
	public GameObject joy_image;

	public GameObject ZoomGametouch2;
	public GameObject zoom_image;

	public GameObject AutoGametouch3;
	public GameObject auto_image;

	public GameObject ScroolGametouch4;
	public GameObject scrool_image;

	public GameObject FireGametouch5;
	public GameObject fire_image;

	public GameObject touchbutton1;
	public GameObject touchbutton2;
	public GameObject touchbutton3;
	public GameObject touchbutton4;
	public GameObject touchbutton5;

	public GameObject tank1;
	public GameObject Tank2;
	public GameObject DemoTank;

	// Use this for initialization
	void Start () {
		joytouchgame = false;
		PlayerPrefs.SetInt("DemoFinish",1);
		Zoomtouch2 = false;
		// Auto and scroll both start true; given the priority order in Update, the auto hint is
		// shown first.
		Autotouch3 = true;
		Scrolltouch4 = true;
		Firetouch5 = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(PlayerPrefs.GetInt("DemoFinish")==1){
			// These null checks keep a missing tank reference from throwing each frame.
			if(tank1 != null){
				tank1.SetActive(true);
			}
			if(Tank2 != null){
				Tank2.SetActive(true);
			}
			if(DemoTank != null){
				DemoTank.SetActive(false);
			}
		}else{
			if(tank1 != null){
				tank1.SetActive(false);
			}
			if(Tank2 != null){
				Tank2.SetActive(false);
			}
			DemoTank.SetActive(true);
		}
		// Any other active flag clears zoom, so the zoom hint can appear only when zoom is the
		// only flag set.
		if (Autotouch3 || Scrolltouch4 || Firetouch5 || joytouchgame) {
			Zoomtouch2 = false;
		}
		if (PlayerPrefs.GetInt ("DemoFinish") == 0) {
			// The chain gives priority to joystick, then zoom, auto, scroll and fire. For
			// instance, with joytouchgame and Firetouch5 both true, only the joystick hint shows.
			// If no flag is true, no branch runs and the objects keep their last state.
			if (joytouchgame) {
				joyGametouch1.SetActive (true);
				joy_image.SetActive (true);
				ZoomGametouch2.SetActive (false);
				zoom_image.SetActive (false);
				AutoGametouch3.SetActive (false);
				auto_image.SetActive (false);
				ScroolGametouch4.SetActive (false);
				scrool_image.SetActive (false);
				FireGametouch5.SetActive (false);
				fire_image.SetActive (false);		
			} else if (Zoomtouch2) {
				joy_image.SetActive (false);
				joyGametouch1.SetActive (false);
				ZoomGametouch2.SetActive (true);
				zoom_image.SetActive (true);		
				AutoGametouch3.SetActive (false);
				auto_image.SetActive (false);
				ScroolGametouch4.SetActive (false);
				scrool_image.SetActive (false);
				FireGametouch5.SetActive (false);
				fire_image.SetActive (false);
			} else if (Autotouch3) {
				joy_image.SetActive (false);
				joyGametouch1.SetActive (false);
				ZoomGametouch2.SetActive (false);
				zoom_image.SetActive (false);		
				AutoGametouch3.SetActive (true);
				auto_image.SetActive (true);
				ScroolGametouch4.SetActive (false);
				scrool_image.SetActive (false);
				FireGametouch5.SetActive (false);
				fire_image.SetActive (false);
			} else if (Scrolltouch4) {
				joy_image.SetActive (false);
				joyGametouch1.SetActive (false);
				ZoomGametouch2.SetActive (false);
				zoom_image.SetActive (false);		
				AutoGametouch3.SetActive (false);
				auto_image.SetActive (false);
				ScroolGametouch4.SetActive (true);
				scrool_image.SetActive (true);
				FireGametouch5.SetActive (false);
				fire_image.SetActive (false);
			} else if (Firetouch5) {
				joy_image.SetActive (false);
				joyGametouch1.SetActive (false);
				ZoomGametouch2.SetActive (false);
				zoom_image.SetActive (false);		
				AutoGametouch3.SetActive (false);
				auto_image.SetActive (false);
				ScroolGametouch4.SetActive (false);
				scrool_image.SetActive (false);
				FireGametouch5.SetActive (true);
				fire_image.SetActive (true);
			}
		
		} else {
				// Once DemoFinish is nonzero, every hint button and image is hidden again on each
				// frame.
				joy_image.SetActive (false);
				joyGametouch1.SetActive (false);
				ZoomGametouch2.SetActive (false);
				zoom_image.SetActive (false);		
				AutoGametouch3.SetActive (false);
				auto_image.SetActive (false);
				ScroolGametouch4.SetActive (false);
				scrool_image.SetActive (false);
				FireGametouch5.SetActive (false);
				fire_image.SetActive (false);	
			}		
	}
}
