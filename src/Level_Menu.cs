/*
 * Shows a level-select screen laid out at 1280x800. Level 1 is always open, and levels 2 to 10
 * open only when a saved PlayerPrefs value equals the level's number. Each OnGUI pass draws the
 * background, lock and point images, then decides for each level whether its button gets a
 * clickable width. It then draws the buttons in an else-if chain, so at most one click is acted on
 * per pass. A click plays the button sound and starts a coroutine that waits 1.2 s, shows the
 * loading object, starts loading that level's scene asynchronously and hides this menu's
 * GameObject.
 */
using UnityEngine;
using System.Collections;

public class Level_Menu : MonoBehaviour {

	public GameObject menu;
	public GameObject Loadingmenu;
	//Main Menu Background
	public GUIStyle MainBackground;
	public Rect mbg_pos;

	// Background Styling
	public GUIStyle Background;
	public Rect bg_pos;
	
	// Level 1 Button Styling
	public GUIStyle lvl1_btn;
	public Rect b1_pos;
	
	// Point 1 Styling
	public GUIStyle point1;
	public Rect p1_pos;
	
	// Level 2 Button Styling
	public GUIStyle lvl2_btn;
	public Rect b2_pos;
	
	// Point 2 Styling
	public GUIStyle point2;
	public Rect p2_pos;

	// Level 3 Button Styling
	public GUIStyle lvl3_btn;
	public Rect b3_pos;
	
	// Point 3 Styling
	public GUIStyle point3;
	public Rect p3_pos;
	
	// Level 4 Button Styling
	public GUIStyle lvl4_btn;
	public Rect b4_pos;
	
	// Point 4 Styling
	public GUIStyle point4;
	public Rect p4_pos;

	// Level 5 Button Styling
	public GUIStyle lvl5_btn;
	public Rect b5_pos;
	
	// Point 5 Styling
	public GUIStyle point5;
	public Rect p5_pos;
	
	// Level 6 Button Styling
	public GUIStyle lvl6_btn;
	public Rect b6_pos;
	
	// Point 6 Styling
	public GUIStyle point6;
	public Rect p6_pos;

	// Level 7 Button Styling
	public GUIStyle lvl7_btn;
	public Rect b7_pos;
	
	// Point 7 Styling
	public GUIStyle point7;
	public Rect p7_pos;
	
	// Level 8 Button Styling
	public GUIStyle lvl8_btn;
	public Rect b8_pos;
	
	// Point 8 Styling
	public GUIStyle point8;
	public Rect p8_pos;

	// Level 9 Button Styling
	public GUIStyle lvl9_btn;
	public Rect b9_pos;
	
	// Point 9 Styling
	public GUIStyle point9;
	public Rect p9_pos;
	
	// Level 10 Button Styling
	public GUIStyle lvl10_btn;
	public Rect b10_pos;
	
	// Point 10 Styling
	public GUIStyle point10;
	public Rect p10_pos;
	
	public GUIStyle MainMenu_btn;
	public Rect mm_pos;
	


	// Level 2 Lock Button Styling
	public GUIStyle levelTwoLock;
	public Rect LvlTwopos;

	// Level 3 Lock Button Styling
	public GUIStyle levelThreeLock;
	public Rect LvlThreepos;

	// Level 4 Lock Button Styling
	public GUIStyle levelFourLock;
	public Rect LvlFourpos;

	// Level 5 Lock Button Styling
	public GUIStyle levelFiveLock;
	public Rect LvlFivepos;
	
	// Level 6 Lock Button Styling
	public GUIStyle levelSixLock;
	public Rect LvlSixpos;
	
	// Level 7 Lock Button Styling
	public GUIStyle levelSevenLock;
	public Rect LvlSevenpos;
	
	// Level 8 Lock Button Styling
	public GUIStyle levelEightLock;
	public Rect LvlEightpos;

	// Level 9 Lock Button Styling
	public GUIStyle levelNineLock;
	public Rect LvlNinepos;
	
	// Level 10 Lock Button Styling
	public GUIStyle levelTenLock;
	public Rect LvlTenpos;

	// Level Lock Strings
	private string level2;	
	private string level3;
	private string level4;
	private string level5;
	private string level6;
	private string level7;
	private string level8;
	private string level9;
	private string level10;

