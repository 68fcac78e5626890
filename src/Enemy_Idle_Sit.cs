/*
 * Runs an enemy that, once the player gets within 10 units of the Alert object, alternates forever
 * between a firing phase spent facing the player and a walking phase spent advancing on them. Two
 * coroutines time each phase and set the Animator bools.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Enemy_Idle_Sit : MonoBehaviour {

		public GameObject Alert;

		public GameObject Player;

		public int timetositfire;
		
		public int timetositwalk;
		
	    public float ForwardSpeed;

		private bool FireCheck;

		private bool walkCheck;

		private Animator EnemyAnim;

		
		void Start(){

		Player = GameObject.Find ("Player");
		
		EnemyAnim = gameObject.GetComponent<Animator>();
		}

		
		 void Update () 
		{

		
			// The Animator's Alert bool serves as the once-only flag: once it is set, this
			// distance test is skipped.
			if(!EnemyAnim.GetBool("Alert"))
			if(Vector3.Distance(Alert.transform.position, Player.transform.position)<10)
		    {
			EnemyAnim.SetBool("Alert",true);
			Fire();
			}
			
			    if(FireCheck)
				{
			    gameObject.transform.LookAt(Player.transform);
				
			    }

			    if(walkCheck)
                {
				 gameObject.transform.LookAt(Player.transform);
				
				// Local forward after LookAt points at the player, so a ForwardSpeed of 2 over a 3
				// s walk covers about 6 units.
				gameObject.transform.Translate(Vector3.forward * Time.deltaTime * ForwardSpeed); 
				}

		}

		void Fire()
		{
			FireCheck = true;
			
			StartCoroutine(FireTimming());
		
		}
		   IEnumerator FireTimming()
		   {
			   yield return new WaitForSeconds(timetositfire);
			   
			   FireCheck = false;
			   
			   EnemyAnim.SetBool("Reload",true);
			   
			   EnemyAnim.SetBool("Move",true);
			   
			   EnemyAnim.SetBool("Fire",false);
			   
			   
			   walkCheck = true;
			   
			   StartCoroutine(RunningTime());
		   }

		   IEnumerator RunningTime()
		   {
			   yield return new WaitForSeconds(timetositwalk);
			   
			   walkCheck = false;
			   
			   EnemyAnim.SetBool("Reload",false);
			   
			   EnemyAnim.SetBool("Move",false);
			   
			   EnemyAnim.SetBool("Fire",true);
			   
			  Fire();
		   }

}
