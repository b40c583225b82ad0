/*
 * Acts as a boost pickup. When the rider's BodyCollider enters it, the static boost flag and
 * motion blur on both cameras turn on, the pickup hides itself, 5 is passed to AddDollars and
 * SetSpeedLimits, and activateBoost then reverses the blur and the flag.
 */
using UnityEngine;

[System.Serializable]
public class boostCollect : MonoBehaviour  {

	private GameGUI GUIScript;
	public GameObject mainCamera;
	public GameObject mainCamera2;

	public void Start(){
		GUIScript = (GameGUI)GameObject.Find("Controller").GetComponent("GameGUI");
	}

	public void OnTriggerEnter(Collider other) {
				
		if(other.gameObject.name == "BodyCollider" )
		{

				GameControl.isBoosted = true;
			
				mainCamera.GetComponent<MotionBlur>().enabled = true;
				mainCamera2.GetComponent<MotionBlur>().enabled = true;
				gameObject.SetActiveRecursively(false);
				GUIScript.AddDollars(5);
				GameControl.SetSpeedLimits(5);
				// The string must match the method name exactly; the call runs two seconds later
				// and shows the pickup again.
				Invoke("activateBoost",2);
			
		}
	}
	
	public void activateBoost(){
	
		mainCamera.GetComponent<MotionBlur>().enabled = false;
		mainCamera2.GetComponent<MotionBlur>().enabled = false;
		GameControl.isBoosted = false;
		gameObject.SetActiveRecursively(true);
	}
	
	public void Main () {
		
	}
}
