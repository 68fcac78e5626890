/*
 * Runs the end-of-level screen, laid out at 800x480, with next, restart and main-menu buttons.
 * Start plays the success clip and pre-caches an interstitial and a rewarded video ad, and Update
 * enables this object's AudioListener and hides Controls on every frame. Next_Level unlocks the
 * following level by writing the PlayerPrefs value that Level_Menu checks, then loads that level
 * by build index. Restart_Level reloads the current level by the same index, and each button's
 * coroutine ends with an ad being shown if one is ready, or requested if not.
 */
using UnityEngine;
using ChartboostSDK;
using System.Collections;

public class MissionComplete : MonoBehaviour {

	public GameObject Player;
	public GameObject Controls;
	public GameObject LoadingMenu;

	// Background Styling
	public GUIStyle Background;
	public Rect bg_pos;
	
	// Next Button Styling
	public GUIStyle Next_btn;
	public Rect ntb_pos;
	
	// Restart Button Styling
	public GUIStyle Restart_btn;
	public Rect rtb_pos;
	
	// Main Menu Button Styling
	public GUIStyle MainMenu_btn;
	public Rect mm_pos;

	public AudioClip buttonsound;
	public AudioClip Success;
	/// <summary>
	/// This screen's layout is 800x480, not the 1280x800 of the menus, so its Rects are in these
	/// units.
	/// </summary>
	private float native_width = 800;
	private float native_height = 480;
	// Use this for initialization
	void Start () {
		// Replaces any inspector value with the active object named "Player"; GameObject.Find
		// returns null if there is none.
		Player = GameObject.Find("Player");

		GetComponent<AudioSource>().PlayOneShot(Success);

		Chartboost.cacheInterstitial(CBLocation.HomeScreen);
		Chartboost.cacheRewardedVideo(CBLocation.HomeScreen);

		
	}
	
	// Update is called once per frame
	void Update () {
		// Because this runs every frame, Controls stay hidden and the listener stays on for as
		// long as this screen is active.
		gameObject.GetComponent<AudioListener>().enabled = true;
		Controls.SetActive(false);
		
	}
	
	void OnGUI()
	{
		float rx = Screen.width / native_width;
		float ry = Screen.height / native_height;
		GUI.matrix = Matrix4x4.TRS (new Vector3(0,0,0), Quaternion.identity, new Vector3(rx,ry,1));
		GUI.Box (bg_pos, string.Empty, Background);
		if(GUI.Button(ntb_pos, string.Empty, Next_btn)){
			GetComponent<AudioSource>().PlayOneShot(buttonsound);
			StartCoroutine(Next_Level());}
		else if(GUI.Button(rtb_pos, string.Empty, Restart_btn)){
			GetComponent<AudioSource>().PlayOneShot(buttonsound);
			StartCoroutine(Restart_Level());}
		else if(GUI.Button(mm_pos, string.Empty, MainMenu_btn)){
			GetComponent<AudioSource>().PlayOneShot(buttonsound);
			StartCoroutine(MainMenu());}
		
		
	}
	IEnumerator Next_Level ()
	{
		// The loading object is shown before the 1 s wait, whereas Level_Menu waits first.
		LoadingMenu.SetActive(true);
		yield return new WaitForSeconds(1);
		// Maps the current scene to the next level: finishing "L03" writes "LevelFour" = 4, which
		// Level_Menu compares with 4 to unlock level 4, and loads build index 4, the same index
		// Restart_Level uses for "L04"; a scene name outside L01 to L10 loads nothing.
		if(Application.loadedLevelName == "L01"){
			PlayerPrefs.SetInt("LevelTwo",2);
			Application.LoadLevelAsync(2);
		}
		else if(Application.loadedLevelName == "L02"){
			PlayerPrefs.SetInt("LevelThree",3);
			Application.LoadLevelAsync(3);
		}
		else if(Application.loadedLevelName == "L03"){
			PlayerPrefs.SetInt("LevelFour",4);
			Application.LoadLevelAsync(4);
		}
		else if(Application.loadedLevelName == "L04"){
			PlayerPrefs.SetInt("LevelFive",5);
			Application.LoadLevelAsync(5);
		}
		else if(Application.loadedLevelName == "L05"){
			PlayerPrefs.SetInt("LevelSix",6);
			Application.LoadLevelAsync(6);
		}
		else if(Application.loadedLevelName == "L06"){
			PlayerPrefs.SetInt("LevelSeven",7);
			Application.LoadLevelAsync(7);
		}
		else if(Application.loadedLevelName == "L07"){
			PlayerPrefs.SetInt("LevelEight",8);
			Application.LoadLevelAsync(8);
		}
		else if(Application.loadedLevelName == "L08"){
			PlayerPrefs.SetInt("LevelNine",9);
			Application.LoadLevelAsync(9);
		}
		else if(Application.loadedLevelName == "L09"){
			PlayerPrefs.SetInt("LevelTen",10);
			Application.LoadLevelAsync(10);
		}
		else if(Application.loadedLevelName == "L10"){
			// L10 is the last level, so Next goes to the main menu.
			PlayerPrefs.SetInt("LevelThree",3);
			Application.LoadLevelAsync("MainMenu");
		}
		
		
		gameObject.SetActive(false);


		// Shows an incentivized ad if one is loaded, and otherwise requests one so that a later
		// call can show it.
		if(Heyzap.HZIncentivizedAd.IsAvailable())
		{
			
			Heyzap.HZIncentivizedAd.Show();
			
		}
		else
		{
			Heyzap.HZIncentivizedAd.Fetch();
		}
		
		
	}
	
IEnumerator Restart_Level ()
	{
		yield return new WaitForSeconds(1);
		// Each name reloads by its own number as the build index, so "L07" reloads index 7; any
		// other name reloads nothing but still reaches the ad check.
		if(Application.loadedLevelName == "L01"){
			Application.LoadLevel(1);
		}
		else if(Application.loadedLevelName == "L02"){
			Application.LoadLevel(2);
		}
		else if(Application.loadedLevelName == "L03"){
			Application.LoadLevel(3);
		}
		else if(Application.loadedLevelName == "L04"){
			Application.LoadLevel(4);
		}
		else if(Application.loadedLevelName == "L05"){
			Application.LoadLevel(5);
		}
		else if(Application.loadedLevelName == "L06"){
			Application.LoadLevel(6);
		}
		else if(Application.loadedLevelName == "L07"){
			Application.LoadLevel(7);
		}
		else if(Application.loadedLevelName == "L08"){
			Application.LoadLevel(8);
		}
		else if(Application.loadedLevelName == "L09"){
			Application.LoadLevel(9);
		}
		else if(Application.loadedLevelName == "L10"){
			Application.LoadLevel(10);
		}
		
		

		if(Heyzap.HZIncentivizedAd.IsAvailable())
		{
			
			Heyzap.HZIncentivizedAd.Show();
			
		}
		else
		{
			Heyzap.HZIncentivizedAd.Fetch();
		}
	}
	IEnumerator MainMenu ()
	{
		yield return new WaitForSeconds(1);
		Application.LoadLevel("MainMenu");

		// Uses the plain video ad, not the incentivized ad shown after Next and Restart.
		if(Heyzap.HZVideoAd.IsAvailable())
		{
			Heyzap.HZVideoAd.Show();
			
		}
		else
		{
			Heyzap.HZVideoAd.Fetch();
		}
		
	}
	

	
}
