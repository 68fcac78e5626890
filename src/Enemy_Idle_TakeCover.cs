/*
 * Runs an enemy that, when the player gets within 10 units of the Alert object, walks to its Cover
 * object and then loops between firing at the player and strafing sideways. Update only acts on
 * the CoverCheck, FireCheck, RightCheck and LeftCheck flags. Fire, FireTimming, MoveLeft and
 * MoveRight flip those flags and the matching Animator bools in a fixed cycle.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Enemy_Idle_TakeCover : MonoBehaviour {

		public GameObject Alert;

		public GameObject Player;
		
		public GameObject Cover;

		public GameObject Face;

		public int timetofire;
		
		public int timetoRun;
		
	    public float ForwardSpeed;

		public float Speed;
		
		
		
		private bool FireCheck;
		
		private bool MovementCheck;

		private bool CoverCheck;
		
		private bool LeftRightCheck;



		private bool RightCheck;
		private bool LeftCheck;

		private Animator EnemyAnim;

		
		void Start(){

		Player = GameObject.Find ("Player");
		
		EnemyAnim = gameObject.GetComponent<Animator>();
		
		}

		
		 void Update () 
		{

		
			if(!EnemyAnim.GetBool("Alert"))
			if(Vector3.Distance(Alert.transform.position, Player.transform.position)<10)
		    {
		    EnemyAnim.SetBool("Alert",true);
			TakeCover();
			}

			if(CoverCheck)
            {
			 gameObject.transform.LookAt(Cover.transform);
				
			 gameObject.transform.Translate(Vector3.forward * Time.deltaTime * ForwardSpeed); 
			
			// Within 1 unit of the cover, the approach ends and the first firing phase starts.
			if(Vector3.Distance(gameObject.transform.position,Cover.transform.position) < 1)
			 {
				 Fire();
				
				 CoverCheck = false;
			 }
			
			}	

			    if(FireCheck)
				{
			    gameObject.transform.LookAt(Player.transform);
				// This is set every frame of the firing phase, so the Fire bool stays on until
				// FireTimming clears it.
				EnemyAnim.SetBool("Fire",true);
			      
				
			    }

				
				if(RightCheck)
                {
				 gameObject.transform.LookAt(Player.transform);
				
				// Movement is in local space after facing the player, so this steps sideways
				// relative to the line to the player.
				gameObject.transform.Translate(Vector3.right * Time.deltaTime * Speed);

				}
				if(LeftCheck)
			    {
				gameObject.transform.LookAt(Player.transform);
				
				gameObject.transform.Translate(Vector3.left * Time.deltaTime * Speed);
				}

		}

		void TakeCover()
		{
			CoverCheck = true;
		}
		

		void Fire()
		{
			FireCheck = true;
			
			StartCoroutine(FireTimming());
			
			
		
		}
		   IEnumerator FireTimming()
		   {
			   yield return new WaitForSeconds(timetofire);
			   
			   FireCheck = false;
			   
			   EnemyAnim.SetBool("Fire",false);
			   
			   RightCheck = false;
			   
			   LeftCheck = false;
			   
			   // With a cover not tagged Right, the side alternates. LeftRightCheck starts false,
			   // so the first strafe goes right and sets it, and the next goes left and clears it.
			   // A cover tagged Right always sends the enemy right.
			   if(Cover.tag == "Right" ||!LeftRightCheck)
			   {
				EnemyAnim.SetBool("Right",true);
			 
			   LeftRightCheck = true;
			   
			   RightCheck = true;
			   
			   StartCoroutine(MoveRight());
			   
			   
			   }
			   else
			   {
				EnemyAnim.SetBool("Left",true); 
				
				LeftRightCheck = false;
				
				LeftCheck = true; 
				
				StartCoroutine(MoveLeft());
				
			  
			   }


			   
			   MovementCheck = true;
			   
			   }

		   IEnumerator MoveLeft()
		   {
			   yield return new WaitForSeconds(timetoRun); 
			    
			    LeftCheck = false;
			    
			    EnemyAnim.SetBool("Fire",true);
				
				 EnemyAnim.SetBool("Left",false);
			 

				
				Fire();
		   }

		   IEnumerator MoveRight()
		   {
			   yield return new WaitForSeconds(timetoRun); 
			    RightCheck = false;
				
				EnemyAnim.SetBool("Fire",true);
			  
				EnemyAnim.SetBool("Right",false);
				
                Fire();
		   }

}
