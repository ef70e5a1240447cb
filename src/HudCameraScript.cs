/*
 * Runs one level's in-game HUD. Start reads the saved settings to set shadows, steering visibility
 * and volume, picks the level's time and lives, and slides the level banners in with iTween.
 * Update runs gameCalculation each frame unless the Android back key is held: it counts the timer
 * down, derives the 0–1 time bar, picks the earning tier and ends the level by storing a result
 * string and loading the Game Over scene. Pause, skip and resume share the isPause flag,
 * Time.timeScale and the current DriveScript's brake. The current vehicle is held both in the
 * Vehicle field and in the "Vehicle" preference, which switchCameraFunction and VehicleSwitch
 * read.
 */
using UnityEngine;
using UnityEngine.UI;
public class HudCameraScript : MonoBehaviour
{
	public GameObject SkipBtn;
	public GameObject SkipLevelDialogue;
	public GameObject toucrace;
	/// <summary>
	/// Set from toucrace in Start. VehicleSwitch calls checkVehicles on it with the new vehicle
	/// number, so Start must run before any switch.
	/// </summary>
	private TouchRace raceobject;
	public GameObject Vehicle1;
	public GameObject Vehicle2;
	public GameObject Vehicle1arrow;
	public GameObject Vehicle2arrow;
	public Camera HudCamera;
	public GameObject pauseButton;
	public GameObject cameraButton;
	public GameObject[] Vehicels;
	public GameObject levelStrip;
	public GameObject planefligthstrip;
	public GameObject objectiveDialog;
	public GameObject outsideView;
	public GameObject pauseMenu;
	public GameObject hudObj;
	public GameObject Vehicle;
	public GameObject OutSideCamera;
	public GameObject[] InSideCameras;
	public GameObject car1camera;
	public GameObject car2camera;
	public GameObject steering;
	public GameObject ending;
	[HideInInspector]
	public GameObject CameraTarget;
	[HideInInspector]
	public bool isPause;
	[HideInInspector]
	public bool gameOver;
	[HideInInspector]
	public int cameraPosition;
	[HideInInspector]
	public bool startPosition;
	[HideInInspector]
	public bool endPosition;
	[HideInInspector]
	public float mytime;
	[HideInInspector]
	public float timeBarValue;
	[HideInInspector]
	public float totalTime;
	[HideInInspector]
	public int lifes;
	[HideInInspector]
	public int earning;
	[HideInInspector]
	public float direction;
	[HideInInspector]
	public DriveScript driveScript;
	[HideInInspector]
	public SmoothFollowCSharp smoothFollowScript;

	public AudioClip busStartClip;
	public AudioClip busSoundClip;
	public AudioClip crashSoundClip;
	public AudioClip ParkingClip;
	private AudioSource mAudioSource;
	private AudioSource mAudioSource1;
	private AudioSource mAudioSource2;


	private RaycastHit hit;
	private Ray myRay;
	private Ray ray;
	public Touch touch;
	/// <summary>
	/// Gates consumeLife. Start and setConsumeLifeFlag set it true, and nothing in this class sets
	/// it false.
	/// </summary>
	private bool consumeLifeFlag;
	public GameObject sandinTruck;
	public Text timeRemaning;
	public Text lifesRemaining;
	public GameObject Steering;
	public GameObject Loading;
	public GameObject light;
	/// <summary>
	/// Toggles between 0 and 1 on each PauseButton call. Because it is static, its value carries
	/// over when the scene reloads.
	/// </summary>
	private static int pauseButtonClick = 0;

