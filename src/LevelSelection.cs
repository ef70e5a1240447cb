/*
 * Runs the level selection screen. Start makes sure the saved unlocked count is at least 1. Update
 * re-reads that count every frame, tints that many level buttons, handles a mouse release over a
 * collider, and shows one of two pages. Choosing a level writes its number to the "Level"
 * preference, which the level HUD reads. It then loads the scene "Level" plus that number if the
 * level is unlocked, or opens the lock dialog if not.
 */
using UnityEngine;
using UnityEngine.UI;
public class LevelSelection : MonoBehaviour 
{
	public GameObject leftButton;
	public GameObject rightButton;
	public GameObject page1;
	public GameObject page2;
	public GameObject[] Levels;
	public Button[] levelButton;
	public int levelNum=1;
	private RaycastHit hit;
	private Ray myRay;
	/// <summary>
	/// Number of unlocked levels. Levels 1 through this value are playable.
	/// </summary>
	private int unlockLevelNum;
	public int pageNo ;
	public GameObject lockDialog;
	public GameObject lockDialogOkButton;
	public GameObject unlockaddbutton;
	public GameObject backButton;
	public GameObject nextButton;
	public GameObject loading;

	
	
	void Awake()
	{
	}
	
	void Start(){
		if (PlayerPrefs.GetInt ("UnlockedLevel") == 0) {
		
			PlayerPrefs.SetInt ("UnlockedLevel", 1);
			unlockLevelNum=PlayerPrefs.GetInt("UnlockedLevel");
				
		}else{
			unlockLevelNum = PlayerPrefs.GetInt("UnlockedLevel");
		}
		
		pageNo = 1;
		levelNum = 1;
		unlockLevels (unlockLevelNum);
	}




	void Update()
	{
		// This check uses the value read on the previous frame.
		if (unlockLevelNum == 15) {
			unlockaddbutton.SetActive (false);
		}

		// The count is re-read every frame, so a change to UnlockedLevel shows without reloading
		// the scene.
		unlockLevelNum = PlayerPrefs.GetInt("UnlockedLevel");
		unlockLevels (unlockLevelNum);
		if (Application.platform == RuntimePlatform.Android) {
						if (Input.GetKey (KeyCode.H) || Input.GetKey (KeyCode.Escape) || Input.GetKey (KeyCode.Menu)) {
								// Pressed the back key.
								PlayerPrefs.SetInt ("unityad", 0);
								return;
						}
				}
		
		myRay = Camera.main.ScreenPointToRay(Input.mousePosition);
		
		if (Physics.Raycast(myRay, out hit))
		{
			if (Input.GetMouseButtonUp(0))
			{	buttonUpFunction(hit);	}
		}

		setButtons ();

	}
	
	private void buttonUpFunction(RaycastHit mhit)
	{
		
		// Button index i stands for level i + 1. setLevelDefault writes 1, which is overwritten
		// right away.
		for (int i = 0; i < levelButton.Length; i++) {
			
			if (mhit.collider.gameObject == levelButton [i].gameObject) {
				setLevelDefault();
				levelNum=i+1;
				Debug.Log("Level Number " +levelNum+" is Clicked ");
				PlayerPrefs.SetInt("Level",levelNum);
				nextButtonFunction();
			}
			
	}


		if (mhit.collider.gameObject == leftButton.gameObject) {
			pageNo=1;
		}
		if (mhit.collider.gameObject == rightButton.gameObject) {
			pageNo=2;
		}

		if (mhit.collider.gameObject == lockDialogOkButton.gameObject) {
			lockDialog.SetActive(false);
		}
		if (mhit.collider.gameObject == backButton.gameObject) {
			Application.LoadLevel("Main Menu");
		}
		
		if (mhit.collider.gameObject == nextButton.gameObject) {
			nextButtonFunction();
		}
		
		
	}
	
	private void nextButtonFunction()
	{
		Debug.Log("unlocked Level No = "+unlockLevelNum +" LevelNum = "+levelNum);
		// For example, with 3 levels unlocked, choosing level 4 opens the lock dialog.
		if (unlockLevelNum >= levelNum) {
			loading.SetActive(true);
			Application.LoadLevel("Level"+levelNum);
		}else{
			lockDialog.SetActive(true);
		}
		
	}
	
	
	private void unlockLevels(int num)
	{
		for (int i = 0; i < num; i++) {
			// Color takes components from 0 to 1, so 255 saturates to plain white. num must not
			// exceed levelButton.Length.
			levelButton [i].transform.GetComponent<Image>().color=new Color(255, 255, 255, 1f);
		}
	}
	
	
	private void setLevelDefault()
	{
		
		PlayerPrefs.SetInt("Level",1);
		
	}
	
	public void LoadLevel(string levelName)
	{
		setLevelDefault ();
		Debug.Log ("Level name" + levelName);
		string level;
		// Names longer than 6 characters use their last two characters and shorter names use the
		// last one, so "Level12" gives 12 and "Level3" gives 3.
		if (levelName.Length > 6) {
			level=string.Empty+levelName[levelName.Length-2]+levelName[levelName.Length-1];

		}else{
			level=string.Empty+levelName[levelName.Length-1];
		}
		levelNum=int.Parse(level);
		Debug.Log ("Level Number " + levelNum + " is Clicked ");
		PlayerPrefs.SetInt ("Level", levelNum);
		nextButtonFunction ();
	}
	
	
	public void setButtons()
	{

		// Page 1 shows the right arrow, and page 2 shows the left arrow.
		if (pageNo == 1) {
			page1.SetActive(true);
			page2.SetActive(false);
			leftButton.SetActive(false);
			rightButton.SetActive(true);

		}
		if (pageNo == 2) {
			page1.SetActive(false);
			page2.SetActive(true);
			leftButton.SetActive(true);
			rightButton.SetActive(false);
		}
	}
	
	public void OkButtonClick()
	{
		lockDialog.SetActive (false);
	}
	
	public void BackButton()
	{
		Application.LoadLevel ("Main Menu");
	}

	/// <summary>
	/// Writes a flag and re-tints from the current count. UnlockedLevel itself is left unchanged.
	/// </summary>
	public void levelunlockadd()
	{
		PlayerPrefs.SetInt ("unlockleveladd",1);
		unlockLevelNum=PlayerPrefs.GetInt("UnlockedLevel");
		unlockLevels (unlockLevelNum);
	}
	
}
