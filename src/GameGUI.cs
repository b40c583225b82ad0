/*
 * Runs the in-race interface of a bike game built on Unity's immediate-mode GUI: the score HUD, a
 * coin popup, boost counters, the pause menu and the crash results screen. Update checks for a
 * crash and for the Escape key, and keeps the time scale and audio in line with the pause state.
 * OnGUI draws whichever of these is active, based on shared flags such as ShowDialog, PauseDialog
 * and ShowHUD. AddDollars feeds both the popup animation and the boost counters that SetHUD later
 * drains. Coroutines post forms to a leaderboard web service and store the replies in PlayerPrefs.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using System.Xml;
using UnityEngine;
using UnityEngine.UI;


[System.Serializable]
public class GameGUI:MonoBehaviour{
		public bool isDeathAds=true;
		public bool ischartboostads=true;
		public GUIStyle MainGUI;

		
		/// <summary>
		/// Screen size cached in Start. Every later layout rectangle is a fraction of these values,
		/// so a resize after Start is not picked up.
		/// </summary>
		private  static int w,h;
		public static string Highscore;
        private GameObject target;
		private string PlayerName="Player 1";
		private GameObject Ragdoll=null;
		private bool  ShowDialog=false,MainDialog=false,NameDialog=false,PauseDialog=false,ShowHUD=true,isLoading=false;	
		private string lblString="Enter Your Name";
		private int currentSpeed;
		private Texture LoadingTex,PauseDlgTex,GameOverDlgTex,GameOverDlgTex2,NameDlgTex;
		public GUIStyle ResumeBtnStyle,MenuBtnStyle,RestartBtnStyle,RetryBtnStyle,SubmitBtnStyle,SkipBtnStyle,NameTfStyle;
    	Texture NearMissBgTex,NearMissBgTex2;
    	/// <summary>
    	/// Coins gathered toward the next boost bar; it returns to zero each time it reaches 4.
    	/// </summary>
    	private static int DollarsCount;
    	/// <summary>
    	/// BoostBars cycles from 0 to 6 inside the current group, while BoostBarsCount is the
    	/// running total of bars that sets the multiplier text.
    	/// </summary>
    	private static int BoostBars,BoostBarsCount;
		private static string BoostCountText="0x";
		public GameObject mainCamera;
		public GameObject mainCamera2;
		
		
    	public CameraSmoothFollow cameraScript,cameraScript2;
    	
		public string Scoreoid_URL="https://api.scoreoid.com/v1/";
		private string Scoreoid_GameID="YOUR_SCOREOID_GAME_ID";
    	private string Scoreoid_API_Key="YOUR_SCOREOID_API_KEY";

		private float StartTime;
    	private bool CrashTimeNoted;
    	
    //Dollars Animation
    	private bool ShowDollarsPopup=false,DrawDollarsLabel=false,BonusShowed=false;
    	private string DollarsToDisplay;
    	/// <summary>
    	/// DollarRect keeps the popup's start position, DollarRect2 is the copy that gets tweened,
    	/// and DollarRect3 holds the target position higher on screen.
    	/// </summary>
    	private LTRect DollarRect,DollarRect2,DollarRect3;
    	public AudioClip PickCoinAudio,ClickAudio;
    	public GameObject callUnityAdScript;
    	public GameObject bike,bikeE1,bikeE2,bikeE3,bikeE4;
    	/// <summary>
    	/// Counts SetHUD calls while boosted; one bar drains every 50 calls.
    	/// </summary>
    	public int timeCount;
    

	
	public void Start () {
		Time.timeScale=1;
		w=Screen.width;h=Screen.height;
		target=GameObject.Find(GameControl.PlayerBike);
		
		StartCoroutine(GetBestScore());
		
		
		NearMissBgTex=Resources.Load("NearMiss") as Texture;
		NearMissBgTex2=Resources.Load("NearMiss") as Texture;
		LoadingTex=Resources.Load("LoadingBg") as Texture;
		PauseDlgTex=Resources.Load("PauseDlgBg") as Texture;
		GameOverDlgTex=Resources.Load("GameOverBg") as Texture;
		GameOverDlgTex2=Resources.Load("GameOverBg") as Texture;
		NameDlgTex=Resources.Load("PopupNameBg") as Texture;
		
		ResumeBtnStyle.normal.background=Resources.Load("ResumeOff")as Texture2D;
		ResumeBtnStyle.hover.background=Resources.Load("ResumeOn") as Texture2D;
		ResumeBtnStyle.active.background=Resources.Load("ResumeOn")as Texture2D;
		
		MenuBtnStyle.normal.background=Resources.Load("MenuOff")as Texture2D;
		MenuBtnStyle.hover.background=Resources.Load("MenuOn")as Texture2D;
		MenuBtnStyle.active.background=Resources.Load("MenuOn")as Texture2D;

		RestartBtnStyle.normal.background=Resources.Load("RestartOff")as Texture2D;
		RestartBtnStyle.hover.background=Resources.Load("RestartOn")as Texture2D;
		RestartBtnStyle.active.background=Resources.Load("RestartOn")as Texture2D;
		
		RetryBtnStyle.normal.background=Resources.Load("btnRetry")as Texture2D;
		RetryBtnStyle.hover.background=Resources.Load("btnRetryPressed")as Texture2D;
		RetryBtnStyle.active.background=Resources.Load("btnRetryPressed")as Texture2D;
		
		SubmitBtnStyle.normal.background=Resources.Load("SubmitOff")as Texture2D;
		SubmitBtnStyle.hover.background=Resources.Load("SubmitOn")as Texture2D;
		SubmitBtnStyle.active.background=Resources.Load("SubmitOn")as Texture2D;
		
		SkipBtnStyle.normal.background=Resources.Load("SkipOff")as Texture2D;
		SkipBtnStyle.hover.background=Resources.Load("SkipOn")as Texture2D;
		SkipBtnStyle.active.background=Resources.Load("SkipOn")as Texture2D;
		
		NameTfStyle.normal.background=Resources.Load("TextBg")as Texture2D;
		
		
		// Looks the cameras up by object name, replacing any value set in the Inspector.
		mainCamera = GameObject.Find("Camera");
		mainCamera2 = GameObject.Find("Camera2");
		cameraScript = mainCamera.transform.GetComponent("CameraSmoothFollow") as CameraSmoothFollow;
		cameraScript2 = mainCamera2.transform.GetComponent("CameraSmoothFollow") as CameraSmoothFollow;
		
		// For example, at 1000x600 the popup starts at (500,300) with size 200x100, and
		// DollarRect3 moves the target up to y=180.
		DollarRect=new LTRect(0.5f*w,0.5f*h,0.2f*w,0.1f*w);
		DollarRect2=new LTRect(0.5f*w,0.5f*h,0.2f*w,0.1f*w);
		DollarRect3=new LTRect(0.5f*w,0.3f*h,0.2f*w,0.1f*w);

		// A stored SOUND value of 0 means muted. Any other value, or no key at all, leaves audio
		// on.
		if(PlayerPrefs.GetInt("SOUND",1)==0)
		AudioListener.pause=true;
		
	}
	// Update is called once per frame
	public void Update () {
		// Starts a new BikeCrashed coroutine on every frame while crashed. Each one finds the
		// ragdoll or checks its speed, and the crash time is recorded only by the first.
		if(GameControl.GetInstance().isCrashed)
		{
         StartCoroutine(BikeCrashed());
		 bike.SetActive (false);
		 bikeE1.SetActive (false);
		 bikeE2.SetActive (false);
		 bikeE3.SetActive (false);
		 bikeE4.SetActive (false);
		}
		// The whole-number speed turns the speedometer in SetHUD.
		currentSpeed = (int)target.GetComponent<Rigidbody>().velocity.magnitude;

		
		if(PauseDialog)
		AudioListener.pause=true;
		else
		{
			
		// When not paused, audio follows the sound setting and time runs at normal speed on every
		// frame, which undoes any freeze left by the pause menu.
		AudioListener.pause=PlayerPrefs.GetInt("SOUND",1)==0;
		Time.timeScale=1;
		
		}
		// Escape toggles pause only when neither the results dialog nor the name dialog is open.
		if(Input.GetKeyDown(KeyCode.Escape) && !MainDialog && !NameDialog)
		{
			if(!PauseDialog)
			{PauseDialog=true;ShowHUD=false;}
			else
			{Time.timeScale=1;PauseDialog=false;ShowHUD=true;}
		}	
	}
	
	public virtual void AddDollars(int dollars)
	{
		
		GameControl.GetInstance().AddScore();
		GameControl.GetInstance().AddCoins(dollars);
		DollarsCount+=dollars;
		
		// Coins past the threshold are dropped: a count of 3 plus a pickup of 5 gives 8, which
		// resets to 0 instead of carrying 4 over.
		if(DollarsCount>=4)
		{
			DollarsCount=0;
			// Caps the total at 12*49+6 = 594 bars.
			if(BoostBarsCount<(12*49+6))
			BoostBarsCount++;
			
			if(BoostBars<6)
			BoostBars++;
			else
			BoostBars=0;
			
			if(BoostBarsCount>6)
			{
				// Six bars make one step of the multiplier. For example, a total of 13 gives
				// 13/6+1 = 3, shown as "3x", and a total of 7 gives "2x".
				int count=((BoostBarsCount)/6)+1;
				BoostCountText=count+"x";
			}
			else if(BoostBarsCount>0 && BoostBarsCount<=6)
			{
				BoostCountText="1x";
			}
		

		}
		
		
		
		DollarsToDisplay="+"+dollars+"$";
		
		
		DrawDollarsLabel=true;
		ShowDollarsPopup=true;
    	// Clearing this lets the next popup that lands on a milestone score grant its bonus.
    	BonusShowed=false;
    	mainCamera.GetComponent<AudioSource>().PlayOneShot(PickCoinAudio);
	}
	
	public virtual IEnumerator  BikeCrashed()
	{ 
	// Marks the moment of the crash, from which the 10-second timeout below is measured.
	if(!CrashTimeNoted) 
		{
		  StartTime=Time.time;
		  CrashTimeNoted=true;
		} 
		// The first call only finds the rider ragdoll that matches the chosen bike, and later
		// calls check its speed. For any other bike name Ragdoll stays null and the dialog is
		// never raised here.
		if(Ragdoll==null)
		{
			if(GameControl.PlayerBike=="HayabusaBike")
				Ragdoll=GameObject.Find("HayabusaRagdoll(Clone)/bike_riding_char_Reference");
			else if(GameControl.PlayerBike=="HayabusaBikeBlue")
				Ragdoll=GameObject.Find("HayabusaFemaleRagdoll(Clone)/ridergirl_character_Reference");
			else if(GameControl.PlayerBike=="HarleyVRodDef")
				Ragdoll=GameObject.Find("OutlawBikerRagdoll(Clone)/outlawbiker_character_Reference");
			else if(GameControl.PlayerBike=="HarleyVRodRed")
				Ragdoll=GameObject.Find("OutlawHelmetRagdoll(Clone)/outlawbiker_character_Reference");
		}
		else
		{
			// Once the ragdoll has almost stopped, waits 2 seconds of scaled time and then freezes
			// the game and opens the results dialog.
			if(Ragdoll.transform.GetComponent<Rigidbody>().velocity.magnitude<1)
			{
				yield return new WaitForSeconds(2);
				Time.timeScale=0;	
				ShowDialog=true;
				AudioListener.pause=true;
			}
			else if(Ragdoll.transform.GetComponent<Rigidbody>().velocity.magnitude>=1 &&(Time.time-StartTime>10))
			{
					Time.timeScale=0;	
					ShowDialog=true;
					AudioListener.pause=true;
			}
		}
	
	}
	
	/// <summary>
	/// LeanTween calls this when the fade-out ends. It resets the moving rectangle to the start
	/// position so the next popup begins at the centre.
	/// </summary>
	public virtual void DollarsAnimFinished()
	{
		DollarRect2=new LTRect(DollarRect.rect.x,DollarRect.rect.y,DollarRect.rect.width,DollarRect.rect.height);
		DrawDollarsLabel=false;
		// A bonus fires only when the score exactly equals a milestone. BonusShowed stops the
		// bonus popup's own completion from granting it a second time.
		if(GameControl.score==20 && !BonusShowed)BonusDollars(10);
		else if(GameControl.score==30 && !BonusShowed)BonusDollars(10);
		else if(GameControl.score==50 && !BonusShowed)BonusDollars(20);
		else if(GameControl.score==70 && !BonusShowed)BonusDollars(25);
		else if(GameControl.score==100 && !BonusShowed)BonusDollars(50);
	}
	
	
	/// <summary>
	/// Grants coins without adding score or boost progress, and replays the popup with bonus text.
	/// </summary>
	public virtual void BonusDollars(int dollars)
	{
		BonusShowed=true;
		GameControl.GetInstance().AddCoins(dollars);
		DollarsToDisplay="Bonus "+dollars+"$";
		
		DrawDollarsLabel=true;
		ShowDollarsPopup=true;
	}
	
	
	
	public virtual void OnGUI()
	{
		if(DrawDollarsLabel)
		{
		MainGUI.fontSize=60;
		MainGUI.normal.textColor=Color.white;
		GUI.Label(DollarRect2.rect,DollarsToDisplay,MainGUI);
			// OnGUI runs several times per frame, so this one-shot flag makes sure the move and
			// fade tweens start once per popup.
			if(ShowDollarsPopup)
			{
				LeanTween.move(DollarRect2,new Vector2(DollarRect3.rect.x,DollarRect3.rect.y),1f).setEase(LeanTweenType.easeOutQuad);
			LeanTween.alpha(DollarRect2,0,1f).setOnComplete(this.DollarsAnimFinished);
			ShowDollarsPopup=false;
			}
		}
        
        Color guiColor = GUI.color;
		guiColor.a = 1.0f;
		GUI.color = guiColor;
		


		if(ShowDialog)
		{
			ShowHUD=false;
			// If no best score is stored yet, the current score is saved as the best and HighScore
			// stays 0 for the comparison below.
			int HighScore=0,New_Score=GameControl.score;
			if(PlayerPrefs.HasKey(GameControl.BEST_SCORE_KEY))
			HighScore=PlayerPrefs.GetInt(GameControl.BEST_SCORE_KEY);
			else
			{
			PlayerPrefs.SetInt(GameControl.BEST_SCORE_KEY,GameControl.score);
			PlayerPrefs.Save();
			}
			MainDialog=true;
			
			if(MainDialog)
			{
				if(isDeathAds)
				{
				
				isDeathAds=false;
				}
				Time.timeScale=1;
				// OnGUI runs several times per frame while the dialog is showing. The IsInvoking
				// check schedules the scene reload only once, 4 seconds later.
				if(!IsInvoking("Reloadlevel"))
				Invoke("Reloadlevel", 4);
				if(HighScore<New_Score)
				PlayerPrefs.SetInt(GameControl.BEST_SCORE_KEY,New_Score);
				string txtCollectedCoins=string.Empty+GameControl.coins;
				string txtTotalCoins=string.Empty+GameControl.coins;
				
				string txtScore=string.Empty+New_Score;
				string txtBestScore=string.Empty+New_Score;
				
				// Shows the greater of the stored best and the current score. For example, a best
				// of 40 and a score of 25 show 40.
				string txt2BestScore=string.Empty+(HighScore<=New_Score?New_Score:HighScore);
				string txt2CurrentScore=string.Empty+(HighScore<=New_Score?New_Score:HighScore);
				
				
				// Two matching panels are drawn, one on each half of the screen, each 0.4 of the
				// screen width square. The label columns sit at 0.35 and 0.85 of the width.
				GUI.DrawTexture(new Rect(Screen.width*0.05f,Screen.height*0.16f,Screen.width*0.4f,Screen.width*0.4f),GameOverDlgTex);
				GUI.DrawTexture(new Rect(Screen.width*0.55f,Screen.height*0.16f,Screen.width*0.4f,Screen.width*0.4f),GameOverDlgTex2);
				MainGUI.normal.textColor=Color.cyan;
				MainGUI.alignment=TextAnchor.MiddleLeft;
				
				GUI.Label(new Rect(Screen.width*0.35f,Screen.height*0.37f,Screen.width*0.05f,Screen.width*0.025f),txtScore,MainGUI);
				GUI.Label(new Rect(Screen.width*0.35f,Screen.height*0.44f,Screen.width*0.05f,Screen.width*0.025f),txt2CurrentScore,MainGUI);
				GUI.Label(new Rect(Screen.width*0.35f,Screen.height*0.51f,Screen.width*0.05f,Screen.width*0.025f),txtCollectedCoins,MainGUI);
				
				GUI.Label(new Rect(Screen.width*0.85f,Screen.height*0.37f,Screen.width*0.05f,Screen.width*0.025f),txtBestScore,MainGUI);
				GUI.Label(new Rect(Screen.width*0.85f,Screen.height*0.44f,Screen.width*0.05f,Screen.width*0.025f),txt2BestScore,MainGUI);
				GUI.Label(new Rect(Screen.width*0.85f,Screen.height*0.51f,Screen.width*0.05f,Screen.width*0.025f),txtTotalCoins,MainGUI);

				
			
			
			}
			
		}
	
		if(PauseDialog)
		{
			// At 1000x600 this gives x=275, y=100 and a size of 550x470. The buttons below sit at
			// 30%, 50% and 70% of its height.
			Rect GUIRect=new Rect(0.5f*w-0.45f*w*0.5f,0.5f*h-0.4f*w*0.5f,0.55f*w,0.47f*w);
			GUI.BeginGroup (GUIRect);
			int cx=(int)GUIRect.width,cy=(int)GUIRect.height;
		
			GUI.DrawTexture(new Rect(0,0,cx,cy),PauseDlgTex);
			
			if (GUI.Button (new Rect (0.33f*cx,0.3f*cy, 0.35f*cx,0.15f*cx),"",ResumeBtnStyle))
         	{
         	mainCamera.GetComponent<AudioSource>().PlayOneShot(ClickAudio);
         	Time.timeScale=1;
			PauseDialog=false;
			ShowHUD=true;
			ischartboostads=true;
				PlayerPrefs.Save();
			Time.timeScale=1;
         	}
         	
         	if (GUI.Button (new Rect (0.33f*cx,0.5f*cy, 0.35f*cx,0.15f*cx),"",MenuBtnStyle))
         	{
         	mainCamera.GetComponent<AudioSource>().PlayOneShot(ClickAudio);
         	Time.timeScale=1;
			PauseDialog=false;
			isLoading=true;
			GameControl.ResetGameData();
			ischartboostads=true;
		     bike.SetActive (true);
			 bikeE1.SetActive (true);
			 bikeE2.SetActive (true);
			 bikeE3.SetActive (true);
			 bikeE4.SetActive (true);
				PlayerPrefs.Save();
			
			// The Menu button loads scene index 1, while Restart loads index 2 and the automatic
			// reload after a crash loads index 3.
			Application.LoadLevel(1);
			Time.timeScale=1;
         	
         	}
         	
			if (GUI.Button (new Rect (0.33f*cx,0.7f*cy, 0.35f*cx,0.15f*cx),"",RestartBtnStyle))
         	{
          mainCamera.GetComponent<AudioSource>().PlayOneShot(ClickAudio);		
          PauseDialog=false;
          isLoading=true;
          Time.timeScale=1;
          GameControl.ResetGameData();
          Application.LoadLevel(2);
          ischartboostads=true;
		 bike.SetActive (true);
		 bikeE1.SetActive (true);
		 bikeE2.SetActive (true);
		 bikeE3.SetActive (true);
		 bikeE4.SetActive (true);
				PlayerPrefs.Save();
		  Time.timeScale=1;
         	}
         	// Holds time frozen on every GUI pass while paused. After Resume this still runs once,
         	// and normal speed returns when Update runs next.
         	Time.timeScale=0;
		GUI.EndGroup();
			
        }
        if(ShowHUD)
        StartCoroutine(SetHUD());
        if(isLoading)
        ShowLoading();
        
        
	}
	
	/// <summary>
	/// Invoked 4 seconds after the results dialog opens. It clears session data and turns the
	/// player and other bikes back on before the next scene.
	/// </summary>
	public  void Reloadlevel()
	{
		Time.timeScale=1;
		Application.LoadLevel(3);
		GameControl.ResetGameData();
		bike.SetActive (true);
		bikeE1.SetActive (true);
		bikeE2.SetActive (true);
		bikeE3.SetActive (true);
		bikeE4.SetActive (true);
		Debug.LogError("InsideInvoke");
	}
	public virtual void SaveCoins()
	{
		// Adds this session's coins to the stored total. For example, 120 stored plus 15 collected
		// saves 135, and every call adds the session coins again.
		int CollectedCoins=GameControl.coins+PlayerPrefs.GetInt(GameControl.COINS_KEY);
		PlayerPrefs.SetInt(GameControl.COINS_KEY,CollectedCoins);
	PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Coroutine started from OnGUI on each GUI event. It draws the score boxes, runs the boost
	/// drain and fades the motion blur, so its counters advance per GUI call, not per frame.
	/// </summary>
	public virtual IEnumerator  SetHUD()
	{
		
		//=========== Near Miss ========================================================//
		
		MainGUI.fontSize=25;
		GUI.BeginGroup (new Rect (0, 0, w, h));
		Rect NearMissRect=new Rect(0.01f*w,0.01f*h,0.15f*w,0.15f*w);
		Rect NearMissRect2=new Rect(0.51f*w,0.01f*h,0.15f*w,0.15f*w);
		
		
		float nw=NearMissRect.width;
		float nw2=NearMissRect.width;
		GUI.DrawTexture (new Rect(0.15f*nw,0,nw*0.5f,nw*0.5f),NearMissBgTex);
		// The second score box is placed at 3.5 times the box width, which is 0.525 of the screen
		// width, matching the right-hand half.
		GUI.DrawTexture (new Rect(nw2*3.5f,0,nw2*0.5f,nw2*0.5f),NearMissBgTex2);
		MainGUI.normal.textColor=Color.cyan;
		MainGUI.fontSize=40;
		MainGUI.alignment=TextAnchor.MiddleCenter;
		GUI.Label(new Rect(0.33f*nw,0.2f*nw,0.1f*nw,0.06f*nw),string.Empty+GameControl.score,MainGUI);
		GUI.Label(new Rect(3.685f*nw2,0.2f*nw2,0.1f*nw2,0.06f*nw2),string.Empty+GameControl.score,MainGUI);
		MainGUI.normal.textColor=Color.black;
		MainGUI.fontSize=40;
		
		
		
		//==============================================================================//
		
				GUI.EndGroup ();
				GUI.BeginGroup (new Rect (0.03f*w, 0.65f*h, 200,200));
				
				Rect BackgroundRect = new Rect (0, 0, 200,200);
		        Rect NeedleRect = new Rect (94 , 25 , 12, 80);
				
				Vector2 pivot = new Vector2 (99.5f, 99.5f);
				// Maps speed to an angle: speed 0 gives -140 degrees and speed 100 gives -62
				// degrees.
				GUIUtility.RotateAroundPivot(currentSpeed*0.78f-140, pivot); 
					
				Matrix4x4 matrixBackup = GUI.matrix;
				
				GUI.matrix = matrixBackup;
				GUI.EndGroup ();
		
		if(GameControl.isBoosted)
				{
				
				// The speed limit is changed only while some boost bars remain.
				if(BoostBarsCount>0)
					GameControl.SetSpeedLimits(0.5f);
				
				
					timeCount++;
					if(timeCount>=50)
					{
						timeCount=0;
						
						// Drains the current group first. When it is empty and more than one group
						// remains, one bar is spent to refill the group to 6.
						if(BoostBars>0)
						{
							BoostBarsCount--;
							BoostBars--;
						}
						else if(BoostBars==0 && BoostBarsCount>6)
						{
							BoostBarsCount--;
							BoostBars=6;
						}
						
						if(BoostBarsCount>6)
						{
							int count=((BoostBarsCount)/6)+1;
							BoostCountText=count+"x";
						}
						else if(BoostBarsCount>0 && BoostBarsCount<=6)
						{
							BoostCountText="1x";
						}
						else BoostCountText="0x";
					}
				}

				else
				{

					// Once the boost ends, active blur fades from 0.5 to 0.2 and turns off over
					// two seconds.
					if(mainCamera.GetComponent<MotionBlur>().enabled)
					{
					mainCamera.GetComponent<MotionBlur>().blurAmount=0.5f;
					yield return new WaitForSeconds(1);
					mainCamera.GetComponent<MotionBlur>().blurAmount=0.2f;
					yield return new WaitForSeconds(1);
					mainCamera.GetComponent<MotionBlur>().enabled=false;
					}
					else
					mainCamera.GetComponent<MotionBlur>().enabled=false;
				}
		
		
	}
	
	
	
		
	/// <summary>
	/// Fades the motion blur out in the same way as the non-boost branch of SetHUD.
	/// </summary>
	public virtual IEnumerator  finishblur()
	{
	mainCamera.GetComponent<MotionBlur>().blurAmount=0.5f;
	yield return new WaitForSeconds(1);
	mainCamera.GetComponent<MotionBlur>().blurAmount=0.2f;
	yield return new WaitForSeconds(1);
	mainCamera.GetComponent<MotionBlur>().enabled=false;
	}
	
	public virtual void ShowLoading()
	{
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),LoadingTex);
	}
	
	
	public virtual IEnumerator  CreatePlayer( string PName  ) {
		
		string url=Scoreoid_URL+"createPlayer";
						WWWForm form = new WWWForm();
						form.AddField("api_key",Scoreoid_API_Key);
						form.AddField("game_id",Scoreoid_GameID);
						form.AddField("response","xml");
						form.AddField("username",PName);
						form.AddField("score",GameControl.score);
         				form.AddField("unique_id", "2");
						WWW www=new WWW(url,form);
      					yield return www;
      					if(www.error == null)
    					{
    					System.Xml.XmlDocument xml = new System.Xml.XmlDocument();
						// With the resolver set to null, XmlDocument does not fetch external DTDs
						// or entities named in the reply.
						xml.XmlResolver=null;
						xml.LoadXml(www.text);
						System.Xml.XmlNodeList NodesLst = xml.GetElementsByTagName("error");
						
						// Only the duplicate-username error reopens the dialog with a prompt. Any
						// other error text is ignored.
						if(NodesLst.Count>0)
						{
						string Error = NodesLst[0].InnerText;
						if(Error.Equals("A player with that username already exists")){
						 ShowDialog=true;
						 lblString=PName+" already exists enter another name.";
						}
						}
						else
						{
						Debug.Log("Request Completed!: "+www.text);
						// On success the name is saved and marked as registered.
						PlayerPrefs.SetString(GameControl.PLAYER_NAME_KEY,PName);
        				PlayerPrefs.SetInt(GameControl.PLAYER_EXISTS_KEY,1);
        				PlayerPrefs.Save();
        				
        				MainDialog=true;
						}
						}
      					else
      					{	
      					// Network failures are only logged and leave all dialog state as it was.
      					Debug.Log("WWW Error: "+ www.error); 
						}
						
					
	
	}
	
	
	
	/// <summary>
	/// Posts the current score under the given name and only logs the reply.
	/// </summary>
	public virtual IEnumerator  SendScore( string PName) {
		
		Debug.Log("Sending Score");
		string url=Scoreoid_URL+"createScore";
						WWWForm form = new WWWForm();
						form.AddField("api_key",Scoreoid_API_Key);
						form.AddField("game_id",Scoreoid_GameID);
						form.AddField("response","xml");
						form.AddField("username",PName);
						form.AddField("score",GameControl.score);
						WWW www=new WWW(url,form);
      					yield return www;
      					if(www.error == null)
    					{
    					Debug.Log("request completed!: "+ www.text);
						}
      					else
      					{	
      					Debug.Log("WWW Error: "+ www.error); 
						}
						
					
	
	}
	
	
	
	/// <summary>
	/// Looks up a fixed username and only logs the reply.
	/// </summary>
	public virtual IEnumerator  GetPlayer() {
		string url=Scoreoid_URL+"getPlayer";
						WWWForm form = new WWWForm();
						form.AddField("api_key",Scoreoid_API_Key);
						form.AddField("game_id",Scoreoid_GameID);
						form.AddField("response","xml");
						form.AddField("username","DefaultPlayer");
						WWW www=new WWW(url,form);
      					yield return www;
      					if(www.error == null)
    					{
    					Debug.Log("request completed!: "+ www.text);
						}
      					else
      					{	
      					Debug.Log("WWW Error: "+ www.error); 
						}
						
					
	
	}
	
	/// <summary>
	/// Started from Start. It reads the leaderboard and stores the best player's name and score.
	/// </summary>
	public virtual IEnumerator  GetBestScore()
	{
	string url=Scoreoid_URL+"getLeaderboards";
						WWWForm form = new WWWForm();
						form.AddField("api_key",Scoreoid_API_Key);
						form.AddField("game_id",Scoreoid_GameID);
						form.AddField("response","xml");
						WWW www=new WWW(url,form);
      					yield return www;
      					if(www.error == null)
    					{
    						Debug.Log("request completed!: "+ www.text);
						
							System.Xml.XmlDocument xml = new System.Xml.XmlDocument();
							xml.XmlResolver=null;
							xml.LoadXml(www.text);

							// Takes the first player element and the first score element of the
							// XML reply as the top entry.
							string BestScoredPlayerName = xml.GetElementsByTagName("player")[0].Attributes.GetNamedItem("username").Value;
							int BestScore = int.Parse(xml.GetElementsByTagName("score")[0].Attributes.GetNamedItem("score").Value);
							PlayerPrefs.SetString(GameControl.GAME_BESTSCORED_PLAYER_KEY,BestScoredPlayerName);
         					PlayerPrefs.SetInt(GameControl.GAME_BESTSCORE_KEY,BestScore);
         					PlayerPrefs.Save();
         					
         					Debug.Log("Best Player:"+BestScoredPlayerName+" Score: "+BestScore);

						}
      					else
      					{	
      					Debug.Log("WWW Error: "+ www.error); 
						}
	}
	
	public virtual bool CheckInternet()
	{
	bool connected= Network.player.ipAddress!="0.0.0.0";
		
	Debug.Log("INTERNET ========================> "+Network.player.ipAddress);
	return connected;
		
		
	}
	public virtual void Main()
	{
	}

}