	void Awake()
	{
	}
	void Start()
	{
		// Saved quality 0, 1 and 2 map to no, hard and soft shadows. Any other value leaves the
		// light's shadows as they were set in the scene.
		if (PlayerPrefs.GetInt ("quality") == 0) {

				light.GetComponent<Light> ().shadows = LightShadows.None;

			} 

			if (PlayerPrefs.GetInt ("quality") == 1) {
			
				light.GetComponent<Light> ().shadows = LightShadows.Hard;
				
			} 

			if (PlayerPrefs.GetInt ("quality") == 2) {
			
				light.GetComponent<Light> ().shadows = LightShadows.Soft;
				
			}
			// A Controls value of 1 (tilt) hides the on-screen wheel and 0 shows it.
			if (PlayerPrefs.GetInt ("Controls") == 1) {
			Steering.SetActive (false);
		} 
		if (PlayerPrefs.GetInt ("Controls") == 0) {
			Steering.SetActive (true);
		}
		// Sound 0, which is also the value when the key was never saved, means audible and 1 means
		// muted, matching MainMenu.
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			
			AudioListener.volume =1;
			
		} 
		if (PlayerPrefs.GetInt ("Sound") == 1) {
			AudioListener.volume =0;
		}

		// Level 15 has no skip button, and resumeFunction keeps it hidden there as well.
		if(PlayerPrefs.GetInt ("Level")==15)
		{
			SkipBtn.SetActive(false);
		}
				CheckPreferences ();

		// This second Controls pass acts on both the Steering and steering fields. With wheel
		// controls, levels 2, 7 and 12 hide Steering, and every other level shows steering.
		if (PlayerPrefs.GetInt ("Controls") == 0) {
			
			int lev = PlayerPrefs.GetInt ("Level");
			if (lev == 2 || lev == 7 || lev == 12) {
				Steering.SetActive (false);
			} else {
				steering.SetActive (true);
				
			}
		} 
		else if (PlayerPrefs.GetInt ("Controls") == 1) {
			steering.SetActive (false);
		}

		if (PlayerPrefs.GetInt ("Level") == 4) {
			Debug.Log ("ADcolony run");
			PlayerPrefs.SetInt ("LevelLoadAdColony", 1);		
		}

		// Both vehicles stay active, but Vehicle, the "Vehicle" preference and the driveScript
		// fetched below all point at Vehicle1 at the start.
		raceobject = toucrace.GetComponent<TouchRace> ();
		raceobject.checkVehicles (1);
		Vehicle1.SetActive (true);
		Vehicle2.SetActive (true);
		Vehicle = Vehicle1;
		PlayerPrefs.SetInt ("Vehicle", 1);

		// totalTime keeps the starting time so the bar can be derived later. For example, level 3
		// gives 190 s, so after 95 s the bar reads about 0.5.
		setLevelValues ();
		totalTime = mytime;
		timeBarValue = 1f;
		consumeLifeFlag = true;
		driveScript = (DriveScript)Vehicle.GetComponent ("DriveScript");
		smoothFollowScript = (SmoothFollowCSharp)OutSideCamera.GetComponent ("SmoothFollowCSharp");
		timeRemaning.text = " " + (int)mytime+" Sec";

		// Adds two extra sources on the vehicle so crash clips (with linear rolloff) and parking
		// clips play separately from the engine sound.
		mAudioSource1 = Vehicle.AddComponent<AudioSource>();
		mAudioSource1.rolloffMode =  AudioRolloffMode.Linear;
		mAudioSource2 = Vehicle.AddComponent<AudioSource>();

		// The banner sprite path ends in the level number, so level 4 loads the sprite named l4.
		levelStrip.GetComponent<SpriteRenderer> ().sprite = (Sprite)Resources.Load ("2D/LevelSelection/Levels Text/l" + PlayerPrefs.GetInt ("Level"), typeof(Sprite));
		// The banner slides in to x = 0 after 1 s and out to x = −8 after 2 s. The second strip
		// makes the same moves at 2.5 s and 5 s.
		iTween.MoveTo (levelStrip,iTween.Hash("x",0f,"easeType",iTween.EaseType.easeOutBack,"loopType",iTween.LoopType.none,"time",1f,"delay",1f));
		iTween.MoveTo (levelStrip,iTween.Hash("x",-8f,"easeType",iTween.EaseType.easeInBack,"loopType",iTween.LoopType.none,"time",1f,"delay",2f));
		
