/*
 * Turns the object about world Y by 0.5 degrees each frame; isrotatebike picks the direction.
 */
using UnityEngine;

[System.Serializable]
public class rotateCamera : MonoBehaviour  {

	public bool isrotatebike;

	public void Update(){
		if(isrotatebike)
			transform.Rotate(0, 0.5f, 0,Space.World);
		else
			transform.Rotate(0, -0.5f, 0,Space.World);
	}
	
	public void Main () {
		
	}
}
