using UnityEngine;

[System.Serializable]
// Selects a random play speed for its animation
public class SM_animSpeedRandomizer : MonoBehaviour
{
	public float minSpeed = 0.7f;
	public float maxSpeed = 1.5f;
	
	// Use this for initialization
	public void Start()
	{
		// Needs a default clip on the Animation component. The speed is chosen between minSpeed
		// and maxSpeed.
		this.animation[this.animation.clip.name].speed = Random.Range(minSpeed, maxSpeed);
	}
}
