/*
 * Drives the player's motorbike on an endless highway. Start applies per-bike tuning, a ragdoll
 * and model parts according to the selected bike name, finds the cameras and the three highway
 * tiles, and fills fixed pools of ten cars and ten trucks. Each frame, Update derives engine RPM
 * and gear, applies torque up to GameControl.Speed, and steers and leans the bike from
 * accelerometer or keyboard input. It also moves a highway tile ahead through SetTrack and reuses
 * pooled traffic ahead of and beside the bike as distance builds up. FixedUpdate records
 * velocities that crashBike passes to the ragdoll, which then replaces the rider and takes over
 * the cameras.
 */
using UnityEngine;

[System.Serializable]
public class PlayerBike_Script : MonoBehaviour {
	//WHEEL COLLIDERS FOR THE VEHICLE
	public WheelCollider FrontWheel;
	public WheelCollider RearWheel;
	
	//ENGINE SPECIFICATIONS
	public float[] GearRatio;								//RATIO BETWEEN GEARS
	/// <summary>
	/// Index into GearRatio, rewritten by ShiftGears; it must stay a valid index or Update's
	/// lookups throw.
	/// </summary>
	public int CurrentGear;									//CURRENT GEAR
	public float EngineTorque = 1000.0f;					//MAXIMUM POWER OF THE BIKE
	/// <summary>
	/// Derived each Update as half the rear wheel rpm times the current ratio; it drives gear
	/// changes and engine pitch.
	/// </summary>
	private float EngineRPM;									
	public float MaxEngineRPM = 6000.0f;				
	public float MinEngineRPM = 3000.0f;	
	
	//IMPORTANT FOR SPEED CALCULATION
	private Transform _transform;
	[System.NonSerialized]
	public static int CurrentSpeed;
	public GameObject mphDisplay;
	private int PrevSpeed;
	public AudioClip au_crashSound;
	
	public int count=1;
	public int currentTrack=1;
	
	//INDICATE THE TYPE OF PLAYER'S BIKE, THE ANIMATIONS WOULD DEPEND ON THIS TYPE
	public PlayerBikes PlayerBike;
	
	//SET THE PLAYER'S INITIAL STATE TO IDLE. CAN ALWAYS BE CHANGED TO RUNNING
	private CharacterState state = CharacterState.Idle;
	
	//LIMITS FOR PLACING TRUCKS AND CARS IN FORM OF SIMPLE INTEGER VALUES
	private float TruckPosRight  = 256;
	private float TruckPosLeft   = 241;
	private float CarPosRight	 = 258.6216f;
	private float CarPosLeft     = 241.9849f;
	
	//LIMITS FOR PLACING VEHICLES ON THE EDGES OF THE ROUTE 
	private float TruckPosRightEdge  = 267;
	private float TruckPosLeftEdge   = 230;
	private float CarPosRightEdge    = 268;
	private float CarPosLeftEdge     = 229;
	
	//HEIGHT AT WHICH TRUCKS AND CARS ARE PLACED
	private float TruckPosY = -40;
	private float CarPosY   = -37;
	
	/// <summary>
	/// FixedUpdate copies these every physics step so crashBike can hand half of them to the
	/// ragdoll.
	/// </summary>
	private Vector3 lastVel;
	private Vector3 lastAngVel;
	
	/// <summary>
	/// Start creates one per bike type, inactive; only crashBike activates it.
	/// </summary>
	private GameObject Ragdoll;
	
	//VARIABLES RESPONSIBLE FOR HOLDING THE REFERENCES TO THE CAMERAS PLACED IN THE BIKE
	public GameObject mainCamera;
	public GameObject mainCamera2;
	
	//HOLD REFERENCES TO OUR MAIN CAMERA'S SMOOTH SCRIPT
	public CameraSmoothFollow cameraScript;
	public CameraSmoothFollow cameraScript2;
	
	public PlayerBike_Script PlayerScript;
	public Component wheelColliders;
	
	private int disForCoins;
	
	//INITIAL CENTER OF MASS VALUE
	private float CenterOfMassValue;
	
	//SENSITIVITY VARIABLES
	private float steerSensitivity = 1;
	/// <summary>
	/// The cast truncates 9.7 to 9, and Start replaces it for each of the four known bikes.
	/// </summary>
	private int TiltRatio = (int) 9.7f;
	
	//VARIABLES FOR ACCELEROMETER
	private const float AccelerometerUpdateInterval = 1.0f / 60.0f;     
	private const float LowPassKernelWidthInSeconds = 1.0f;   
	/// <summary>
	/// (1/60)/1 is about 0.0167, so each LowPassFilterAccelerometer call moves the stored value
	/// about one sixtieth of the way to the new reading.
	/// </summary>
	private float LowPassFilterFactor = AccelerometerUpdateInterval / LowPassKernelWidthInSeconds;
	private Vector3 lowPassValue = Vector3.zero;
	
