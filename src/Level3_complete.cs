using UnityEngine;

public class Level3_complete : MonoBehaviour {

	// Use this for initialization
	void Start () {
		kills = 0; //a static outlives the last run of the level
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Static and shared across instances; it must be exactly 16 when the trigger is entered.
	/// </summary>
	public static int kills = 0;
	
	// Select screen native width and height
	float native_width = 1280; 
	float native_height = 800;
	
	//To activate GameObj
	public GameObject NextMenu;
	
	void OnTriggerEnter(){
		
		if (kills == 16) {
			// Saves level 4 as unlocked before showing the next menu.
			PlayerPrefs.SetInt("LevelFour", 4);
			NextMenu.SetActive(true);
		}
		
	}
}
