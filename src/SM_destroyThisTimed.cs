using UnityEngine;

[System.Serializable]
// Destroys this gameobject after a predetermined amount of time
public class SM_destroyThisTimed : MonoBehaviour
{
	public float destroyTime = 5;
	
	// Use this for initialization
	public void Start()
	{
		// Scheduled once at start, in seconds. Changing destroyTime later has no effect.
		Destroy(gameObject, destroyTime);
	}

	public void Update()
	{
	}
}
