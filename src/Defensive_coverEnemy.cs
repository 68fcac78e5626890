/*
 * Drives an enemy that runs straight to its Cover object and then fires at the player from there
 * in a timed loop. Update translates it toward the cover at 6 units per second until it is within
 * 0.5 units, and faces the player after that. It also spawns and moves bullets while shootflag is
 * set and strafes while Left or Right is set. After each firing spell, StandWait either strafes
 * along cover tagged Pillar or crouches behind other cover. The matching coroutine chain then
 * calls Fire again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class Defensive_coverEnemy : MonoBehaviour {
	public static NavMeshAgent AIpath;
	public GameObject Cover, Player, Gun, Bullet, BulletClone, Muzzle;
	private GameObject BulletPostion, Playerbody;
    public AudioClip FireSound;
	public BoxCollider body;
	public SphereCollider head;
	private RaycastHit front;
	private float Distance;
	private bool firsttime = true,Firecheck = true,shootflag,bulletflag = true,MoveCheck = true, reached;
	public bool Left = false, Right= false;
	private int fire;
	public float FireTime = 1;

	// Use this for initialization
	void Start () {
		Player = GameObject.Find ("Player");
		BulletPostion = Gun;
		Playerbody = GameObject.Find ("body");
	}
	
	// Update is called once per frame
	void Update () {
		BulletPostion.transform.LookAt (Playerbody.transform);
		Distance = Vector3.Distance (Cover.transform.position, this.transform.position);
			// reached latches the first time the enemy gets within 0.5 units, so later strafing
			// away from the cover never sends it running back.
			if (!reached) {
				if (Distance > 0.5) {
					transform.Translate (Vector3.forward * Time.deltaTime * 6);
					GetComponent<Animation> ().Play ("Run");
					this.transform.LookAt (Cover.transform);

				


				} else {
					transform.LookAt (Player.transform);
					reached = true;
					// Firecheck blocks this branch after the first Fire, and from then on only the
					// coroutine chains call Fire.
					if (Firecheck) {
						Fire ();
						shootflag = true;
					}


				}

		}else{
			transform.LookAt (Player.transform);

		}
		if(shootflag)
		{
                // At most one bullet exists at a time. bulletflag blocks new shots until
                // WaitForBullet destroys the current bullet 1.5 s later, and StandWait also
                // destroys it when a firing spell ends.
                if (bulletflag)
                {
                    GetComponent<AudioSource> ().PlayOneShot (FireSound);
                    BulletClone = Instantiate(Bullet, BulletPostion.transform.position, BulletPostion.transform.rotation);
                    Instantiate(Muzzle, BulletPostion.transform.position, BulletPostion.transform.rotation);

                    bulletflag = false;
			StartCoroutine (WaitForBullet ());
			}
			if (BulletClone) {
				BulletClone.transform.Translate (Vector3.forward * Time.deltaTime * 40.0f);
			}
			else{
				
				Destroy (BulletClone);
			}
			}
		// Strafing runs at 1 unit per second every frame until Fire clears both flags.
		if (Left) {
			this.transform.Translate (Vector3.right * Time.deltaTime * 1);

		}
		if (Right){
			this.transform.Translate (Vector3.left * Time.deltaTime * 1);

		} 
	}
	private void Fire()
	{
		Left = false;
		Right = false;
		// Shoot also schedules ShootAttackTime, which sets shootflag true again one second later.
		Shoot ();
		GetComponent<Animation> ().wrapMode = WrapMode.Loop;
		GetComponent<Animation> () ["Fire_standing"].speed = 1;
		GetComponent<Animation> ().Play ("Fire_standing");
		Firecheck = false;
		StartCoroutine (StandWait ());

	}
	IEnumerator StandWait()
	{
		yield return new WaitForSeconds (FireTime);

		// A cover tagged Pillar leads to a 2 s strafe and then Fire. Any other cover leads to a
		// crouch, a 3 s squat and standing up before Fire.
		if (Cover.tag == "Pillar") {
			Move ();
			Destroy (BulletClone);
		} else {
			Sitting ();
			Destroy (BulletClone);
		}
		shootflag = false;
	}
	private void Sitting()
	{
		
		GetComponent<Animation> ().wrapMode = WrapMode.Once;
		GetComponent<Animation> ().Play ("From_standing_to_squat");
		StartCoroutine (SittingWait ());
		// The body box and head sphere shrink and drop to match the squat pose, and Standing
		// restores the taller values.
		body.size = new Vector3 (0.79f, 0.94f, 0.7f);
		body.center = new Vector3 (0, 0.58f, 0.15f);
		head.center = new Vector3 (-0.03f, -0.14f, 0.2f);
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
	private void Move()
	{
		// MoveCheck toggles on every call. At a cover named Left the enemy alternates a left
		// strafe with a right one, and at a cover named Right the reverse, so it swings out and
		// back. Any other name sets no strafe flag.
		if (Cover.name == "Left") {
			if (MoveCheck) {
				Left = true;
				GetComponent<Animation> ().Play ("Moving_left");
				MoveCheck = false;
			} else {
				Right = true;
				GetComponent<Animation> ().Play ("Moving_right");
				MoveCheck = true;
			}
		} else if (Cover.name == "Right") {
			if (MoveCheck) {
				Right = true;
				GetComponent<Animation> ().Play ("Moving_right");
				MoveCheck = false;
			} else {
				Left = true;
				GetComponent<Animation> ().Play ("Moving_left");
				MoveCheck = true;
			}
		}
			
		StartCoroutine (MovingTime ());
	}
	IEnumerator MovingTime()
	{

			yield return new WaitForSeconds (2);
			Fire ();
			shootflag = true;
				
	}
	private void Standing()
	{
		
		GetComponent<Animation> ().wrapMode = WrapMode.Once;
		GetComponent<Animation> ().Play ("From_squat_to_standing");
		StartCoroutine (StandingWait ());
		body.size = new Vector3 (0.79f, 1.46f, 0.7f);
		body.center = new Vector3 (0, 0.88f, 0.15f);
		head.center = new Vector3 (0.03f, -0.14f, 0.76f);
	}
	IEnumerator StandingWait()
	{
		yield return new WaitForSeconds (0.95f);
		Fire ();
		shootflag = true;

	}
	private void Shoot()
	{

		StartCoroutine (ShootAttackTime ());
		shootflag = false;

	}
	IEnumerator ShootAttackTime()
	{
		yield return new WaitForSeconds (1);
		// fire counts up to 5 and then wraps back to 0.
		if (fire == 5) {
			fire = 0;
           
        } else {
			
           
            fire += 1;
		}
		shootflag = true;

	}

		IEnumerator WaitForBullet(){
			yield return new WaitForSeconds (1.5f);
			bulletflag = true;
			Destroy (BulletClone);
		}
}
