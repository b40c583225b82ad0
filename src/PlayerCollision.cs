using UnityEngine;

/// <summary>
/// The player's tank; playerhealth runs from 100 down to 0. A Bullet_AP hit takes 25, so four hits
/// fail the mission, as four hits destroy an enemy.
/// </summary>
public class PlayerCollision : MonoBehaviour {

	public static float playerhealth = 100;

	// Use this for initialization
	void Start () {
		playerhealth = 100;
	}

	void OnCollisionEnter(Collision collider)
	{
		if (collider.gameObject.name == "Bullet_AP" && playerhealth > 0) {
			playerhealth -= 25;
			if (playerhealth <= 0)
				control_Manager.gameFailed = true;
		}
	}
}
