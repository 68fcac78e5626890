using UnityEngine;

public class Level1_defensiveEneimies : MonoBehaviour {

	public GameObject Defensive_Enemies_Area1;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Fires for any collider, not only the player.
	/// </summary>
	void OnTriggerEnter(){

		Defensive_Enemies_Area1.SetActive(true);

	}
}
