using UnityEngine;

/// <summary>
/// Eases the camera toward the point distance behind and height above its target.
/// </summary>
[System.Serializable]
public class CameraSmoothFollow : MonoBehaviour {
	
	public Transform target;
	public float height = 3;
	public float distance = 6;
	private float damping = 3;
	
	public void LateUpdate () {
		if(!target)
			return;
		
		Vector3 wanted = target.position + new Vector3(0, height, -distance);
		transform.position = Vector3.Lerp(transform.position, wanted, damping * Time.deltaTime);
	}
}
