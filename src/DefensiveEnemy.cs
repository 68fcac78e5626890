/*
 * Sends an enemy to the nearest of three cover points named point0 to point2 and then loops
 * through firing, crouching and standing once it is within half a unit. Start disables the
 * AggressiveEnemy and Enemy_Main_AI components, which must both be present, and picks the cover
 * point. Update steers through the shared EnemyLife.AIpath agent. A chain of coroutines runs the
 * stance cycle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class DefensiveEnemy : MonoBehaviour {

	
	private Transform destination;
	public GameObject[] cover;
	private float Distance,NearDistance;
	public GameObject Player;
	private bool firsttime = true,Firecheck = true;



	// Use this for initialization
	void Start () {
		gameObject.GetComponent<AggressiveEnemy> ().StopAllCoroutines ();
		gameObject.GetComponent<AggressiveEnemy> ().enabled = false;
		gameObject.GetComponent<Enemy_Main_AI> ().StopAllCoroutines ();
		gameObject.GetComponent<Enemy_Main_AI> ().enabled = false;
		cover =new GameObject[3];
		for (int i = 0; i <= 2; i++) {
			cover[i] = GameObject.Find ("point" + i);
			print (cover[i].ToString());
			Distance = Vector3.Distance (cover[i].transform.position, this.transform.position);

			// The first point seeds the minimum, and later points replace it only when strictly
			// closer, so ties keep the lower index. For example, distances 4, 2, 2 pick point1.
			if (i == 0) {
				NearDistance = Distance;
				destination = cover[i].transform;
			}
			else if(NearDistance > Distance) {
				NearDistance = Distance;
				destination = cover[i].transform;
			}


		}
	}
	
	// Update is called once per frame
	void Update () {
		if (Vector3.Distance (destination.position, this.transform.position) > 0.5) {
			
			// firsttime clears only when the x coordinates match exactly. Until then, the run
			// animation, the facing and SetDestination are reissued every frame.
			if (firsttime) {
				GetComponent<Animation> ().Play ("Run");
				this.transform.LookAt (destination);
				EnemyLife.AIpath.SetDestination (destination.position);
				print (destination.gameObject.name);
				if (transform.position.x == destination.transform.position.x) {
					if (transform.position.x == destination.transform.position.x) {
						firsttime = false;


					}
				}
			}
	
		} else {
			
			this.transform.LookAt (Player.transform);
			// Fire sets Firecheck false and nothing here sets it back, so Update starts the cycle
			// only once and the coroutines keep it going.
			if (Firecheck) {
				Fire ();
			}
		
		}
	}
	private void Fire()
	{
		GetComponent<Animation> ().wrapMode = WrapMode.Loop;
		GetComponent<Animation> ().Play ("Fire_standing");
		Firecheck = false;
		StartCoroutine (StandWait ());

	}
	/// <summary>
	/// One cycle is 5 s of firing, 1 s crouching down, 3 s looking around in a squat and 0.95 s
	/// standing up, then Fire again, about 9.95 s per loop.
	/// </summary>
	IEnumerator StandWait()
	{
		yield return new WaitForSeconds (5);
		Sitting ();
	}
	private void Sitting()
	{
		
		GetComponent<Animation> ().wrapMode = WrapMode.Once;
		GetComponent<Animation> ().Play ("From_standing_to_squat");
		StartCoroutine (SittingWait ());
	}
	IEnumerator SittingWait()
	{
		yield return new WaitForSeconds (1);
		Sit ();

	}
	private void Sit()
	{
		
		GetComponent<Animation> ().wrapMode = WrapMode.Loop;
		GetComponent<Animation> ().Play ("LookingAround_Squat");
		StartCoroutine (SitWait ());
	}
	IEnumerator SitWait()
	{
		yield return new WaitForSeconds (3);
		Standing ();
	}
	private void Standing()
	{
		
		GetComponent<Animation> ().wrapMode = WrapMode.Once;
		GetComponent<Animation> ().Play ("From_squat_to_standing");
		StartCoroutine (StandingWait ());
	}
	IEnumerator StandingWait()
	{
		yield return new WaitForSeconds (0.95f);
		Fire ();

	}
}