	public AudioClip buttonsound;
	
	
	/// <summary>
	/// Reference layout size: every Rect set in the inspector is in these units, and OnGUI scales
	/// them to the real screen.
	/// </summary>
	private float native_width = 1280;
	private float native_height = 800;
	// Use this for initialization
	void Start () 
	{
		menu.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnGUI()
	{
		// Per-axis scale factors, for example on a 1920x1200 screen rx = 1920/1280 = 1.5 and ry =
		// 1200/800 = 1.5, so a Rect at x 100 with width 181 is drawn at x 150 with width 271.5;
		// aspect ratios other than 16:10 stretch the layout unevenly.
		float rx = Screen.width / native_width;
		float ry = Screen.height / native_height;
		// The matrix applies to every GUI call after it in this pass, so it has to be set before
		// any Box or Button is drawn.
		GUI.matrix = Matrix4x4.TRS (new Vector3(0,0,0), Quaternion.identity, new Vector3(rx,ry,1));
		
		GUI.Box(mbg_pos, string.Empty, MainBackground);
		GUI.Box(bg_pos, string.Empty, Background);
		// The lock images are drawn on every pass, before the buttons, and IMGUI paints in call
		// order, so a button appears above a lock image wherever their rectangles overlap.
		GUI.Box(LvlTwopos, string.Empty, levelTwoLock);
		GUI.Box(LvlThreepos, string.Empty, levelThreeLock);
		GUI.Box(LvlFourpos, string.Empty, levelFourLock);
		GUI.Box(LvlFivepos, string.Empty, levelFiveLock);
		GUI.Box(LvlSixpos, string.Empty, levelSixLock);
		GUI.Box(LvlSevenpos, string.Empty, levelSevenLock);
		GUI.Box(LvlEightpos, string.Empty, levelEightLock);
		GUI.Box(LvlNinepos, string.Empty, levelNineLock);
		GUI.Box(LvlTenpos, string.Empty, levelTenLock);

		GUI.Box(p1_pos,string.Empty, point1);
		GUI.Box(p2_pos,string.Empty, point2);
		GUI.Box(p3_pos,string.Empty, point3);
		GUI.Box(p4_pos,string.Empty, point4);
		GUI.Box(p5_pos,string.Empty, point5);
		GUI.Box(p6_pos,string.Empty, point6);
		GUI.Box(p7_pos,string.Empty, point7);
		GUI.Box(p8_pos,string.Empty, point8);
		GUI.Box(p9_pos,string.Empty, point9);
		GUI.Box(p10_pos,string.Empty, point10);

		// PlayerPrefs.GetInt returns 0 for a missing key, so on a fresh install this check and the
		// eight after it fail and levels 2 to 10 stay locked; MissionComplete.Next_Level writes
		// the matching value, such as "LevelTwo" = 2, when the previous level is finished.
		if(PlayerPrefs.GetInt("LevelTwo") == 2){
			b2_pos.width = 181;
			level2 = "";
		}else{
			// A zero width leaves the button with no clickable area, and 181 restores it; because
			// the width is rewritten on every pass, the inspector widths of b2_pos to b10_pos are
			// always replaced by one of these two values.
			b2_pos.width = 0;
			// This string is passed as the button's label in the chain below, and an unlocked
			// level gets an empty label.
			level2 = "Locked";

		}
		if(PlayerPrefs.GetInt("LevelThree") == 3){
			b3_pos.width = 181;
			level3 = "";

		}else{
			b3_pos.width = 0;
			level3 = "Locked";
		}
		if(PlayerPrefs.GetInt("LevelFour") == 4){
			b4_pos.width = 181;
			level4 = "";
			
		}else{
			b4_pos.width = 0;
			level4 = "Locked";
		}
		if(PlayerPrefs.GetInt("LevelFive") == 5){
			b5_pos.width = 181;
			level5 = "";
			
		}else{
			b5_pos.width = 0;
			level5 = "Locked";
		}
		if(PlayerPrefs.GetInt("LevelSix") == 6){
			b6_pos.width = 181;
			level6 = "";
			
		}else{
			b6_pos.width = 0;
			level6 = "Locked";
		}
		if(PlayerPrefs.GetInt("LevelSeven") == 7){
			b7_pos.width = 181;
			level7 = "";
			
		}else{
			b7_pos.width = 0;
			level7 = "Locked";
		}
		if(PlayerPrefs.GetInt("LevelEight") == 8){
			b8_pos.width = 181;
			level8 = "";
		
		}else{
			b8_pos.width = 0;
			level8 = "Locked";
		}
		if(PlayerPrefs.GetInt("LevelNine") == 9){
			b9_pos.width = 181;
			level9 = "";
			
		}else{
			b9_pos.width = 0;
			level9 = "Locked";
		}
		if(PlayerPrefs.GetInt("LevelTen") == 10){
			b10_pos.width = 181;
			level10 = "";
			
		}else{
			b10_pos.width = 0;
			level10 = "Locked";
		}
		
		// Only the first button that reports a click in this pass runs its branch, and the buttons
		// after it are not drawn for that event.
		if(GUI.Button(b1_pos, string.Empty, lvl1_btn)){
			GetComponent<AudioSource>().PlayOneShot(buttonsound);
			StartCoroutine(LoadLevel1());
		}else if(GUI.Button(b2_pos, level2, lvl2_btn)){
			GetComponent<AudioSource>().PlayOneShot(buttonsound);
			StartCoroutine(LoadLevel2());
		}else if(GUI.Button(b3_pos, level3, lvl3_btn)){
			GetComponent<AudioSource>().PlayOneShot(buttonsound);
			StartCoroutine(LoadLevel3());
		}else if(GUI.Button(b4_pos, level4, lvl4_btn)){
			GetComponent<AudioSource>().PlayOneShot(buttonsound);
			StartCoroutine(LoadLevel4());
		}else if(GUI.Button(b5_pos, level5, lvl5_btn)){
			GetComponent<AudioSource>().PlayOneShot(buttonsound);
			StartCoroutine(LoadLevel5());
		}else if(GUI.Button(b6_pos, level6, lvl6_btn)){
			GetComponent<AudioSource>().PlayOneShot(buttonsound);
			StartCoroutine(LoadLevel6());
		}else if(GUI.Button(b7_pos, level7, lvl7_btn)){
			GetComponent<AudioSource>().PlayOneShot(buttonsound);
			StartCoroutine(LoadLevel7());
		}else if(GUI.Button(b8_pos, level8, lvl8_btn)){
			GetComponent<AudioSource>().PlayOneShot(buttonsound);
			StartCoroutine(LoadLevel8());
		}else if(GUI.Button(b9_pos, level9, lvl9_btn)){
			GetComponent<AudioSource>().PlayOneShot(buttonsound);
			StartCoroutine(LoadLevel9());
		}else if(GUI.Button(b10_pos, level10, lvl10_btn)){
			GetComponent<AudioSource>().PlayOneShot(buttonsound);
			StartCoroutine(LoadLevel10());
		}else if(GUI.Button(mm_pos, string.Empty, MainMenu_btn)){
			// WaitForSeconds counts scaled time, so with Time.timeScale at 0 the 1.2 s wait in
			// MainMenu would never end; setting it to 1 first lets the wait finish.
			Time.timeScale = 1;
			GetComponent<AudioSource>().PlayOneShot(buttonsound);
			StartCoroutine(MainMenu());
		}
	}
	
	IEnumerator LoadLevel1 ()
	{
		// The menu stays up during this 1.2 s wait while the button sound plays.
		yield return new WaitForSeconds(1.2f);
		// The loading object is shown before the asynchronous load starts, so it is visible while
		// the scene loads.
		Loadingmenu.SetActive(true);
		Application.LoadLevelAsync("L01");
		// Deactivating this GameObject stops its OnGUI, so the buttons disappear; it is the last
		// step because deactivation also halts coroutines running on this object.
		gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Same steps as LoadLevel1 with scene "L02"; LoadLevel3 to LoadLevel10 follow the same pattern
	/// through "L10".
	/// </summary>
	IEnumerator LoadLevel2 ()
	{
		yield return new WaitForSeconds(1.2f);
		Loadingmenu.SetActive(true);
		Application.LoadLevelAsync("L02");
		gameObject.SetActive(false);
		
	}
	
	IEnumerator LoadLevel3 ()
	{
		yield return new WaitForSeconds(1.2f);
		Loadingmenu.SetActive(true);
		Application.LoadLevelAsync("L03");
		gameObject.SetActive(false);
		
	}

	IEnumerator LoadLevel4 ()
	{
		yield return new WaitForSeconds(1.2f);
		Loadingmenu.SetActive(true);
		Application.LoadLevelAsync("L04");
		gameObject.SetActive(false);
		
	}

	IEnumerator LoadLevel5 ()
	{
		yield return new WaitForSeconds(1.2f);
		Loadingmenu.SetActive(true);
		Application.LoadLevelAsync("L05");
		gameObject.SetActive(false);
		
	}

	IEnumerator LoadLevel6 ()
	{
		yield return new WaitForSeconds(1.2f);
		Loadingmenu.SetActive(true);
		Application.LoadLevelAsync("L06");
		gameObject.SetActive(false);
		
	}

	IEnumerator LoadLevel7 ()
	{
		yield return new WaitForSeconds(1.2f);
		Loadingmenu.SetActive(true);
		Application.LoadLevelAsync("L07");
		gameObject.SetActive(false);

		}
	
	IEnumerator LoadLevel8 ()
	{
		yield return new WaitForSeconds(1.2f);
		Loadingmenu.SetActive(true);
		Application.LoadLevelAsync("L08");
		gameObject.SetActive(false);

		}

	IEnumerator LoadLevel9 ()
	{
		yield return new WaitForSeconds(1.2f);
		Loadingmenu.SetActive(true);
		Application.LoadLevelAsync("L09");
		gameObject.SetActive(false);
		
	}

	IEnumerator LoadLevel10 ()
	{
		yield return new WaitForSeconds(1.2f);
		Loadingmenu.SetActive(true);
		Application.LoadLevelAsync("L10");
		gameObject.SetActive(false);
		
	}

	IEnumerator MainMenu ()
	{
		yield return new WaitForSeconds(1.2f);
		// Loads "Menu" synchronously, unlike the level coroutines, which load asynchronously.
		Application.LoadLevel("Menu");
		gameObject.GetComponent<AudioListener>().enabled = false;

		
	}
}
