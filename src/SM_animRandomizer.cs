using UnityEngine;

[System.Serializable]
// Selects a random animation from its list, and applies it.
public class SM_animRandomizer : MonoBehaviour
{
	public AnimationClip[] animList;
	public AnimationClip actualAnim;
	public float minSpeed = 0.7f;
	public float maxSpeed = 1.5f;
	
	// Use this for initialization
	public void Start()
	{
		// The int Random.Range excludes the maximum, so the index runs from 0 to Length-1. An
		// empty list throws here.
		actualAnim = animList[Random.Range(0, animList.Length)];
		
		this.animation.Play(actualAnim.name);
		
		// The speed is set on this clip's state after Play, chosen between minSpeed and maxSpeed.
		this.animation[actualAnim.name].speed = Random.Range(minSpeed, maxSpeed);
	}
}
