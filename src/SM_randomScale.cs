/*
 * Scales the object uniformly at start by one random factor between minScale and maxScale, keeping
 * its proportions.
 */
using UnityEngine;

[System.Serializable]
public class SM_randomScale : MonoBehaviour  {
	
	public float minScale=1;
	public float maxScale=2;
	
	public void Start () 
	{
		float r=Random.Range(minScale,maxScale);
		transform.localScale=new Vector3(r,r,r);
	}

	public void Update () {
	
	}
		
	public void Main () {
		
	}
}
