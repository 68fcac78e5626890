using UnityEngine;

public class Level2_Complete : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		print (kills);
	}
	
	/// <summary>
	/// Static, so it is shared by every instance and keeps its count across scene loads.
	/// </summary>
	public static int kills = 0;

	// Select screen native width and height
	float native_width = 1280; 
	float native_height = 800;

	//To activate GameObj
	public GameObject NextMenu;

	void OnTriggerEnter(){
	
		// Needs exactly 12 kills when the trigger is entered; any other count does nothing.
		if (kills == 12) {
			PlayerPrefs.SetInt("level3", 3);
			NextMenu.SetActive(true);
		}
		
	}
}
