/*
 * Draws a yes/no quit prompt. Yes stores Menu=2 and quits; No shows menu and hides this object.
 */
using UnityEngine;

public class Exit : MonoBehaviour {

	public GameObject menu;
	
	public GUIStyle Background;
	public Rect bg_pos;
	
	public GUIStyle exit;
	public Rect e_pos;
	
	public GUIStyle yes;
	public Rect y_pos;
	
	public GUIStyle No;
	public Rect n_pos;
	
	float native_width = 1280;
	float native_height = 800;

	void Start () {
	
	}
	

	void Update () {
	
		// Forced off every frame while active. No's SetActive(true) holds only because this object
		// deactivates right after.
		menu.SetActive(false);
	}
	
	void OnGUI(){
		
		// Scales the 1280x800 layout; at 1920x1200, rx = ry = 1.5.
		float rx = Screen.width / native_width; //For screen resolution
		float ry = Screen.height / native_height;
		
		GUI.matrix = Matrix4x4.TRS (new Vector3 (0, 0, 0), Quaternion.identity, new Vector3 (rx, ry, 1)); //GUI Matrix
		
		GUI.Box(bg_pos,string.Empty,Background); //background box
		GUI.Box(e_pos,string.Empty,exit);   //exit box
		

		if(GUI.Button(y_pos,string.Empty,yes))  //Exit or not
		{
			
			PlayerPrefs.SetInt("Menu",2);
			Application.Quit();
			
		}
		
		else if(GUI.Button(n_pos,string.Empty,No))
		{
			menu.SetActive(true);
			gameObject.SetActive(false);
		}
		
	}
}
