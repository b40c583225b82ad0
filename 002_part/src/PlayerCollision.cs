using UnityEngine;

/// <summary>
/// The player's tank; playerhealth runs from 100 down to 0.
/// </summary>
public class PlayerCollision : MonoBehaviour {

	public static float playerhealth = 100;
}
