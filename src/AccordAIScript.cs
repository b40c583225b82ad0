using UnityEngine;

/// <summary>
/// A pooled car of the traffic. setPosition switches it on; it then drives forward at its speed
/// and, for Right or Left, drifts that way. Static stays parked.
/// </summary>
[System.Serializable]
public class AccordAIScript : MonoBehaviour {
	
	public float speed = 30;
	private float driftSpeed = 2;
	private CarDirection direction;
	
	public void setPosition(CarDirection direction) {
		this.direction = direction;
		gameObject.SetActive(true);
	}
	
	public void Update () {
		if(direction == CarDirection.Static)
			return;
		
		Vector3 position = transform.position;
		position.z += speed * Time.deltaTime;
		
		if(direction == CarDirection.Right)
			position.x += driftSpeed * Time.deltaTime;
		else if(direction == CarDirection.Left)
			position.x -= driftSpeed * Time.deltaTime;
		
		transform.position = position;
	}
}
