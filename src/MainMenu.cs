/*
 * Runs the main menu. It keeps three saved preferences in step with their on-screen indicators:
 * quality 0/1/2, Controls 0 for wheel or 1 for tilt, and Sound 0 audible or 1 muted. It also sets
 * the global audio volume, and Play moves to Level Selection after two seconds. The level HUD
 * reads the same keys when a level starts.
 */
using UnityEngine;
using System.Collections;

public class MainMenu : MonoBehaviour 
{
	public GameObject exitDialog;
	public GameObject SettingsDlg;
	public GameObject Tilt;
	public GameObject Steering;
	public GameObject SoundOff;
	public GameObject SoundOn;
	public GameObject Loading;
    public GameObject lowimage;
    public GameObject mediumimage;
    public GameObject highimage;

	void Awake()
	{
		
		
	}

	
	void Start()
	{
		// Restores the quality indicator from the saved value. When nothing was saved the value
		// reads 0, so low is shown.
		if (PlayerPrefs.GetInt ("quality") == 0) {
			lowimage.SetActive(true);
			mediumimage.SetActive(false);
			highimage.SetActive(false);
		} 
		if (PlayerPrefs.GetInt ("quality") == 1) {
			mediumimage.SetActive(true);
			lowimage.SetActive(false);
			highimage.SetActive(false);
		} 
		if (PlayerPrefs.GetInt ("quality") == 2) {
			highimage.SetActive(true);
			lowimage.SetActive(false);
			mediumimage.SetActive(false);
		} 
		if (PlayerPrefs.GetInt ("Controls") == 0) {
			Steering.SetActive (true);
			Tilt.SetActive (false);
		} 
		if (PlayerPrefs.GetInt ("Controls") == 1) {
			Steering.SetActive (false);
			Tilt.SetActive (true);
		}
		// While sound is audible, the SoundOff button is shown, and pressing it calls SoundOnFun.
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			
			AudioListener.volume =1;
			SoundOn.SetActive(false);
			SoundOff.SetActive(true);
			
		} 
		if (PlayerPrefs.GetInt ("Sound") == 1) {
			AudioListener.volume =0;
			SoundOn.SetActive(true);
			SoundOff.SetActive(false);
		}
	}
	
	void Update()
	{
		// The dialog is re-activated on every frame the key is held.
		if(Input.GetKey(KeyCode.Escape))
		{
			exitDialog.SetActive(true);
		}
	}
	
	public void ShowSettings()
	{
		SettingsDlg.SetActive (true);
	}
	public void Cross()
	{
		SettingsDlg.SetActive (false);
	}
	public void SteeringFun()
	{
		Debug.Log ("Steering Function is calling");
		PlayerPrefs.SetInt ("Controls", 0);
		Steering.SetActive(true);
		Tilt.SetActive(false);
	}
	public void TiltFun()
	{
		PlayerPrefs.SetInt ("Controls", 1);
		Steering.SetActive(false);
		Tilt.SetActive(true);
	}
	
	
	/// <summary>
	/// Stores 1, mutes the listener and shows the SoundOn indicator.
	/// </summary>
	public void SoundOnFun()
	{
		PlayerPrefs.SetInt ("Sound", 1);
		AudioListener.volume =0;
		SoundOn.SetActive(true);
		SoundOff.SetActive(false);
	}
	public void SoundOffFun()
	{
		PlayerPrefs.SetInt ("Sound", 0);
		AudioListener.volume =1;
		SoundOn.SetActive(false);
		SoundOff.SetActive(true);
	}
	
	
	
	
	public void ExitDialogYesButton()
	{
		// Both branches quit the application.
		if(Application.platform == RuntimePlatform.Android)
		{
			Application.Quit();
		}
		else
		{
			Application.Quit();
		}
	}
	
	public void ExitDialogNoButton()
	{
		exitDialog.SetActive(false);
	}

	public void PlayButton()
	{
		Loading.SetActive(true);
		StartCoroutine("wait");
	}
	
	public void MoreAppsButton()
	{
		Application.OpenURL("https://store.example/artist/sample-studio");
	}
	
	public void RateUs()
	{
		Application.OpenURL("market://details?id=YOUR_PACKAGE_NAME");
	}
    
	/// <summary>
	/// WaitForSeconds counts scaled time, so the two-second delay only passes while Time.timeScale
	/// is above zero.
	/// </summary>
	IEnumerator wait()
	{
		yield return new WaitForSeconds(2.0f);
        Application.LoadLevel("Level Selection");
		StopCoroutine("wait");
		
	}

	
	/// <summary>
	/// HudCameraScript maps quality 2 to soft shadows, 1 to hard and 0 to none.
	/// </summary>
	public void HighQuality()
	{

		PlayerPrefs.SetInt("quality",2);
		highimage.SetActive(true);
		lowimage.SetActive(false);
		mediumimage.SetActive(false);
	}
	public void MediumQuality()
	{

		PlayerPrefs.SetInt("quality",1);
		mediumimage.SetActive(true);
		lowimage.SetActive(false);
		highimage.SetActive(false);
	}
	public void low()
	{

		PlayerPrefs.SetInt("quality",0);
		lowimage.SetActive(true);
		mediumimage.SetActive(false);
		highimage.SetActive(false);
	}
}
