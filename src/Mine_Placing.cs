using UnityEngine;

/// <summary>
/// Forwards a UI call to the player's mine action.
/// </summary>
public class Mine_Placing : MonoBehaviour {

	public GameObject player;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void Call_Mine ()
	{
		// Requires the player object to have a player_button_controls component.
		player.GetComponent<player_button_controls>().Mine ();
		
	}
}
