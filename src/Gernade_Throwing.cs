/*
 * Lets a UI event start the grenade throw through player's player_button_controls component.
 */
using UnityEngine;

public class Gernade_Throwing : MonoBehaviour {

	public GameObject player;
	
	void Start () {
		
		
	
}
	
	void Update () {
		
	}
	
	public void Call_gernade(){
		
		player.GetComponent<player_button_controls>().Gernade();
		
		
	}
}
