using UnityEngine;

public class heli_back_rotar : MonoBehaviour {

	// Use this for initialization
	void Start () {

        // Plays the rotor clip once at start; looping depends on the clip's wrap mode.
        gameObject.GetComponent<Animation>().Play("Heli_back_rotor");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
