/*
 * Plays the legacy clip named newAnim at start, then the assigned clip.
 */
using UnityEngine;

[System.Serializable]
public class tyreAnim : MonoBehaviour  {

	public AnimationClip anim;

	public void Start(){
		transform.animation.Play("newAnim");
		animation.Play(anim.name);
	}
	
	public void Main () {

	}
}
