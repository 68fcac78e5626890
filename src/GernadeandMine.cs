using UnityEngine;
using System.Collections;

public class GernadeandMine : MonoBehaviour {
	
	
	public Rigidbody gernade; //gernade object
	public AudioClip blast; //sound for blast
	
	void Start () {
	
			GernadeThrowing();
		
		// Runs after the launch velocity is set, so the throw begins in the spawn frame.
		StartCoroutine(WaitFor_T()); //delay before collider is triggered needed because when gernade is set at the player firetransform, collider triggered and it destroy itself when firing
	}
	


	void Update () {
	
		
	}
	
	void GernadeThrowing(){
		
		// Launches at 25 units per second along this object's facing at spawn.
		gernade.velocity=transform.forward*25; //throw gernade forward
		StartCoroutine(WaitFor());
		
	}
	
	/// <summary>
	/// Fuse of 3 seconds, counted from Start.
	/// </summary>
	IEnumerator WaitFor (){//after the time gernade starts exploding
		yield return new WaitForSeconds(3);
		GetComponent<AudioSource>().PlayOneShot(blast); //gernade should blast
		GetComponent<GernadeThrow>().enabled =true; //Enable other script for gernade behaviour such as kill radius
		
	}
	
	/// <summary>
	/// A zero wait still resumes on a later frame, so the collider stays a trigger through the
	/// spawn frame.
	/// </summary>
	IEnumerator WaitFor_T(){
		yield return new WaitForSeconds(0);
		GetComponent<Collider>().isTrigger=false;
		
	}
}
