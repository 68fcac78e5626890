/*
 * Runs a main menu. Start reads saved progress from PlayerPrefs to hide lock overlays on level
 * buttons, then starts Heyzap and fetches its incentivized and video ads. The public methods are
 * button handlers that open or close panels, switch sound, open links and load level scenes. Menu
 * state is simply which panel GameObjects are active, changed through SetActive. Most handlers
 * also show a Heyzap interstitial or incentivized ad, and fetch a new incentivized ad when none is
 * ready.
 */
using UnityEngine;
using Heyzap;
using StartApp;

public class MyMainMenu : MonoBehaviour {

		public GameObject ExitPanel;
		public GameObject BackPanel;
		public GameObject LoadLevelPanel;
		public GameObject SoundOnButton;
		public GameObject SoundOffButton;
		public GameObject TutorialPanel;
		public GameObject LevelMenuPanel;
		public GameObject LevelMenu1,LevelMenu2;
		/// <summary>
		/// Index i holds the lock for level i+1. Start only clears indices 1 to 9, so index 0, the
		/// first level's lock, keeps whatever state the scene gives it.
		/// </summary>
		public GameObject[] btnLock = new GameObject[10];
	
	void Start(){
				// A lock is cleared only when its key holds that level's own number, for example
				// "LevelThree" must equal 3. A missing key reads as 0, so the lock stays shown.
				if (PlayerPrefs.GetInt ("LevelTwo") == 2) { btnLock [1].SetActive (false); }	
				if (PlayerPrefs.GetInt ("LevelThree") == 3) { btnLock [2].SetActive (false); }
				if (PlayerPrefs.GetInt ("LevelFour") == 4) { btnLock [3].SetActive (false); }	
				if (PlayerPrefs.GetInt ("LevelFive") == 5) { btnLock [4].SetActive (false); }
				if (PlayerPrefs.GetInt ("LevelSix") == 6) { btnLock [5].SetActive (false); }	
				if (PlayerPrefs.GetInt ("LevelSeven") == 7) { btnLock [6].SetActive (false); }
				if (PlayerPrefs.GetInt ("LevelEight") == 8) { btnLock [7].SetActive (false); }	
				if (PlayerPrefs.GetInt ("LevelNine") == 9) { btnLock [8].SetActive (false); }
				if (PlayerPrefs.GetInt ("LevelTen") == 10) { btnLock [9].SetActive (false); }	

				//For Heyzap Setup
				HeyzapAds.Start ("YOUR_HEYZAP_PUBLISHER_ID", 0);
				HZIncentivizedAd.Fetch ();
				HZVideoAd.Fetch ();
			}

		void Update(){
				// Escape only opens the exit panel. Closing it again is done by btnNo.
				if (Input.GetKeyDown (KeyCode.Escape)) {
						ExitPanel.SetActive (true);
					}
			}

		public void exitPanel(){
				ExitPanel.SetActive (true);
			}

		public void btnYes(){ Application.Quit();
			if (HZIncentivizedAd.IsAvailable ()) {
				HZIncentivizedAd.Show();
			}
			else {
				HZIncentivizedAd.Fetch ();
			}

			}
		/// <summary>
		/// Declining the exit hides the panel and then shows an interstitial ad.
		/// </summary>
		public void btnNo(){ ExitPanel.SetActive(false);
			HZInterstitialAd.Show ();
			}

		//Back to Home Screen
		public void backPanel(){
				BackPanel.SetActive (true);
			}

		/// <summary>
		/// Confirming returns to the home screen by hiding both the level menu and this
		/// confirmation panel.
		/// </summary>
		public void backYes(){ 
				LevelMenuPanel.SetActive(false);
				BackPanel.SetActive(false);
				HZInterstitialAd.Show ();
			}

		public void backNo(){ BackPanel.SetActive(false);
			HZInterstitialAd.Show ();
			}

		public void btnSound(){
				// Each press swaps which sound button is visible, and the volume follows the
				// branch taken. If the On button was active the listener volume becomes 1,
				// otherwise it becomes 0, which mutes all audio.
				if (SoundOnButton.active) {
						SoundOnButton.SetActive (false);
						SoundOffButton.SetActive (true);
						AudioListener.volume = 1;
					} else {
						SoundOnButton.SetActive (true);
						SoundOffButton.SetActive (false);
						AudioListener.volume = 0;
					}
			}

