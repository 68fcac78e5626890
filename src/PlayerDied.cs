/*
 * Death screen. When Start runs, it plays the source's clip with the death clip layered on top,
 * hides the controls object, turns on this object's audio listener, and asks Chartboost to cache
 * an interstitial and a rewarded video. OnGUI draws two backgrounds plus restart and main-menu
 * buttons on an 800x480 layout scaled to the screen. Each button plays a click and, after 1.2
 * seconds, loads a scene and then shows a Heyzap ad or requests one. Time scale is not changed
 * here, so the delay runs at whatever scale is current.
 */
using UnityEngine;
using System.Collections;
using ChartboostSDK;

public class PlayerDied : MonoBehaviour {

    public GameObject Controls;

	public GUIStyle MainBackground;
	public Rect mbg_pos;
	public GUIStyle Background;
	public Rect bg_pos;
	public GUIStyle Restart_btn;
	public Rect rtb_pos;
	public GUIStyle MainMenu_btn;
	public Rect mm_pos;

	public AudioClip buttonsound;
	public AudioClip Death;
	private float native_width = 800;
	private float native_height = 480;

	void Start()
	{
		// Play starts the clip assigned to the source, and PlayOneShot then adds the death clip
		// over it instead of replacing it.
		GetComponent<AudioSource> ().Play ();
        Controls.SetActive(false);
		GetComponent<AudioSource> ().PlayOneShot (Death);
		gameObject.GetComponent<AudioListener>().enabled=true;
        Chartboost.cacheInterstitial(CBLocation.HomeScreen);
        Chartboost.cacheRewardedVideo(CBLocation.HomeScreen);
	}
	void Update()
	{
	}
	void OnGUI()
	{
		// On a 1600x960 screen rx = ry = 2, so a Rect given as (100, 50, 200, 80) is drawn at
		// (200, 100, 400, 160).
		float rx = Screen.width / native_width;
        float ry = Screen.height / native_height;
        GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(rx, ry, 1));

        GUI.Box(mbg_pos, string.Empty, MainBackground);
        GUI.Box(bg_pos, string.Empty, Background);

        if (GUI.Button(rtb_pos, string.Empty, Restart_btn))
		{
			GetComponent<AudioSource> ().PlayOneShot (buttonsound);
            StartCoroutine(RestartLevel());
		}
		else if (GUI.Button(mm_pos, string.Empty, MainMenu_btn))
		{
			GetComponent<AudioSource> ().PlayOneShot (buttonsound);
            StartCoroutine(MainMenu());
		}
	}
	IEnumerator RestartLevel()
	{
		yield return new WaitForSeconds (1.2f);
        // Scene names map to build indices here: "L07" reloads build index 7. An unlisted scene
        // name loads nothing but still reaches the ad step below.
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
        // If a rewarded ad is ready it is shown; otherwise one is requested so a later call may
        // find it ready.
        if (Heyzap.HZIncentivizedAd.IsAvailable())
        {
            Heyzap.HZIncentivizedAd.Show();
        }
        else
        {
            Heyzap.HZIncentivizedAd.Fetch();
        }
	}
	IEnumerator MainMenu()
	{
		yield return new WaitForSeconds (1.2f);
		Application.LoadLevel ("MainMenu");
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