		iTween.MoveTo (planefligthstrip,iTween.Hash("x",0f,"easeType",iTween.EaseType.easeOutBack,"loopType",iTween.LoopType.none,"time",1f,"delay",2.5f));
		iTween.MoveTo (planefligthstrip,iTween.Hash("x",-8f,"easeType",iTween.EaseType.easeInBack,"loopType",iTween.LoopType.none,"time",1f,"delay",5f));
		// Setting 3 before the call makes the opening view the outside chase camera and leaves
		// cameraPosition at 1 for the next press.
		cameraPosition = 3;
		switchCameraFunction ();
		
	}
	
	void Update()
	{
		
		// Holding H, Escape or Menu on Android skips the rest of the frame, including the timer
		// and all input.
		if (Application.platform == RuntimePlatform.Android) {
						if (Input.GetKey (KeyCode.H) || Input.GetKey (KeyCode.Escape) || Input.GetKey (KeyCode.Menu)) {
								// Pressed the back key.
								PlayerPrefs.SetInt ("unityad", 0);
								return;
						}
				}


		gameCalculation ();
		// fingerId is reset to 0 every frame. A touch that ends in a later frame than it began
		// therefore reaches touchEndFunctions only if its index is 0.
		int fingerId = 0;
		if (Input.touchCount > 0) {
			for (int i = 0; i < Input.touchCount; i++) {
				touch = Input.GetTouch (i);
				ray = HudCamera.ScreenPointToRay (touch.position);
	
				if (Physics.Raycast (ray, out hit)) {
	
					if (touch.phase == TouchPhase.Began) {
						fingerId = i;
						touchBegainFunctions (hit);
					}
					if (touch.phase == TouchPhase.Ended) {
						if (i == fingerId) {
							touchEndFunctions (hit);
						}
					}
					
				}
			}
		}
		

		// A mouse release over a collider reaches BtnFunctions only while not paused. The touch
		// path above has no pause check.
		myRay = HudCamera.ScreenPointToRay (Input.mousePosition);
		
		if (Physics.Raycast (myRay, out hit)) {
			if (Input.GetMouseButtonUp (0)) {
				if(!isPause){
					BtnFunctions (hit);

				}
				
			}
			
		}
		// The label shows whole seconds, so 42.7 left shows " 42 Sec".
		timeRemaning.text = " " + (int)mytime+" Sec";
		lifesRemaining.text = " x " + lifes;	
		
		
	}

	/// <summary>
	/// Time.timeScale carries across scene loads, so it is restored to 1 before leaving, after
	/// skipLevelButtonClick set it to 0.
	/// </summary>
	public void skipLevelyesButton()
	{
		Time.timeScale=1;
		PlayerPrefs.SetString ("GameOver", "LevelSkipped");
		Application.LoadLevel ("Game Over");
	}
	/// <summary>
	/// Undoes skipLevelButtonClick, then calls resumeFunction, which repeats most of these steps
	/// and also restores engine volume and hides the pause menu.
	/// </summary>
	public void skipLevelNoButton()
	{
		Time.timeScale=1;
		Steering.SetActive (true);

		hudObj.SetActive (true);
		
		isPause = false;
		
		driveScript.releaseBreak ();
		
		hudObj.SetActive (true);
		
		SkipLevelDialogue.SetActive (false);
		
		resumeFunction ();
		
	}
	/// <summary>
	/// Freezes time, hides the wheel and HUD, mutes the engine source, brakes, and sets isPause so
	/// gameCalculation stops the timer.
	/// </summary>
	public void skipLevelButtonClick()
	{
		Time.timeScale=0;
		Steering.SetActive (false);
		hudObj.SetActive (false);
		
		Vehicle.GetComponent<AudioSource> ().volume = 0f;
		
		driveScript.applyBreak ();
		
		isPause = true;
		
		SkipLevelDialogue.SetActive (true);
		
	}



	public void CheckPreferences()
	{
	}


	
	private void touchBegainFunctions(RaycastHit mhit)
	{
	}
	
	private void touchEndFunctions(RaycastHit mhit)
	{
	
	}
	
	private void BtnFunctions(RaycastHit mhit)
	{

	}
	
	public void CameraButton()
	{
		switchCameraFunction ();
	}

	/// <summary>
	/// Logs and flips the static counter between 0 and 1, then pauses on every call either way.
	/// </summary>
	public void PauseButton()
	{
		Debug.Log("Pause Button Click = " + pauseButtonClick);

		if (pauseButtonClick == 1) {

			pauseButtonClick = 0;	

			Debug.Log("UnityAD");

		} else if (pauseButtonClick == 0) {

			pauseButtonClick = 1;

			Debug.Log("Adcolony");

		}
		
		pauseFunction ();
	}



	/// <summary>
	/// Per-frame checks run in a fixed order: timer, win, time-up, crash, earning tier, then engine
	/// pitch.
	/// </summary>
	public void gameCalculation()
	{
		
		if (!isPause) {

						mytime = mytime - Time.deltaTime;

						if (!gameOver) {
								// Another deltaTime is subtracted on top of the one already taken
								// from mytime. For example, 60 s left of 120 at 0.02 s per frame
								// gives 59.98 / 120 ≈ 0.4998. Once gameOver is set, the bar stops
								// updating.
								timeBarValue = ((mytime - Time.deltaTime)) / totalTime;
						}
				}
		
		// endPosition is not set in this class. Reaching it before time-up saves the current
		// earning tier and the whole seconds left as a LevelComplete result.
		if (endPosition && !gameOver ) {
			PlayerPrefs.SetInt("Earning",earning);
			PlayerPrefs.SetInt ("Time", (int)mytime);
			PlayerPrefs.SetString ("GameOver", "LevelComplete");
			
				Application.LoadLevel ("Game Over");
			
		}
		
		
		// Setting gameOver stops further bar updates and blocks the win branch on later frames.
		if (timeBarValue <= 0) {
			gameOver=true;
			PlayerPrefs.SetInt("Earning",0);
			PlayerPrefs.SetInt ("Time", 0);
			PlayerPrefs.SetString ("GameOver", "TimeUp");
				Application.LoadLevel ("Game Over");
			
		}
		
		if (lifes <= 0) {
			
			PlayerPrefs.SetInt("Earning",0);
			PlayerPrefs.SetInt ("Time", 0);
			PlayerPrefs.SetString ("GameOver", "Crash");
				Application.LoadLevel ("Game Over");
			
		}
		
		// Earning tiers follow the bar: 0.5 to 0.9 gives 150, 0.3 to 0.5 gives 120, and 0 to 0.3
		// gives 90. At exactly 0.5 or 0.3 the later check wins (120 and 90). Above 0.9 the earning
		// keeps its previous value, which is 0 at the start.
		if(timeBarValue<=0.9f && timeBarValue>=0.5f)
		{
			earning=150;
			
		}
		if(timeBarValue<=0.5f && timeBarValue>=0.3f)
		{
			earning=120;
			
		}
		if(timeBarValue<=0.3f && timeBarValue>=0)
		{
			earning=90;
			
		}
		
		// Engine pitch rises by 0.01 per frame up to about 2.01 while the race is on and falls
		// back toward 1 otherwise. Because the step is per frame, the ramp speed depends on frame
		// rate.
		if (Vehicle.audio.pitch <= 2 && driveScript.raceOn) {
			
			Vehicle.audio.pitch += 0.01f;
			
		}
		if (Vehicle.audio.pitch > 1 && !driveScript.raceOn) {
			
			Vehicle.audio.pitch -= 0.01f;
			
		}
	}

	
	public void playCrashSound()
	{
		mAudioSource1.PlayOneShot (crashSoundClip);
	}
	
	public void playBusStart()
	{
		Vehicle.audio.PlayOneShot (busStartClip);
	}

	public void playParkingSound()
	{
		mAudioSource2.PlayOneShot(ParkingClip);

	}

	public void playBusSound()
	{
		Vehicle.audio.Play ();
	}
	public void stopBusSound()
	{
		Vehicle.audio.Stop();
	}

	/// <summary>
	/// While the flag is set, each call plays the crash sound, removes a life and animates the
	/// lives label. At 0 lives, the next gameCalculation ends the level as Crash.
	/// </summary>
	public void consumeLife()
	{
		if (consumeLifeFlag) {
						playCrashSound ();
						lifes--;
						lifesRemaining.animation.Play ("Life Text");
				}
		
	}

	public void setConsumeLifeFlag()
	{
		consumeLifeFlag=true;
	}
	
	/// <summary>
	/// The "VehicleSwitch" preference decides the action: 1 returns control to vehicle 1, 2 hands
	/// it to vehicle 2 and resets the camera, and any other value does nothing.
	/// </summary>
	public void VehicleSwitch()
	{
		if (PlayerPrefs.GetInt ("VehicleSwitch") == 1) {
			
			Vehicle2.GetComponent<DriveScript>().enabled = false;
			Vehicle2.GetComponent<AudioSource>().enabled = false;
			GameObject.Find("Sound2").GetComponent<AudioSource>().enabled = false;
			GameObject.Find("Sound1").GetComponent<AudioSource>().enabled = true;
			car1camera.SetActive(true);
			
			raceobject.checkVehicles(1);
			
			PlayerPrefs.SetInt ("Vehicle", 1);
			
			Vehicle2arrow.SetActive (false);
			
			Vehicle = Vehicle1;
			driveScript = Vehicle1.GetComponent<DriveScript>();
			
			
		}else if(PlayerPrefs.GetInt("VehicleSwitch")==2){
			
			Vehicle1.GetComponent<DriveScript>().enabled = false;
			Vehicle1.GetComponent<AudioSource>().enabled = false;
			// This runs on the old driveScript, which still points at vehicle 1 here, before it is
			// reassigned below.
			driveScript.animationstop();
			GameObject.Find("Sound1").GetComponent<AudioSource>().enabled = false;
			GameObject.Find("Sound2").GetComponent<AudioSource>().enabled = true;
			// transform.name is this HUD object's name, not the vehicle's.
			if(transform.name=="Tank"){
				animation.Stop("Take 001");
			}
			Vehicle1arrow.SetActive (false);
			car1camera.SetActive(false);
			// With 3 set and the preference already 2, the closing switchCameraFunction call puts
			// the outside camera on the CameraTarget1 target.
			cameraPosition = 3 ;
			ending.SetActive (true);
			
			PlayerPrefs.SetInt ("Vehicle", 2);
			
			raceobject.checkVehicles(2);
			
			Vehicle2arrow.SetActive (true);
			car2camera.SetActive(true);
			Vehicle2.GetComponent<DriveScript>().enabled = true;
			Vehicle2.GetComponent<AudioSource> ().enabled = true;
			Vehicle = Vehicle2;
			driveScript = Vehicle2.GetComponent<DriveScript>();
			switchCameraFunction();
		}
	}

	public void BusStopFunction()
	{
		driveScript.applyBreak ();
	}

	public void pauseFunction()
	{
		Time.timeScale = 0;
		SkipBtn.SetActive (false);
		hudObj.SetActive (false);

		// Only the first AudioSource on the vehicle is muted. The crash and parking sources keep
		// their volume.
		Vehicle.GetComponent<AudioSource> ().volume = 0f;
		isPause = true;
		driveScript.applyBreak ();
		pauseMenu.SetActive (true);

	}

	public void resumeFunction()
	{
		Time.timeScale = 1;
		SkipBtn.SetActive (PlayerPrefs.GetInt ("Level") != 15);
		hudObj.SetActive (true);
		Vehicle.GetComponent<AudioSource> ().volume = 1f;
		isPause = false;
		driveScript.releaseBreak ();
		
		hudObj.SetActive (true);
		
		pauseMenu.SetActive (false);
	}


	/// <summary>
	/// The target is the object tagged CameraTarget for vehicle 1 or CameraTarget1 for vehicle 2.
	/// Any other preference value keeps the previous target. The cycle goes 3 (pitch 25°, distance
	/// 25, height 4.5, outside camera on), then 1 (yaw 90°, 30, 7), then 2 (yaw −90°, 25, 4.8).
	/// </summary>
	public void switchCameraFunction()
	{

		if (PlayerPrefs.GetInt ("Vehicle") == 1) {
			CameraTarget = GameObject.FindWithTag ("CameraTarget");
		} else if (PlayerPrefs.GetInt ("Vehicle") == 2) {
			CameraTarget = GameObject.FindWithTag ("CameraTarget1");
		}

		switch (cameraPosition) {
				case 1:
						CameraTarget.transform.localRotation = Quaternion.Euler (0, 90, 0);
		
						smoothFollowScript.distance = 30f;
						smoothFollowScript.height = 7f;
						cameraPosition++;
						break;
				case 8:
			smoothFollowScript.distance = 7f;
						smoothFollowScript.height = 3.5f;
						cameraPosition++;
						break;
				case 2:
						
						CameraTarget.transform.localRotation = Quaternion.Euler (0, -90, 0);
						
						smoothFollowScript.distance = 25f;
						smoothFollowScript.height = 4.8f;
						cameraPosition++;
						
						break;
				case 3:
						CameraTarget.transform.localRotation = Quaternion.Euler (25, 0, 0);
						smoothFollowScript.distance = 25f;
						smoothFollowScript.height = 4.5f;
						OutSideCamera.SetActive (true);
						outsideView.SetActive (true);
						InSideCameras [0].SetActive (false);
						InSideCameras [1].SetActive (false);
						cameraPosition = 1;
						break;
				case 6:
			
						OutSideCamera.SetActive (false);
						outsideView.SetActive (false);

						if (PlayerPrefs.GetInt ("Vehicle") == 1) {
								InSideCameras [0].SetActive (true);
						}
						if (PlayerPrefs.GetInt ("Vehicle") == 2) {
								InSideCameras [1].SetActive (true);
						}            
						cameraPosition = 1;
 				
						break;
				}
	}

	/// <summary>
	/// Deactivates every entry, then activates entry 0 or 1 and makes it Vehicle according to the
	/// "Vehicle" preference.
	/// </summary>
	public void checkVehicles()
	{
		Debug.Log ("hud script check Vehicle ");
		for(int i=0;i<Vehicels.Length;i++)
			Vehicels [i].SetActive (false);

		if (PlayerPrefs.GetInt ("Vehicle") == 1) {
			Vehicels [0].SetActive (true);
			Vehicle = Vehicels [0];
		}
		if (PlayerPrefs.GetInt ("Vehicle") == 2) {
			Vehicels [1].SetActive (true);
			Vehicle = Vehicels [1];
		}
	}

	/// <summary>
	/// Assumes Vehicels holds at least two entries, each carrying a DriveScript.
	/// </summary>
	public void set_Vehicles_Inactive()
	{
		for (int i=0; i<2; i++) 
		{
			Vehicels[i].gameObject.GetComponent<DriveScript>().enabled=false;
		}
	}

	/// <summary>
	/// Level 0 gets 5 lives and 120 s, and levels 1 to 15 get one life with time rising to 300 s.
	/// Any other level leaves both values at zero, so the first gameCalculation ends the level.
	/// </summary>
	private void setLevelValues()
	{
		
		switch(PlayerPrefs.GetInt("Level"))
		{
		case 0:
			mytime = 120;
			lifes = 5;
			break;
			
		case 1:
			mytime = 150;
			lifes = 1;
			break;
			
		case 2:
			mytime = 170;
			lifes = 1;
			break;
			
		case 3:
			mytime = 190;
			lifes = 1;
			break;
			
		case 4:
			mytime = 200;
			lifes = 1;
			break;
			
		case 5:
			mytime = 200;
			lifes = 1;
			break;
			
		case 6:
			mytime = 210;
			lifes = 1;
			break;
		case 7:
			mytime = 230;
			lifes = 1;
			break;
		case 8:
			mytime = 250;
			lifes = 1;
			break;
		case 9:
			mytime = 250;
			lifes = 1;
			break;
		case 10:
			mytime = 280;
			lifes = 1;
			break;
		case 11:
			mytime = 300;
			lifes = 1;
			break;
		case 12:
			mytime = 300;
			lifes = 1;
			break;
		case 13:
			mytime = 300;
			lifes = 1;
			break;
		case 14:
			mytime = 300;
			lifes = 1;
			break;
		case 15:
			mytime = 300;
			lifes = 1;
			break;

		}
	}
}
