using UnityEngine;

/// <summary>
/// Spins the tyre by the rpm of its wheel collider.
/// </summary>
[System.Serializable]
public class WheelAlignment_Script : MonoBehaviour {
	
	public WheelCollider CorrespondingCollider;
	
	public void Update () {
		// rpm turns per minute, so a second turns it rpm / 60 * 360 degrees.
		transform.Rotate(CorrespondingCollider.rpm / 60 * 360 * Time.deltaTime, 0, 0);
	}
}
