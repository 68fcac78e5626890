/*
 * Shows a tutorial screen with a button back to the main menu, scaling the GUI from a 1280x800
 * layout.
 */
using UnityEngine;
using System.Collections;

public class tutor : MonoBehaviour
{
	public GameObject menu;
	public GUIStyle tutorial;
	public Rect t_pos;
	public GUIStyle Back_btn;
	public Rect bb_pos;

	public float speed;
	public AudioClip buttonsound;

	private float native_width = 1280f;
	private float native_height = 800f;
		
	void Start () 
	{
	
	}
	
	void Update ()
	{
		// This runs every frame, so Back must deactivate this object before the menu can stay
		// visible.
		menu.SetActive (false);
	}
	void OnGUI( )
	{
		// On a 1920x1080 screen, rx is 1.5 and ry is 1.35.
		float rx = Screen.width / native_width;
		float ry = Screen.height / native_height;
		
		GUI.matrix = Matrix4x4.TRS (new Vector3(0,0,0), Quaternion.identity, new Vector3 (rx, ry, 1));
		GUI.Box (t_pos, string.Empty, tutorial);
		if (GUI.Button (bb_pos, "Main Menu", Back_btn)) 
		{
			GetComponent<AudioSource>().PlayOneShot(buttonsound);
			StartCoroutine(Back());
		}
	}
	IEnumerator Back() {
		yield return new WaitForSeconds (1f);

		menu.SetActive (true);
		gameObject.SetActive (false);
	}
}
