using UnityEngine;

public class Level2_Complete : MonoBehaviour {

	// Use this for initialization
	void Start () {
		kills = 0; //a static outlives the last run of the level
	}
	
	// Update is called once per frame
	void Update () {

		print (kills);
	}
	
	/// <summary>
	/// Static, so it is shared by every instance; Start sets it back to 0 when the level starts.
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
			PlayerPrefs.SetInt("LevelThree", 3);
			NextMenu.SetActive(true);
		}
		
	}
}
