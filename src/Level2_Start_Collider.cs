using UnityEngine;

public class Level2_Start_Collider : MonoBehaviour {

	public GameObject Defensive_Enemies_Area2;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(){
		
		// Any collider entering this trigger activates the enemies.
		Defensive_Enemies_Area2.SetActive(true);

	}
	
}