	//HOLD REFERENCES TO HIGHWAY TILE GAME OBJECTS
	private GameObject HighwayTrack1;
	private GameObject HighwayTrack2;
	private GameObject HighwayTrack3;
	/// <summary>
	/// A true flag marks the tile whose successor has already been moved, so SetTrack acts only
	/// once while the bike is in that tile's 100 to 150 window.
	/// </summary>
	private bool Track1Placed;
	private bool Track2Placed;
	private bool Track3Placed;
	
	//GAME OBJECTS (CARS & TRUCKS) THAT WE GOT IN THE INSPECTOR
	public Transform CarModel;
	public Transform TruckModel;
	
	//HOLD TRANSFORM AND SCRIPT OF INSTANCE ARRAYS OF GAMEOBJECTS
	private Transform[] CarInstances;
	/// <summary>
	/// Pools indexed 0 to numOfObjects - 1, with each script array matching its transform array
	/// index for index.
	/// </summary>
	private Transform[] TruckInstances;
	private AccordAIScript[] CarInstanceScripts;
	private TruckAIScript[] TruckInstanceScripts;
	
	//SPAWNING TRAFFIC VARIABLES
	private int numOfObjects = 10;
	/// <summary>
	/// Next pool slot to reuse. placeVehicles and placeVehicleOnSides share it, so both cycle
	/// through the same instances and the oldest one is moved.
	/// </summary>
	private int carCount;
	private int truckCount;
	
	//HOLD POSITION Z POSITION AS THE VEHICLE MOVES FORWARD
	private int startPosition;
	/// <summary>
	/// Z at which side-traffic distance counting last restarted.
	/// </summary>
	private int startPosForSideCars;
	
	//KEEP TRACK OF DISTANCE TO AVOID COLLISION WITH VEHICLES
	private int disForCars;
	private int disForSideCars;
	
	//DISTANCE GAP BETWEEN CARS
	private int GapBetweenCars = 100;
	//USED IN DETERMINING GAP BETWEEN CARS ON HIGH SPEED
	private float IncreaseInGap;
	
	//PROP GAME OBJECTS ON THE ROUTE SUCH AS BRIDGES, BANNERS, SIGNS AND TEMPLE
	public Transform TmBridge;
	public Transform TmBanner;
	public Transform TmSpeedLimit;
	public Transform TmSpeedLimitRight;
	public Transform TmMooseWarning;
	public Transform TmMooseWarningRight;
	public Transform TmWoodFences;
	public Transform TmWoodFencesRight;
	public Transform TmTemple;
	
	//TEXTURE USED ON THE SIGNS ROUTE
	public Texture texAnchorLogo;
	public Texture texBikeRacing;
	public Texture texCarRacing;
	
	//RIDER'S TRANSFORMATION VARIABLES
	private Transform TmCharacter;
	private Transform TmFrontWheel;
	private Transform TmRearWheel;
	private WheelAlignment_Script scriptFrontWheel;
	private WheelAlignment_Script scriptRearWheel;
	
	//BOOLEAN VARIABLES USED IN CALCULATION
	private bool FirstStart = true;
	/// <summary>
	/// Touch area for braking, in top-left-origin screen coordinates.
	/// </summary>
	private Rect BrakeRect;
	
	public float lowPassFactor = 0.8f;
	public bool init = true;
	public int c = 1;
	public float v1;
	public float v2;
	public float v3;
	public bool saved;
	
	//START GAME
	public void  Awake (){     
		Time.timeScale = 1;
		_transform = transform;
		
		if(gameObject.name != GameControl.PlayerBike)
			gameObject.SetActive(false);
		
		if(!GameControl.GetInstance().VolumeOn)
			AudioListener.pause = true;
		else
			AudioListener.pause = false;
	}
	
