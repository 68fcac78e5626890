/*
 * Draws the main menu laid out at 1280x800, with play, rate, more-games and sound-toggle buttons,
 * and handles Escape. The sound toggle is two buttons, and at any moment one of them has zero
 * size. Start chooses which one from the global AudioListener.volume, and each click mutes or
 * unmutes and swaps the two sizes. Play shows the level menu after 1 s, and the rate and
 * more-games buttons open web pages after 1 s.
 */
using UnityEngine;
using System.Collections;

public class Main_MenuCameraControl : MonoBehaviour {

	public GameObject level_Menu;
	public GameObject Tutorial_Menu;
	public GameObject Sounds;
	public GameObject exit;
	
	// Background Styling
	public GUIStyle Background;
	public Rect bg_pos;

	// Title Background Styling
	public GUIStyle Title;
	public Rect t_pos;
	
	// Play Button Styling
	public GUIStyle Play_btn;
	public Rect pb_pos;
	
	// Rate Us Button Styling
	public GUIStyle RateUs_btn;
	public Rect rs_pos;

	public GUIStyle Sound_btn;
	public Rect sb_pos;

	public GUIStyle SoundOff_btn;
	public Rect sbo_pos;

	// More Games Button Styling
	public GUIStyle MoreGames_btn;
	public Rect mgb_pos;
	private int checkcamera = 1;
	private bool s_check = true;
	private int check;
	private int check2;
	private int ab_check;


	public AudioClip buttonsound;

	private float native_width = 1280;
	private float native_height = 800;
	// Use this for initialization
	void Start () {
		// Only volumes of exactly 0 or 1 are handled; any other value leaves both toggles at their
		// inspector sizes.
		if(AudioListener.volume == 0){

			sb_pos.width = 0;
			sb_pos.height = 0;
			sbo_pos.width = 360;
			sbo_pos.height = 117;
		}else if(AudioListener.volume == 1){
			sb_pos.width = 360;
			sb_pos.height = 117;
			sbo_pos.width = 0;
			sbo_pos.height = 0;

		}
	
		
	}
	
	// Update is called once per frame
	void Update () {


		

	}
	
	void OnGUI()
	{
		
		
		float rx = Screen.width / native_width;
		float ry = Screen.height / native_height;
		GUI.matrix = Matrix4x4.TRS (new Vector3(0,0,0), Quaternion.identity, new Vector3(rx,ry,1));
		GUI.Box (bg_pos, string.Empty, Background);
		GUI.Box (t_pos, string.Empty, Title);
		
		if(GUI.Button(pb_pos, string.Empty, Play_btn)){
			GetComponent<AudioSource>().PlayOneShot(buttonsound);
			StartCoroutine(LoadLevel());
		}
		else if(GUI.Button(rs_pos, string.Empty, RateUs_btn)){
			GetComponent<AudioSource>().PlayOneShot(buttonsound);
			StartCoroutine(RateUS());
		}
		else if(GUI.Button(sb_pos, string.Empty, Sound_btn)){

			// AudioListener.volume is a global setting, so muting here stays in effect across
			// scene loads for the rest of the session.
			AudioListener.volume = 0;
			sb_pos.width = 0;
			sb_pos.height = 0;
			sbo_pos.width = 360;
			sbo_pos.height = 117;

		}
		else if(GUI.Button(sbo_pos, string.Empty, SoundOff_btn)){
			
			AudioListener.volume = 1;
			sb_pos.width = 360;
			sb_pos.height = 117;
			sbo_pos.width = 0;
			sbo_pos.height = 0;

		}
		else if(GUI.Button(mgb_pos, string.Empty, MoreGames_btn)){
			GetComponent<AudioSource>().PlayOneShot(buttonsound);
			StartCoroutine(MoreGames());
		}else if(Input.GetKeyDown(KeyCode.Escape)){
				exit.SetActive(true);
				gameObject.SetActive(false);
		}


	}
	IEnumerator LoadLevel ()
	{
		yield return new WaitForSeconds(1f);
		// Only the level menu is activated; this object remains active.
		level_Menu.SetActive(true);
		
		
	}

	IEnumerator RateUS ()
	{
		yield return new WaitForSeconds(1f);
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.nornevio.modern.war.assasination");
		
	}
	IEnumerator MoreGames ()
	{
		yield return new WaitForSeconds(1f);
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Nornevio%20Studio&hl=en");
		

		

		
		
	}

}
