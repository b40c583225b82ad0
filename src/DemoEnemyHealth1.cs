/*
 * Tracks a demo enemy that is destroyed on its first hit by an object named "Bullet_AP". The
 * collision handler removes the turret and spawns wreck and particle effects. It then uses timed
 * Invoke calls to reveal StartGsme and to end the demo through control_Manager flags and the
 * DemoFinish key, which DemoScript reads every frame. OnGUI copies the remaining hit count into
 * health while the player is within 200 units.
 */
using UnityEngine;

public class DemoEnemyHealth1 : MonoBehaviour {
	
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
	
	public static int counter=0;
	public GameObject DesrtyParticle;
	public GameObject positiondestroy;
	public GameObject TurretDestroy;
	public GameObject turret;
	public Rigidbody body;
	public AudioClip EnemyDestroy;
	
	public static bool GameFinish;
	AudioSource audio;
	public GameObject StartGsme;
	// Use this for initialization
	void Start () {
		counter = 0;
		// count is the remaining hit budget; it starts at 4 and only decreases.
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

	}
	
	void OnGUI()
	{	
		GUI.depth = 10;
		this.planes = GeometryUtility.CalculateFrustumPlanes(myCamera);	
		// Unity's bool conversion on objects is false once an object is destroyed, so this block
		// stops running after either one is gone.
		if (transform && player && Vector3.Distance (player.transform.position, transform.position) <= 200) {
			colorIn.a = 1.0f;
			GUI.color =colorIn;

			health=count;

			if(PlayerCollision.playerhealth >0 && !control_Manager.gameFailed && !ButtonClick.isPause && !Gun_Camera_CS.Camera_Flag)
			{
			}
		}
		
	}
	
	Rect getRectAngle()
	{
		distance = Vector3.Distance(transform.position, Camera.main.transform.position);
		// Mathf.Rad2Deg converts radians to degrees. With diameter 0.5 at distance 10, the angle is
		// about 2.86 degrees; on a 1080-pixel screen with a 60 degree FOV that gives about 51
		// pixels, which the clamp raises to 80.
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
		if (collider.gameObject.name == "Bullet_AP") {
			// The guard keeps count from going below 0. Destruction runs only when count equals 3,
			// so later hits still decrement it but never repeat the destruction.
			if(count>0)
				count--;

			if(count==3){

				// The delayed calls below (1.5 s and 1.6 s) are shorter than this 1.7 s destroy
				// delay, so they run before the component is removed.
				Destroy(this.gameObject,1.7f);
				audio.pitch = 1.0f;
				Invoke("startGame1",1.6f);
				audio.PlayOneShot (EnemyDestroy, 10);

				Destroy(turret,0.1f);
				Instantiate(DesrtyParticle,positiondestroy.transform.position,transform.rotation);

				GameObject g2 = Instantiate(TurretDestroy,body.transform.position,transform.rotation) as GameObject;
				Destroy(g2,1.4f);
				Invoke("DelayDest",1.5f);
			}
			
		}
	}
	void startGame1(){
		StartGsme.SetActive(true);
	}
	void DelayDest()
	{
		control_Manager.AutoControl = false;
		control_Manager.sendZoomLink = true;
		// Setting DemoFinish to 1 makes DemoScript show the regular tanks and hide every demo
		// hint.
		PlayerPrefs.SetInt("DemoFinish",1);
	}
	
}
