/*
 * Spins the object continuously about its local axes at the configured speeds, in degrees per
 * second.
 */
using UnityEngine;

[System.Serializable]
public class SM_rotateThis : MonoBehaviour  {
	
	public float rotationSpeedX=90;
	public float rotationSpeedY;
	public float rotationSpeedZ;
	
	private Vector3 rotationVector; 
	
	public SM_rotateThis ()
	{
		rotationVector = new Vector3(rotationSpeedX, rotationSpeedY, rotationSpeedZ);
	}
	
	public void Update () 
	{
		// Multiplying by deltaTime keeps the spin rate independent of frame rate, and the speeds
		// are reread every frame.
		transform.Rotate(new Vector3(rotationSpeedX, rotationSpeedY, rotationSpeedZ) * Time.deltaTime);
	}
	
	public void Main () {
		
	}
}
