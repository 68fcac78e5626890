using UnityEngine;
using System.Collections;

/// <summary>
/// Patrols a square with four legs, each of 4 s walking and 2.5 s standing, so one lap takes 26 s.
/// </summary>
public class Enemy_Main_AI : MonoBehaviour { //This script is for all 3 walking enemies

	public Camera EnemyEyes; //Enemy vision for culling
	public GameObject Player; //Get the player
	/// <summary>
	/// Static and shared. Once it is true, Update stops moving the enemy and Startwalk starts no
	/// new leg, so the patrol ends; Start clears it when the level starts.
	/// </summary>
	public static bool Alert=false; //Bool to manage who is Alert and the behaviour when enemy is alert
	public static bool hit; //AI Variable to say when it received shoot
	
	

	bool once=true;
	bool change=true;
	bool firsttime=true;
	bool PlayerFired;
	
	int check=1;
	
	Plane[] planes;
	
	float calculatetime;

	void Start () {
	
	Alert=false; //the static outlives the last run of the level
	Startwalk(); //Start enemy movement
	
	}
	


	void Update () {
		
		// Moves forward one unit per second while a leg is walked; it stands between legs and once
		// alerted.
		if(change && !Alert)
		transform.Translate(Vector3.forward*Time.deltaTime); //Move forward
	}
	
	void Startwalk(){ //Call different style of walking
	
		if(!Alert){
	
		if(check==1 && change){
			
			// The first leg keeps the rotation the enemy was placed with.
			if(!firsttime){
			transform.rotation=Quaternion.Euler(0,0,0);}
	
		StartCoroutine(WalkingTime());
		}
	
	else if(check==2 && change){
	
		
		transform.rotation=Quaternion.Euler(0,90f,0);
		
		StartCoroutine(WalkingTime());
		}
		
		else if(check==3 && change){
		
		
		transform.rotation=Quaternion.Euler(0,180f,0);
		
		StartCoroutine(WalkingTime());
		}
		
		else if(check==4 && change){
		
		
		transform.rotation=Quaternion.Euler(0,-90f,0);
		
		StartCoroutine(WalkingTime());
		}

		}
		
		
	}

	IEnumerator WalkingTime(){ //How much time should walk
	
		yield return new WaitForSeconds(4);
		Stand(); //Make the Enemy stand
	}
	
	void Stand(){
	
	change=false;
	StartCoroutine(StandingTime());
	
	}
	
	IEnumerator StandingTime(){ //Standing time
		
		yield return new WaitForSeconds(2.5f);
		
		if(check==1){
		check=2;
		change=true;
		Startwalk();
		}
		else if(check==2){
		check=3;
		change=true;
		Startwalk();
		}
		else if(check==3){
		check=4;
		change=true;
		Startwalk();
		}
		else if(check==4){
		check=1;
		change=true;
		firsttime=false;
		Startwalk();
		}
	}
	
	public void EnemyAlert()
	{
		// Every object tagged Enemy needs an AggressiveEnemy component, or GetComponent returns
		// null here.
		foreach(GameObject o in GameObject.FindGameObjectsWithTag("Enemy")){ //Make all rest of enemy also alert

			print("hi");
		o.GetComponent<AggressiveEnemy>().enabled=true; //For all enemy, make their script "Aggressive Enemy" active
		}
	Alert=true; //Walking enemies stop their patrol
	
	}
	

}
