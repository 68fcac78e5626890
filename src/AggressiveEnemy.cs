/*
 * Runs an enemy that chases and shoots the player by turning and translating itself rather than
 * following a navigation path. It faces the player every frame, moves forward while run is set,
 * and fires bullets that it moves by hand. Start takes control from any Enemy_Main_AI on the
 * object. It then begins a loop in which RunAttack and StandAttack call each other through timed
 * coroutines, alternating between running fire and standing fire.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class AggressiveEnemy : MonoBehaviour {
	public static bool hit = false;
	public GameObject player;
	public GameObject frontcollision;
	public GameObject Gun;
	public GameObject Bullet;
	public GameObject BulletClone;
	public GameObject Muzzle;
	private GameObject Playerbody;
	private GameObject BulletPostion;
	public Camera eyes;
	private RaycastHit front;
	private NavMeshAgent Ai;
	public float runtime,standTime;
	private bool conditioncheck = true,shootflag = true,run,bulletflag = true,frontcollisondetect;
	private int runcheck,fire;
	public AudioClip FireSound;


	// Use this for initialization
	void Start () {
		player = GameObject.Find ("Player");

		// Stopping Enemy_Main_AI's coroutines and disabling it and the eyes camera leaves this
		// script as the only driver of the enemy.
		if (gameObject.GetComponent<Enemy_Main_AI> ()) {
			gameObject.GetComponent<Enemy_Main_AI> ().StopAllCoroutines ();
			gameObject.GetComponent<Enemy_Main_AI> ().enabled = false;
			eyes.enabled = false;
		}
		BulletPostion = Gun;
		Aggressive ();
		Playerbody = GameObject.Find ("body");
	}
	
	// Update is called once per frame
	void Update () {
			// Facing the player each frame is what makes the forward Translate in the run branch
			// close in on them.
			this.transform.LookAt (player.transform);
		BulletPostion.transform.LookAt (Playerbody.transform);
		if (shootflag) {
			// One bullet and one muzzle flash spawn at the gun. bulletflag then blocks further
			// shots until WaitForBullet destroys that bullet 0.6 s later. Meanwhile the live
			// bullet moves 40 units per second along its own forward axis.
			if(bulletflag){
				GetComponent<AudioSource> ().PlayOneShot (FireSound);
				BulletClone = Instantiate (Bullet, BulletPostion.transform.position, BulletPostion.transform.rotation);
				Instantiate (Muzzle, BulletPostion.transform.position, BulletPostion.transform.rotation);
				bulletflag = false;
				StartCoroutine (WaitForBullet ());
			}
			if (BulletClone) {
				BulletClone.transform.Translate (Vector3.forward * Time.deltaTime * 40.0f);
			}
		}
		if (run) {
			transform.Translate (Vector3.forward * Time.deltaTime * 3);
		}
		

	





	}
	private void Aggressive()
	{
		if (gameObject.GetComponent<Enemy_Main_AI> ()) {
			gameObject.GetComponent<Enemy_Main_AI> ().enabled = false;

		}
		RunAttack ();



	}
	private void check()
	{
		if (frontcollisondetect) {
			StandAttack ();


		} else {
			RunAttack ();
		}
	}
	private void RunAttack()
	{
		// Farther than 8 units, the enemy runs for runtime seconds and then stands. Within 8
		// units, it stands at once.
		if (Vector3.Distance (transform.position, player.transform.position) > 8.0f) {
			run = true;
			GetComponent<Animation> ().Play ("Fire_Runing");
			runcheck += 1;
			StartCoroutine (RunAttackTime ());
		} else {
			StandAttack ();
		}
	}
	IEnumerator RunAttackTime()
	{
		yield return new WaitForSeconds (runtime);
		conditioncheck = true;

		StandAttack ();
	}
	private void StandAttack()
	{
		run = false;
		GetComponent<Animation> () ["Fire_standing"].speed = 2.5f;
		GetComponent<Animation> ().Play ("Fire_standing");
			// The loop back to RunAttack after standTime starts only while
			// Enemy_Front_Collision.front_flag is false. Otherwise the enemy stays in standing
			// fire and no further run is scheduled.
			if (!Enemy_Front_Collision.front_flag) {
				StartCoroutine (StandAttackTime ());
			}





	}
	IEnumerator StandAttackTime()
	{
		yield return new WaitForSeconds (standTime);
		conditioncheck = true;
			RunAttack ();

	}
	private void Shoot()
	{
		
			StartCoroutine (ShootAttackTime ());
			shootflag = false;
		
	}
	IEnumerator ShootAttackTime()
	{
		yield return new WaitForSeconds (1f);
		// fire counts up to 5 and then wraps back to 0.
		if (fire == 5) {
			fire = 0;
		} else {
			fire += 1;
		}
		shootflag = true;

	}

	IEnumerator WaitForBullet(){
		yield return new WaitForSeconds (0.6f);
		bulletflag = true;
		Destroy (BulletClone);
	}
}
