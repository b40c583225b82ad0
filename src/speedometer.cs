/*
 * Holds empty Start and Update hooks, so it has no effect.
 */
using UnityEngine;

[System.Serializable]
public class speedometer : MonoBehaviour  {

	public void Start(){
			
	}
	
	public void Update(){
	   
	}
	
	public void Main () {		
		
	}
}
