/*
 * Draws a pause overlay with resume, restart and main-menu buttons on an 800x480 layout stretched
 * to the screen. While this component is enabled, Update turns on this object's audio listener
 * each frame, keeps the player's button controls, crosshair and HUD off, and hides the on-screen
 * controls object. Every button sets time scale back to 1, plays a click, starts a delayed
 * coroutine, and shows or requests an ad. ResumeGame undoes what Update did and deactivates this
 * object. The other two coroutines load a scene instead.
 */
using UnityEngine;
using System.Collections;

public class PauseMenu : MonoBehaviour {

    public GameObject Player;
    public GameObject Player_Controls;

	public GUIStyle Background;
	public Rect bg_pos;
	public GUIStyle Resume_btn;
	public Rect rmb_pos;
	public GUIStyle Restart_btn;
	public Rect rtb_pos;
	public GUIStyle MainMenu_btn;
	public Rect mm_pos;

	
	public AudioClip buttonsound;
	/// <summary>
	/// All Rect fields are given in this layout size, and OnGUI scales from it to the real screen.
	/// </summary>
	private float native_width = 800;
	private float native_height = 480;

	void Start()
	{
        Heyzap.HZIncentivizedAd.Fetch ();
        Heyzap.HZVideoAd.Fetch ();
	}
	void Update()
	{
		// This runs every frame rather than once, so anything that turns these back on while
		// paused is switched off again on the next frame.
		gameObject.GetComponent<AudioListener>().enabled=true;
        Player.GetComponent<player_button_controls>().enabled = false;
        Player.GetComponent<vp_SimpleCrosshair>().enabled = false;
        Player.GetComponent<vp_SimpleHUD>().enabled = false;
        
        Player_Controls.SetActive(false);
	}
	void OnGUI()
	{
		// Screen.width is an int but native_width is a float, so this is float division. On a
		// 1600x960 screen rx = ry = 2, and a Rect at (100, 50, 200, 80) is drawn at (200, 100,
		// 400, 160).
		float rx = Screen.width / native_width;
        float ry = Screen.height / native_height;
        GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(rx, ry, 1));

        GUI.Box(bg_pos, string.Empty, Background);

        if (GUI.Button(rmb_pos, string.Empty, Resume_btn))
        {
            // Time scale is restored before the coroutine starts because WaitForSeconds counts
            // scaled time and would not finish while the game is paused at scale 0.
            Time.timeScale = 1;
			GetComponent<AudioSource> ().PlayOneShot (buttonsound);
            StartCoroutine(ResumeGame());
            Heyzap.HZInterstitialAd.Show();
           
        }
        else if (GUI.Button(rtb_pos, string.Empty, Restart_btn))
		{
            Time.timeScale = 1;
			GetComponent<AudioSource> ().PlayOneShot (buttonsound);
            StartCoroutine(RestartGame());
            if (Heyzap.HZIncentivizedAd.IsAvailable())
            {
                Heyzap.HZIncentivizedAd.Show();
            }
            else
            {
                Heyzap.HZIncentivizedAd.Fetch();
            }
           
		}
		else if (GUI.Button(mm_pos, string.Empty, MainMenu_btn))
		{
            Time.timeScale = 1;
			GetComponent<AudioSource> ().PlayOneShot (buttonsound);
            StartCoroutine(MainMenu());
            if (Heyzap.HZVideoAd.IsAvailable())
            {
                Heyzap.HZVideoAd.Show();
            }
            else
            {
                Heyzap.HZVideoAd.Fetch();
            }
		}
	}
	IEnumerator ResumeGame()
	{
		yield return new WaitForSeconds (0.1f);
        Player_Controls.SetActive(true);
        // Deactivating the object stops its coroutines, but the lines below still run in this same
        // step because nothing yields after this point.
        gameObject.SetActive(false);
        Player.GetComponent<player_button_controls>().enabled = true;
        Player.GetComponent<vp_SimpleCrosshair>().enabled = true;
        Player.GetComponent<vp_SimpleHUD>().enabled = true;
		gameObject.GetComponent<AudioListener>().enabled=false;
	}
	IEnumerator RestartGame()
	{
		yield return new WaitForSeconds (1.2f);
        // Scene names "L01" to "L10" map to build indices 1 to 10, so "L03" reloads index 3. Any
        // other scene name loads nothing.
        if (Application.loadedLevelName == "L01")
        {
            Application.LoadLevel(1);
        }
        else if (Application.loadedLevelName == "L02")
        {
            Application.LoadLevel(2);
        }
        else if (Application.loadedLevelName == "L03")
        {
            Application.LoadLevel(3);
        }
        else if (Application.loadedLevelName == "L04")
        {
            Application.LoadLevel(4);
        }
        else if (Application.loadedLevelName == "L05")
        {
            Application.LoadLevel(5);
        }
        else if (Application.loadedLevelName == "L06")
        {
            Application.LoadLevel(6);
        }
        else if (Application.loadedLevelName == "L07")
        {
            Application.LoadLevel(7);
        }
        else if (Application.loadedLevelName == "L08")
        {
            Application.LoadLevel(8);
        }
        else if (Application.loadedLevelName == "L09")
        {
            Application.LoadLevel(9);
        }
        else if (Application.loadedLevelName == "L10")
        {
            Application.LoadLevel(10);
        }
		gameObject.GetComponent<AudioListener>().enabled=false;
	}
	IEnumerator MainMenu()
	{
		yield return new WaitForSeconds (1.2f);
		Application.LoadLevel ("MainMenu");
		gameObject.GetComponent<AudioListener>().enabled=false;
	}
}
