/*
 * Tracks an enemy that takes four hits from objects named "Bullet_AP". Update resizes the
 * healthCube bar to match the hits left. On the last hit, the collision handler increments
 * control_Manager.count, removes the turret, spawns wreck effects and schedules DelayDest.
 * DelayDest adds to a static counter shared by every enemy and raises GameFinish when it reaches
 * the kill total for the loaded level.
 */
using UnityEngine;

public class EnemyHealth : MonoBehaviour {
	
	int count;
	
	public float health;
	public Color colorIn;
	private Plane[] planes;
	
	private Camera myCamera;
	public Camera zoomCamera;
	private Transform myTransform;
	public float maxHealth;
	
	public GameObject player;//player object
	private float distance;
	private float diameter;
	private float angularSize;
	private float pixelSize;
	private Vector3 scrPos;
	private GameObject myCam;
	
	/// <summary>
	/// Shared by all instances, and every enemy's Start resets it to 0, so a Start that runs after
	/// a kill discards the earlier kills.
	/// </summary>
	public static int counter=0;
	public GameObject DesrtyParticle;
	public GameObject positiondestroy;
	public GameObject TurretDestroy;
	public GameObject turret;
	public Rigidbody body;
	public AudioClip EnemyDestroy;
	
	public static bool GameFinish;
	AudioSource audio;
	public GameObject healthCube;
	// Use this for initialization
	void Start () {
		counter = 0;
		count = 4;
		audio = GetComponent<AudioSource> ();
		GameFinish = false;
		myCam=GameObject.Find("MainCamera");
		myCamera = Camera.main;
		diameter = 0.5f;
		myTransform= transform;
		health =50f;
	}
	
	// Update is called once per frame
	void Update () {
		// The bar width is 0.7 per remaining hit: 4 hits give 2.8 and 1 hit gives 0.7. At 0 no
		// branch matches, so the bar stays at 0.7 until the object is destroyed.
		if (count == 4) {
			healthCube.transform.localScale = new Vector3 (2.8f, 0.1721791f, 0.01296145f);
		} else if (count == 3) {
			healthCube.transform.localScale = new Vector3 (2.1f, 0.1721791f, 0.01296145f);
		} else if (count == 2) {
			healthCube.transform.localScale = new Vector3 (1.4f, 0.1721791f, 0.01296145f);
		} else if (count == 1) {
			healthCube.transform.localScale = new Vector3 (0.7f, 0.1721791f, 0.01296145f);
		}
	}

	Rect getRectAngle()
	{
		
		distance = Vector3.Distance(transform.position, Camera.main.transform.position);
		angularSize = diameter / distance * Mathf.Rad2Deg;
		pixelSize = (angularSize * Screen.height) / (Camera.main.fieldOfView);
		
		scrPos = Camera.main.WorldToScreenPoint(transform.position);
		pixelSize = Mathf.Clamp (pixelSize, 80, pixelSize);
		return new Rect(scrPos.x - pixelSize / 2, Screen.height - scrPos.y - pixelSize / 2, pixelSize +50-pixelSize, 0);
	}
	
	//for Zomm out
	Rect getRectAngle2()
	{
		
		distance = Vector3.Distance(transform.position, zoomCamera.transform.position);
		angularSize = diameter / distance * Mathf.Rad2Deg;
		pixelSize = (angularSize * Screen.height) / (zoomCamera.fieldOfView);
		
		scrPos = zoomCamera.WorldToScreenPoint(transform.position);
		pixelSize = Mathf.Clamp (pixelSize, 80, pixelSize);
		return new Rect(scrPos.x - pixelSize / 2, Screen.height - scrPos.y - pixelSize / 2, pixelSize +50-pixelSize, 0);
	}
	
	
	void OnCollisionEnter(Collision collider)      
	{
		// The count>0 test makes the fourth hit the killing one and ignores later hits, so the
		// death block below runs once.
		if (collider.gameObject.name == "Bullet_AP" && count>0) {
			count--;
			print ("player is Firing");
			
			if(count==0){
				control_Manager.count ++;
				Destroy(this.gameObject,1.3f);
				audio.pitch = 1.0f;
				audio.PlayOneShot (EnemyDestroy, 10);
				
				Destroy(turret,0.1f);
				Instantiate(DesrtyParticle,positiondestroy.transform.position,transform.rotation);
				
				GameObject g2 = Instantiate(TurretDestroy,body.transform.position,transform.rotation) as GameObject;
				Destroy(g2,1.4f);
				
				// The 1.2 s delay is shorter than the 1.3 s destroy delay, so DelayDest runs
				// before this component is removed.
				Invoke("DelayDest",1.2f);
			}
			
		}
		print ("player Collide with : "+collider.gameObject.name);
	}
	
	void DelayDest()
	{
		counter ++;
		// Kill targets by scene index are 1:2, 2:3, 3:3, 4:4, 5:4 and 6:5. The test is equality
		// and GameFinish is only cleared in Start, so in scene 2 the third DelayDest sets it and
		// it stays true.
		if(Application.loadedLevel == 1){
			if(counter == 2){
				GameFinish = true;
			}
		}
		if(Application.loadedLevel == 2){
			if(counter == 3){
				GameFinish = true;
			}
		}
		if(Application.loadedLevel == 3){
			if(counter == 3){
				GameFinish = true;
			}
		}
		if(Application.loadedLevel == 4){
			if(counter == 4){
				GameFinish = true;
			}
		}
		if(Application.loadedLevel == 5){
			if(counter == 4){
				GameFinish = true;
			}
		}
		if(Application.loadedLevel == 6){
			if(counter == 5){
				GameFinish = true;
			}
		}

	}
	
}
