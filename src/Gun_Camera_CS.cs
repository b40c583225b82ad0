using UnityEngine;

/// <summary>
/// The gun camera; Camera_Flag is set while the player looks through it.
/// </summary>
public class Gun_Camera_CS : MonoBehaviour {

	public static bool Camera_Flag;
}
