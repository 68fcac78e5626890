using UnityEngine;

public class Level2_next_colliders : MonoBehaviour {

	public GameObject Enemies_Area2;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider Col){

		// Only an object named exactly "Player" triggers this.
		if (Col.gameObject.name == "Player") {

				Enemies_Area2.SetActive (true);
			}
	}
}
