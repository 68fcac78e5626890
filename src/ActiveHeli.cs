/*
 * Swaps between three helicopter objects. The first trigger entry replaces Heli1 with Heli2 and
 * enables HeliCollider. Once the Level1_complete kill count read from ColliderArea4 equals 21,
 * Heli3 replaces Heli2.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ActiveHeli : MonoBehaviour {

	public GameObject Heli1;
	public GameObject Heli2;
	public GameObject Heli3;
	public GameObject killer;
	public GameObject HeliCollider;

	private bool FirstTime;
	private bool Check;
	// Use this for initialization
	void Start () {


		killer = GameObject.Find ("ColliderArea4");
		FirstTime = true;
		Check = true;
	}
	
	// Update is called once per frame
	void Update () {
		if(Check)
		{
			// Check is cleared after the swap, so the count is polled every frame only until it
			// first equals 21.
			if(killer.GetComponent<Level1_complete>().kills == 21)
			{
				Heli2.SetActive (false);
				Heli3.SetActive (true);
				Check = false;
			}
		}
	}

	private void OnTriggerEnter()
	{
		if (FirstTime) {
			Heli2.SetActive (true);
			Heli1.SetActive (false);
			HeliCollider.SetActive (true);
			FirstTime = false;
			StartCoroutine (HeliGone ());

		}
	}


	IEnumerator HeliGone(){
		// Twenty seconds after the first trigger, Heli2's AudioSource is disabled while the object
		// itself stays active.
		yield return new WaitForSeconds (20);
		Heli2.GetComponent<AudioSource> ().enabled = false;
	}
}