		//For Tutorial
		public void btnTutorialOn(){
				TutorialPanel.SetActive (true);
			}

		public void btnTutorialOff(){
				TutorialPanel.SetActive(false);	
			}

		//For level Selection
		public void LevelSelection(){
				// The two level pages alternate, so whichever is inactive gets shown. If neither
				// is active, the else branch shows LevelMenu1.
				if(LevelMenu1.active)
				{
					LevelMenu1.SetActive(false);
					LevelMenu2.SetActive(true);	
				}

				else
				{
					LevelMenu2.SetActive(false);
					LevelMenu1.SetActive(true);	
				}
			
			}

		public void btnPlay(){
				LevelMenuPanel.SetActive(true);
			}

		/// <summary>
		/// The link comes from the argument set on the button, so one handler can serve any
		/// address.
		/// </summary>
		public void btnRate(string link){
				Application.OpenURL (link);
			}

		public void btnMore(string link){
				Application.OpenURL (link);
			}

		public void LevelMenuPanelOff(){
				LevelMenuPanel.SetActive (false);
			}
		public void Loadlevel1(){
				// The loading panel is shown before scene L01 is requested by name. Loadlevel2
				// through Loadlevel10 repeat the same steps for L02 to L10.
				LoadLevelPanel.SetActive (true);
				Application.LoadLevel ("L01");
			// When no incentivized ad is ready, Fetch requests one for a later call and nothing is
			// shown now.
			if (HZIncentivizedAd.IsAvailable ()) {
						HZIncentivizedAd.Show ();
				}
				else {
						HZIncentivizedAd.Fetch ();
				}				
			}

		public void Loadlevel2(){
				LoadLevelPanel.SetActive (true);
				Application.LoadLevel ("L02");
			if (HZIncentivizedAd.IsAvailable ()) {
						HZIncentivizedAd.Show ();
				}
				else {
						HZIncentivizedAd.Fetch ();
				}				
			}

		public void Loadlevel3(){
				LoadLevelPanel.SetActive (true);
				Application.LoadLevel ("L03");
			if (HZIncentivizedAd.IsAvailable ()) {
						HZIncentivizedAd.Show ();
				}
				else {
						HZIncentivizedAd.Fetch ();
				}				
			}

		public void Loadlevel4(){
				LoadLevelPanel.SetActive (true);
				Application.LoadLevel ("L04");
			if (HZIncentivizedAd.IsAvailable ()) {
						HZIncentivizedAd.Show ();
				}
				else {
						HZIncentivizedAd.Fetch ();
				}				
			}

		public void Loadlevel5(){
				LoadLevelPanel.SetActive (true);
				Application.LoadLevel ("L05");
			if (HZIncentivizedAd.IsAvailable ()) {
						HZIncentivizedAd.Show ();
				}
				else {
						HZIncentivizedAd.Fetch ();
				}				
			}

		public void Loadlevel6(){
				LoadLevelPanel.SetActive (true);
				Application.LoadLevel ("L06");
			if (HZIncentivizedAd.IsAvailable ()) {
						HZIncentivizedAd.Show ();
				}
				else {
						HZIncentivizedAd.Fetch ();
				}				
			}

		public void Loadlevel7(){
				LoadLevelPanel.SetActive (true);
				Application.LoadLevel ("L07");
			if (HZIncentivizedAd.IsAvailable ()) {
						HZIncentivizedAd.Show ();
				}
				else {
						HZIncentivizedAd.Fetch ();
				}				
			}

		public void Loadlevel8(){
				LoadLevelPanel.SetActive (true);
				Application.LoadLevel ("L08");
			if (HZIncentivizedAd.IsAvailable ()) {
						HZIncentivizedAd.Show ();
				}
				else {
						HZIncentivizedAd.Fetch ();
				}				
			}

		public void Loadlevel9(){
				LoadLevelPanel.SetActive (true);
				Application.LoadLevel ("L09");
			if (HZIncentivizedAd.IsAvailable ()) {
						HZIncentivizedAd.Show ();
				}
				else {
						HZIncentivizedAd.Fetch ();
				}				
			}

		public void Loadlevel10(){
				LoadLevelPanel.SetActive (true);
				Application.LoadLevel ("L10");
			if (HZIncentivizedAd.IsAvailable ()) {
						HZIncentivizedAd.Show ();
				}
				else {
						HZIncentivizedAd.Fetch ();
				}				
			}

	}