	//USE THIS FOR INITIALIZATION
	public void  Start (){	
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		// The height is 40% of the screen width, not the height. For example, 1920x1080 gives x
		// 192, y 216, width 1344, height 768.
		BrakeRect = new Rect(Screen.width * .1f, Screen.height * .2f, (.7f) * Screen.width, (.4f) * Screen.width);
		
		GameControl.ResetGameData();
		
		// Hayabusa variants also cache their wheel meshes and alignment scripts for Update's
		// first-frame step. Harley variants leave these null and never use them, and any other
		// name leaves Ragdoll and TmCharacter unset.
		if (GameControl.PlayerBike == "HarleyVRodDef"){
			this.PlayerBike 		= PlayerBikes.HARLEYVROD_DEF;
			this.steerSensitivity 	= 1.5f;
			this.TiltRatio 			= 11;
			
			this.Ragdoll = (GameObject) Instantiate(Resources.Load("OutLawBikerRagdoll"), Vector3.zero, Quaternion.identity);
			this.Ragdoll.SetActive(false);
			
			this.TmCharacter 		= transform.Find("character");
			
		}else if (GameControl.PlayerBike == "HarleyVRodRed"){
			this.PlayerBike        = PlayerBikes.HARLEYVROD_RED;
			this.CenterOfMassValue = 0.0f;
			this.steerSensitivity  = 1;
			this.TiltRatio         = 5;
			
			this.Ragdoll = (GameObject) Instantiate(Resources.Load("OutlawHelmetRagdoll"), Vector3.zero, Quaternion.identity);
			this.Ragdoll.SetActive(false);
			
			this.TmCharacter 		= transform.Find("character");
			
		}else if(GameControl.PlayerBike == "HayabusaBike"){
			this.PlayerBike		  = PlayerBikes.HAYABUSA;
			this.steerSensitivity = 1.2f;
			this.TiltRatio        = 15;
			
			this.Ragdoll = (GameObject) Instantiate(Resources.Load("HayabusaRagdoll"), Vector3.zero, Quaternion.identity);
			this.Ragdoll.SetActive(false);
			
			this.TmCharacter 		= transform.Find("character");
			this.TmFrontWheel 		= transform.Find("hayabusa_frontwheel/hayabusa_backwheel/handle/tyre_f");
			this.TmRearWheel 		= transform.Find("hayabusa_frontwheel/hayabusa_backwheel/tyre_b");
			this.scriptFrontWheel   = (WheelAlignment_Script) TmFrontWheel.GetComponent("WheelAlignment_Script");
			this.scriptRearWheel 	= (WheelAlignment_Script) TmRearWheel.GetComponent("WheelAlignment_Script");
			
		}else if(GameControl.PlayerBike == "HayabusaBikeBlue"){
			this.PlayerBike		  = PlayerBikes.HAYABUSA_BLUE;
			this.steerSensitivity = 1.2f;
			this.TiltRatio        = 15;
			
			this.Ragdoll = (GameObject) Instantiate(Resources.Load("HayabusaFemaleRagdoll"), Vector3.zero, Quaternion.identity);
			this.Ragdoll.SetActive(false);
			
			this.TmCharacter 		= transform.Find("character");
			this.TmFrontWheel 		= transform.Find("hayabusa_frontwheel/hayabusa_backwheel/handle/tyre_f");
			this.TmRearWheel 		= transform.Find("hayabusa_frontwheel/hayabusa_backwheel/tyre_b");
			this.scriptFrontWheel   = (WheelAlignment_Script) TmFrontWheel.GetComponent("WheelAlignment_Script");
			this.scriptRearWheel    = (WheelAlignment_Script) TmRearWheel.GetComponent("WheelAlignment_Script");
		}
		
		// Cameras are found by object name; crashBike later unparents and retargets both.
		this.mainCamera   = GameObject.Find("Camera");
		this.mainCamera2  = GameObject.Find("Camera2");
		
		this.cameraScript  		= (CameraSmoothFollow) mainCamera.transform.GetComponent("CameraSmoothFollow");
		this.cameraScript2 		= (CameraSmoothFollow) mainCamera2.transform.GetComponent("CameraSmoothFollow");
		this.PlayerScript  		= (PlayerBike_Script)  transform.GetComponent("PlayerBike_Script");
		this.wheelColliders 	= transform.GetComponent("WheelColliders");
		
		// CenterOfMassValue starts at 0, and the only branch that sets it sets 0, so the centre of
		// mass sits at the body origin height.
		GetComponent<Rigidbody>().centerOfMass = new Vector3(0, CenterOfMassValue, 0);
		
		this.HighwayTrack1  	= GameObject.Find("HighwayTile1");
		this.HighwayTrack2  	= GameObject.Find("HighwayTile2");
		this.HighwayTrack3  	= GameObject.Find("HighwayTile3");
		
		// Both distance counters start at the spawn z, so the first traffic appears only after the
		// bike has travelled the required distance.
		this.startPosition 		= (int) transform.position.z;	
		this.startPosForSideCars = (int) transform.position.z;	
		
		GameControl.GetInstance().isCrashed = false;
		
		// Seeding with the current reading keeps the filter from ramping up from zero.
		this.lowPassValue = Input.acceleration;
		
		this.CarInstances 		= new Transform[numOfObjects];
		this.TruckInstances 	= new Transform[numOfObjects];
		this.CarInstanceScripts	= new AccordAIScript[numOfObjects];
		this.TruckInstanceScripts = new TruckAIScript[numOfObjects];
		
		// The pools are built once. Every instance starts inactive; trucks start at the right
		// truck lane and truck height, and cars start at the origin.
		for (int i = 0; i < numOfObjects; i++) {
			this.CarInstances[i]   = (Transform) Instantiate(CarModel, Vector3.zero, Quaternion.identity);
			this.TruckInstances[i] = (Transform) Instantiate(TruckModel, new Vector3(TruckPosRight, TruckPosY, 0), Quaternion.identity);
			this.CarInstanceScripts[i]   = (AccordAIScript) CarInstances[i].GetComponent("AccordAIScript");
			this.TruckInstanceScripts[i] = (TruckAIScript) TruckInstances[i].GetComponent("TruckAIScript");
			this.CarInstances[i].gameObject.SetActive(false);
			this.TruckInstances[i].gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Exponential smoothing. For example, a stored x of 0 and a reading of 0.6 give 0.6 × 0.0167,
	/// about 0.01.
	/// </summary>
	public Vector3 LowPassFilterAccelerometer() {
		lowPassValue = Vector3.Lerp(lowPassValue, Input.acceleration, LowPassFilterFactor);
		return lowPassValue;
	}
	
	/// <summary>
	/// Blends the target with weight factor and the buffer with weight 1 - factor. Factor 0.8,
	/// target 1 and buffer 0 give 0.8; init makes the result equal the target. The assignment to
	/// the buffer parameter stays local, so a caller keeps history only by passing the returned
	/// value back in.
	/// </summary>
	public Vector3 lowPassFilter(Vector3 targetValue, Vector3 intermediateValueBuf, float factor, bool init) {
		Vector3 ret = default(Vector3);
		
		if(init)
			intermediateValueBuf = targetValue;
		
		ret.x = targetValue.x * factor + intermediateValueBuf.x * (1.0f - factor);
		ret.y = targetValue.y * factor + intermediateValueBuf.y * (1.0f - factor);
		ret.z = targetValue.z * factor + intermediateValueBuf.z * (1.0f - factor);
		
		intermediateValueBuf = ret;
		
		return ret;
	}
	
	//Update is called once per frame
	public void Update () {
		//======WHEELIE=======
		if(Input.acceleration.y < -0.95f)
		{
			// A wheelie starts whenever accelerometer y is below -0.95, checked every frame.
			// Hayabusas play bike and rider animations, the red Harley plays a rider stunt, and
			// the default Harley does nothing.
			switch(PlayerBike)
			{
			case PlayerBikes.HAYABUSA :
			case PlayerBikes.HAYABUSA_BLUE:
				animation.Play("RearWheeling");
				TmCharacter.animation.Play("RearWheelingUp");
				break;
				
			case PlayerBikes.HARLEYVROD_DEF:
				break;
				
			case PlayerBikes.HARLEYVROD_RED:
				TmCharacter.animation.Play("Stunt");
				break;
			}
		}
		
		// Runs only on the first frame, after that frame's wheelie check. A Hayabusa already in a
		// wheelie has all bike and rider animations slowed to 0.2, front wheel alignment turned
		// off and the front wheel turned 10 degrees so it stays raised.
		if(FirstStart)
		{
			FirstStart = false;
			
			switch(PlayerBike)
			{
			case PlayerBikes.HAYABUSA :
			case PlayerBikes.HAYABUSA_BLUE:
				if(animation.IsPlaying("RearWheeling"))
				{
					TmCharacter.animation.Play("RearWheelingUp");
					
					foreach(AnimationState animState in TmCharacter.animation)
					{
						animState.speed = 0.2f;
					}
					
					foreach(AnimationState animState in animation)
					{
						animState.speed = 0.2f;
					}
					
					scriptFrontWheel.enabled = false;
					
					TmFrontWheel.Rotate(Vector3.left, 10);
				}
				else
					scriptFrontWheel.enabled = true;
				break;
				
			case PlayerBikes.HARLEYVROD_DEF:
				// The default Harley's rider animations run at 0.3 speed from the first frame on.
				foreach(AnimationState animState in TmCharacter.animation)
				{
					animState.speed = 0.3f;
				}
				break;
				
			case PlayerBikes.HARLEYVROD_RED:
				
				break;
				
			}
		}
		
		// Rear rpm 800 in a gear of ratio 3 gives (800/2) × 3 = 1200.
		this.EngineRPM = ((RearWheel.rpm / 2) * GearRatio[CurrentGear]);
		ShiftGears();
		// Abs covers negative wheel rpm. EngineRPM 3000 with a maximum of 6000 gives pitch 1.5,
		// and anything from 6000 upward is clamped to 2.
		audio.pitch = Mathf.Abs(EngineRPM/MaxEngineRPM) + 1.0f;
		if(audio.pitch > 2.0f)
			audio.pitch = 2.0f;
			
		CurrentSpeed = (int) GetComponent<Rigidbody>().velocity.magnitude;
		
		// Throttle is fixed at 2. Below GameControl.Speed, the bike gets motor torque and a brake
		// of 20 on both wheels; from that speed on, the final branch zeroes drag and motor torque
		// keeps its last value.
		float throttle = 2.0f;
		// Only the front brake is reset each frame; the rear brake keeps whatever was last
		// assigned.
		FrontWheel.brakeTorque = 0.0f;
		if(throttle > 0 && CurrentSpeed < GameControl.Speed) {
			FrontWheel.brakeTorque = 20;
			RearWheel.brakeTorque = 20;
			//ACCELERATION
			RearWheel.motorTorque = (EngineTorque/GearRatio[CurrentGear]) * throttle;
		}
		else if(throttle < 0){
			// With torque 1000 and ratio 2, (1000/2) × 2 = 1000, which SteerBike then cuts to 300.
			RearWheel.motorTorque = 0.0f;
			FrontWheel.brakeTorque = 200;
		}
		else if(throttle == 0)
			GetComponent<Rigidbody>().drag = GetComponent<Rigidbody>().velocity.magnitude / 1050;
		else
			GetComponent<Rigidbody>().drag = 0.0f;
			
		// SteerBike must run after torque is set so its 0.3 scaling applies to this frame's value;
		// touch braking below runs last and overrides both.
		SteerBike();
			
		SetTrack();
		
		foreach(Touch touch in Input.touches)
		{
			if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {
				continue;
			}
			// Touch y is flipped because touch positions have a bottom-left origin while BrakeRect
			// uses top-left. Any held touch inside the rect cuts the motor and puts 200 on the
			// front brake.
			Vector2 point = new Vector2(touch.position.x, Screen.height - touch.position.y);
			if (BrakeRect.Contains(point)) {
				RearWheel.motorTorque = 0.0f;
				FrontWheel.brakeTorque = 200;
			}
		}
		
		this.disForCars  = (int) (transform.position.z - startPosition);
		int spawnDistance = 0;
		float gapRange = 0;
		
		// Below speed 100, no vehicles are placed ahead. From 100 to 159, a vehicle is placed
		// after every 500 units. Speed 100 gives gap 500, 130 gives 500 + 30 × 3.33 = 600, and 159
		// gives 696.
		if(CurrentSpeed >= 100 && CurrentSpeed < 160){
			spawnDistance = 500;
			if(disForCars > spawnDistance)
			{
				gapRange = 200;
				IncreaseInGap = (gapRange / (160 - 100));                                                        
				GapBetweenCars = 500;	
				GapBetweenCars = (int) (GapBetweenCars + ((60 - (160 - CurrentSpeed)) * IncreaseInGap));
				disForCars = 0;
				placeVehicles();
				startPosition =(int) transform.position.z;
			}
			PrevSpeed = CurrentSpeed;
		}
		else if(CurrentSpeed >= 160 && CurrentSpeed < 240){
			// From 160 to 239, a vehicle is placed after every 200 units with a gap of 700 +
			// (speed - 160) × 5, so speed 200 gives 900.
			spawnDistance = 200;
			if(disForCars > spawnDistance)
			{
				gapRange = 400;
				IncreaseInGap = ( gapRange / (240 - 160));                                                        
				GapBetweenCars = 700;	
				GapBetweenCars = (int) (GapBetweenCars + ((80 - (240 - CurrentSpeed)) * IncreaseInGap));
				disForCars = 0;
				placeVehicles();
				startPosition =(int) transform.position.z;
			}
			PrevSpeed = CurrentSpeed;
		}
		else if(CurrentSpeed >= 230 && CurrentSpeed < 300){
			// The band above already takes 230 to 239, so this band acts only for 240 to 299 and
			// keeps the last gap computed. At 300 and above, nothing is placed ahead.
			spawnDistance = 250;
			if(disForCars > spawnDistance)
			{
				disForCars = 0;
				placeVehicles();
				startPosition =(int) transform.position.z;
			}
		}
		
		// Side traffic ignores speed: each time the bike has covered more than 500 units, one
		// parked vehicle goes 300 units ahead.
		this.disForSideCars = (int) (transform.position.z - startPosForSideCars);
		if(disForSideCars > 500)
		{
			disForSideCars = 0;
			placeVehicleOnSides();
			startPosForSideCars =(int) transform.position.z;
		}
		
		// The TextMesh shows the integer speed.
		mphDisplay.GetComponent<TextMesh>().text = CurrentSpeed.ToString();
	}

	//PHYSIC UPDATE
	public void FixedUpdate () {
		// Recorded before each physics step, so when a collision arrives these still hold the
		// pre-impact motion.
		this.lastVel = GetComponent<Rigidbody>().velocity;
		this.lastAngVel = GetComponent<Rigidbody>().angularVelocity;
	}

	/// <summary>
	/// Only contacts with colliders named exactly as listed count as a crash. A collision with
	/// several such contacts calls crashBike once, for the first.
	/// </summary>
	public void OnCollisionEnter (Collision collision) {
		foreach (ContactPoint contact in collision.contacts){
			if(contact.otherCollider.name.Equals("SideCollider1") || contact.otherCollider.name.Equals("SideCollider2") || contact.otherCollider.name.Equals("Collider1") || contact.otherCollider.name.Equals("Collider2")){
				crashBike();
				// Destroy takes effect at the end of the frame, so this line still runs after
				// crashBike has destroyed the script.
				GameControl.GetInstance().isCrashed = true;
				break;
			}
		}
	}
	
	public void crashBike() {
		// The ragdoll takes the rider's position and rotation, and each of its bodies gets half
		// the recorded velocities, continuous collision detection and interpolation.
		this.Ragdoll.SetActive(true);
		Transform character = transform.Find("character");
		Ragdoll.transform.position = character.transform.position;
		Ragdoll.transform.rotation = character.transform.rotation;
		
		Component[] rigidbodies = Ragdoll.GetComponentsInChildren( typeof(Rigidbody) );
		
		foreach (Rigidbody body in rigidbodies) {
			body.collisionDetectionMode = CollisionDetectionMode.ContinuousDynamic;
			body.velocity = lastVel * 0.5f;
			body.angularVelocity = lastAngVel * 0.5f;
			body.interpolation = RigidbodyInterpolation.Interpolate;
		}
		
		audio.clip = au_crashSound;
		audio.PlayOneShot(au_crashSound);
		
		// Unparenting stops the cameras from moving with the bike; both then follow the ragdoll at
		// height 5 and distance 10.
		mainCamera.transform.parent  = null;
		mainCamera2.transform.parent = null;
		
		cameraScript.target	= Ragdoll.transform;
		cameraScript.height	= 5;
		cameraScript.distance = 10;
		
		cameraScript2.target	= Ragdoll.transform;
		cameraScript2.height	= 5;
		cameraScript2.distance = 10;
		
		// The bike is thrown sideways and up; at speed 100, its forward component is 30.
		GetComponent<Rigidbody>().velocity = new Vector3(10, 2, (CurrentSpeed*0.3f));
		GetComponent<Rigidbody>().centerOfMass = new Vector3(0, 2, 0);
		
		transform.GetComponent<Rigidbody>().mass = 10000;
		transform.GetComponent<Rigidbody>().AddForce(new Vector3(90, 2000, 2));
		// This removes the component named WheelColliders and the first PlayerBike_Script on this
		// object, which stops Update and SteerBike. The rider is hidden because the ragdoll stands
		// in for it.
		Destroy(wheelColliders);
		Destroy(PlayerScript);
		character.gameObject.SetActive(false);
	}
	
	
	/*****	HIGHWAY TRACK	********/
	public void SetTrack() {
		// The three tiles leapfrog. Passing into one tile moves the tile behind it to 1097.2 units
		// past the current one, so the road ahead never runs out.
		int bikeZ   = (int) _transform.position.z;
		int track1Z = (int) HighwayTrack1.transform.position.z;
		int track2Z = (int) HighwayTrack2.transform.position.z;
		int track3Z = (int) HighwayTrack3.transform.position.z;
		
		// With tile 1 at z 0 and the bike at z 120, tile 3 moves to z 1097.2 and its props are set
		// from z 1097.
		if(!Track1Placed && bikeZ >= track1Z + 100 && bikeZ <= track1Z + 150)
		{
			this.Track1Placed = true;
			this.Track2Placed = false;
			this.Track3Placed = false;
			GameControl.ActiveTrack = "HighwayTile3";
			// Copying the whole position keeps x and y aligned; only z is then advanced.
			this.HighwayTrack3.transform.position = this.HighwayTrack1.transform.position;
			HighwayTrack3.transform.position = new Vector3(	this.HighwayTrack3.transform.position.x, 
															this.HighwayTrack3.transform.position.y, 
															this.HighwayTrack3.transform.position.z + 1097.2f);
			
			SetTrackElements((int) this.HighwayTrack3.transform.position.z);
		}
		else if(!Track2Placed && bikeZ >= track2Z + 100 && bikeZ <= track2Z + 150)
		{
			this.Track1Placed = false;
			this.Track2Placed = true;
			this.Track3Placed = false;
			GameControl.ActiveTrack = "HighwayTile1";
			this.HighwayTrack1.transform.position = this.HighwayTrack2.transform.position;
			HighwayTrack1.transform.position = new Vector3(	this.HighwayTrack1.transform.position.x, 
															this.HighwayTrack1.transform.position.y, 
															this.HighwayTrack1.transform.position.z + 1097.2f);
			
			SetTrackElements((int) this.HighwayTrack1.transform.position.z);
		}
		else if(!Track3Placed && bikeZ >= track3Z + 100 && bikeZ <= track3Z + 150)
		{
			this.Track1Placed = false;
			this.Track2Placed = false;
			this.Track3Placed = true;
			GameControl.ActiveTrack = "HighwayTile2";
			this.HighwayTrack2.transform.position = this.HighwayTrack3.transform.position;
			HighwayTrack2.transform.position = new Vector3(	this.HighwayTrack2.transform.position.x, 
															this.HighwayTrack2.transform.position.y, 
															this.HighwayTrack2.transform.position.z + 1097.2f);
			
			SetTrackElements((int) this.HighwayTrack2.transform.position.z);
		}
	}
	
	
	/// <summary>
	/// Picks one of nine props (Random.Range(1, 10) gives 1 to 9) and moves it to the tile's z +
	/// 10, keeping its x and y; the other props stay where they were.
	/// </summary>
	public void SetTrackElements(int PositionZ)
	{
		int prop = Random.Range(1, 10);
		
		if(prop == 1)
		{
			TmBridge.position = new Vector3(TmBridge.position.x, TmBridge.position.y, PositionZ + 10);
		}
		else if(prop == 2)
		{
			TmBanner.position = new Vector3(TmBanner.position.x, TmBanner.position.y, PositionZ + 10);
			
			// One of three banner textures is picked, 1 to 3.
			int bannerTexture = Random.Range(1, 4);
			
			if(bannerTexture == 1)
				TmBanner.transform.Find("welcome").renderer.material.mainTexture = texAnchorLogo;
			else if(bannerTexture == 2)
				TmBanner.transform.Find("welcome").renderer.material.mainTexture = texBikeRacing;
			else
				TmBanner.transform.Find("welcome").renderer.material.mainTexture = texCarRacing;
		}
		else if(prop == 3)
		{
			TmSpeedLimit.position = new Vector3(TmSpeedLimit.position.x, TmSpeedLimit.position.y, PositionZ + 10);
		}
		else if(prop == 4)
		{
			TmMooseWarning.position = new Vector3(TmMooseWarning.position.x, TmMooseWarning.position.y, PositionZ + 10);
		}
		else if(prop == 5)
		{
			TmWoodFences.position = new Vector3(TmWoodFences.position.x, TmWoodFences.position.y, PositionZ + 10);
		}
		else if(prop == 6)
		{
			TmTemple.position = new Vector3(TmTemple.position.x, TmTemple.position.y, PositionZ + 10);
		}
		else if(prop == 7)
		{
			TmWoodFencesRight.position = new Vector3(TmWoodFencesRight.position.x, TmWoodFencesRight.position.y, PositionZ + 10);
		}
		else if(prop == 8)
		{
			TmMooseWarningRight.position = new Vector3(TmMooseWarningRight.position.x, TmMooseWarningRight.position.y, PositionZ + 10);
		}
		else if(prop == 9)
		{
			TmSpeedLimitRight.position = new Vector3(TmSpeedLimitRight.position.x, TmSpeedLimitRight.position.y, PositionZ + 10);
		}
	}
	
	/// <summary>
	/// Random.Range(1, 3) gives 1 or 2, an even choice between car and truck. The chosen slot wraps
	/// to 0 at numOfObjects before use. The vehicle goes GapBetweenCars ahead; cars take the left
	/// lane heading Normal or Right, or the right lane heading Left.
	/// </summary>
	public void placeVehicles() {
		long bikeZ = (long) _transform.position.z;
		
		int variant = 0;
		if(Random.Range(1, 3) == 1)
		{
			if(carCount == numOfObjects)
				carCount = 0;
			
			variant = Random.Range(1, 4);
			
			if(variant == 1)
			{
				this.CarInstances[carCount].transform.position = new Vector3(this.CarPosLeft, this.CarPosY, (bikeZ + GapBetweenCars));
				this.CarInstanceScripts[carCount].setPosition(CarDirection.Normal);
			}
			else if(variant == 2)
			{
				this.CarInstances[carCount].transform.position = new Vector3(this.CarPosLeft, this.CarPosY, (bikeZ + GapBetweenCars));
				this.CarInstanceScripts[carCount].setPosition(CarDirection.Right);
			}
			else if(variant == 3)
			{
				this.CarInstances[carCount].transform.position = new Vector3(this.CarPosRight, this.CarPosY, (bikeZ + GapBetweenCars));
				this.CarInstanceScripts[carCount].setPosition(CarDirection.Left);
			}
			
			carCount++;
		}
		else
		{
			// Trucks take the right lane heading Normal or Left, or the left lane heading Right.
			if(truckCount == numOfObjects)
				truckCount = 0;
				
			variant = Random.Range(1, 4);
			
			if(variant == 1)
			{
				this.TruckInstances[truckCount].transform.position = new Vector3(this.TruckPosRight, this.TruckPosY, (bikeZ + GapBetweenCars));
				this.TruckInstanceScripts[truckCount].setPosition(CarDirection.Normal);
			}
			else if(variant == 2)
			{
				this.TruckInstances[truckCount].transform.position = new Vector3(this.TruckPosRight, this.TruckPosY, (bikeZ + GapBetweenCars));
				this.TruckInstanceScripts[truckCount].setPosition(CarDirection.Left);
			}
			else if(variant == 3)
			{
				this.TruckInstances[truckCount].transform.position = new Vector3(this.TruckPosLeft, this.TruckPosY, (bikeZ + GapBetweenCars));
				this.TruckInstanceScripts[truckCount].setPosition(CarDirection.Right);
			}
				
			truckCount++;
		}
	}
	
	/// <summary>
	/// Uses the same pools and counters as placeVehicles, but puts vehicles on the road edges 300
	/// units ahead and marks them Static.
	/// </summary>
	public void placeVehicleOnSides() {
		long bikeZ = (long) _transform.position.z;
		
		int variant = 0;
		if(Random.Range(1, 3) == 1)
		{
			if(carCount == numOfObjects)
				carCount = 0;
			
			variant = Random.Range(1, 4);
			
			if(variant == 1)
			{
				this.CarInstances[carCount].transform.position = new Vector3(this.CarPosRightEdge, this.CarPosY, (bikeZ + 300));
				this.CarInstanceScripts[carCount].setPosition(CarDirection.Static);
			}
			else if(variant == 2)
			{
				this.CarInstances[carCount].transform.position = new Vector3(this.CarPosLeftEdge, this.CarPosY, (bikeZ + 300));
				this.CarInstanceScripts[carCount].setPosition(CarDirection.Static);
			}
			
			carCount++;
		}
		else
		{
			if(truckCount == numOfObjects)
				truckCount = 0;
				
			// Variant can be 3, which places nothing but still advances the counter, so that slot
			// is skipped.
			variant = Random.Range(1, 4);
			
			if(variant == 1)
			{
				this.TruckInstances[truckCount].transform.position = new Vector3(this.TruckPosRightEdge, this.TruckPosY, (bikeZ + 300));
				this.TruckInstanceScripts[truckCount].setPosition(CarDirection.Static);
			}
			else if(variant == 2)
			{
				this.TruckInstances[truckCount].transform.position = new Vector3(this.TruckPosLeftEdge, this.TruckPosY, (bikeZ + 300));
				this.TruckInstanceScripts[truckCount].setPosition(CarDirection.Static);
			}
			
			truckCount++;
		}
	}
	
	
	//LET PEOPLE RIDE THEIR BIKES TILTING LEFT AND RIGHT
	public void SteerBike() {
		// The bike leans toward minus steer angle times TiltRatio, at a rate of 10 × deltaTime.
		// For example, a steer angle of 1.2 with TiltRatio 15 gives a target of -18 degrees.
		float tilt = Mathf.LerpAngle(transform.rotation.eulerAngles.z, (-FrontWheel.steerAngle * TiltRatio), 10 *Time.deltaTime);
		
		Quaternion rotation = transform.rotation;
		Vector3 euler = rotation.eulerAngles;
		euler.z = tilt;
		rotation.eulerAngles = euler;
		transform.rotation = rotation;
		
		float steerInput;
		// Any nonzero keyboard axis or accelerometer x counts as steering, and accelerometer x
		// wins when it is nonzero. A Hayabusa with input 0.5 gives (1.2 + 1.2) × 0.5 = 1.2.
		if(Input.GetAxis("Horizontal") < 0 || Input.GetAxis("Horizontal") > 0 || Input.acceleration.x < 0 || Input.acceleration.x > 0)
		{
			steerInput = (Input.acceleration.x != 0) ? Input.acceleration.x : Input.GetAxis("Horizontal");
			// The steer angle is the input times the bike's steerSensitivity plus 1.2.
			FrontWheel.steerAngle = (this.steerSensitivity + 1.2f) * steerInput;
		}
		else
			FrontWheel.steerAngle = 0.0f;
		
		// In frames where Update leaves torque unchanged, this cut compounds, for example 1000,
		// then 300, then 90.
		RearWheel.motorTorque = RearWheel.motorTorque * 0.3f;
		
		animate();
	}
	
	/// <summary>
	/// Called at the end of every SteerBike call; it has no body, so it changes nothing.
	/// </summary>
	public void animate() {
	}
	
	//SHIFTING GEARS SYSTEM
	public void ShiftGears() {
		// The tests multiply the full rear rpm by each ratio, not half as in Update. For example,
		// ratios [5, 3, 2] at rear rpm 2500 give EngineRPM 6250 in gear 0, and the first ratio
		// with 2500 × ratio under 6000 is 2, so gear 2 is chosen.
		int gear;
		if(EngineRPM >= MaxEngineRPM)
		{
			gear = CurrentGear;
			for (int i = 0; i < GearRatio.Length; i++){
				if (RearWheel.rpm * GearRatio[i] < MaxEngineRPM)
				{
					gear = i;
					break;
				}
			}
			
			CurrentGear = gear;
		}
		
		// EngineRPM is not recomputed after an upshift, so this test uses the same value. A
		// downshift picks the highest index whose rpm × ratio exceeds MinEngineRPM; with no match,
		// the gear stays.
		if(EngineRPM <= MinEngineRPM)
		{
			gear = CurrentGear;
			for (int i = (GearRatio.Length - 1); i >= 0; i--){
				if (RearWheel.rpm * GearRatio[i] > MinEngineRPM)
				{
					gear = i;
					break;
				}
			}
			
			CurrentGear = gear;
		}
	}
}
