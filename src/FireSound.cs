using UnityEngine;

/// <summary>
/// Mutes or unmutes this AudioSource every frame, so a change to the sound setting applies
/// immediately.
/// </summary>
public class FireSound : MonoBehaviour {
	public AudioClip impact;
	AudioSource audio;
	// Use this for initialization
	void Start () {
		audio = GetComponent<AudioSource> ();
	}
	
	// Update is called once per frame
	void Update () {
		// A value of 0, which is also the default when the key is missing, means sound is on.
		if (PlayerPrefs.GetInt ("sound")== 0)
		{
			
			audio.volume =1.0f;
		}
		else
		{
			
			audio.volume =0.0f;
		}	
	}
}
