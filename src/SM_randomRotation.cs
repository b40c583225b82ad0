/*
 * Applies one random rotation at start, each axis within plus or minus its maximum in degrees.
 */
using UnityEngine;

[System.Serializable]
public class SM_randomRotation : MonoBehaviour  {
	
	public float rotationMaxX;
	public float rotationMaxY=360;
	public float rotationMaxZ;

	public void Start () 
	{	
		// A zero maximum yields 0, so by default only Y turns.
		float rX=Random.Range(-rotationMaxX,rotationMaxX);
		float rY=Random.Range(-rotationMaxY,rotationMaxY);
		float rZ=Random.Range(-rotationMaxZ,rotationMaxZ);
		
		transform.Rotate(rX,rY,rZ);
	}
	
	
	public void Main () {
		
	}
}
