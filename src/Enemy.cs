using UnityEngine;
using System.Collections;

public class Enemy : MonoBehaviour { //For the enemy those fire at player

	/// <summary>
	/// A marker object. The enemy alerts when the player comes within 10 units of it, not of the
	/// enemy itself.
	/// </summary>
	public GameObject Alert; //Each enemy will have 3-4 children GO, when the trigger triggers the player will see it and alert
	public GameObject Player; //Get the player

	public int timetofire; //Minimum time the enemy should fire
	public int timetoRun; //Minimum time the enemy should run
	
	public float ForwardSpeed; //Running speed
	
	bool FireCheck; //Check if the enemy should fire
	bool RunCheck; //Check if the enemy should run
	
	Animator EnemyAnim; //Animator for enemy

	void Start () {

		// Replaces the inspector value, so the scene needs an object named "Player".
		Player= GameObject.Find("Player");	//Player
		EnemyAnim= gameObject.GetComponent<Animator>(); //Animator
		
	}
	

	void Update () {
		// The animator's Alert bool works as a latch, so Fire is called from here only once. The
		// cycle then keeps itself going.
		if(!EnemyAnim.GetBool("Alert")&&Vector3.Distance(Alert.transform.position,Player.transform.position)<10){ //if the enemy is not alert and the player is near the alert region
		EnemyAnim.SetBool("Alert",true); //make the enemy alert
			Fire(); //make the enemy fire
		}
		
		if(FireCheck){ //If the enemy should only fire
		gameObject.transform.LookAt(Player.transform);
		EnemyAnim.SetBool("Fire",true);
		
		}
		
		if(RunCheck) //If the enemy should run
		{
		gameObject.transform.LookAt(Player.transform);
		gameObject.transform.Translate(Vector3.forward*Time.deltaTime*ForwardSpeed);
		}
		
		
	}
	
	void Fire(){
		
		FireCheck=true;
		
		StartCoroutine(FireTimming());
		
	}
	
	/// <summary>
	/// Fire for timetofire seconds, then run for timetoRun seconds, and repeat. With 3 and 2, one
	/// cycle lasts 5 s.
	/// </summary>
	IEnumerator FireTimming(){ //Timming before should run
		
		yield return new WaitForSeconds(timetofire);
		FireCheck=false;
		EnemyAnim.SetBool("Fire",false);
		
		RunCheck=true;
		StartCoroutine(RunningTime());
	}
	
	IEnumerator RunningTime(){
		
		yield return new WaitForSeconds(timetoRun);
		RunCheck=false;
		EnemyAnim.SetBool("Fire",true);
		Fire();
		
	}
}
