using UnityEngine;
using System.Collections;
using UnityEngine.AI;


/// <summary>
/// Tracks hits on one enemy. A head collider named "marine" kills at once; hits on "Enemy" add
/// damage until the total reaches 3.
/// </summary>
public class EnemyLife : MonoBehaviour {
	public GameObject LifeBar; //Enemy lifebar
	/// <summary>
	/// Static, so every enemy's Start overwrites it; it holds the agent of whichever enemy started
	/// last.
	/// </summary>
	public static NavMeshAgent AIpath; //AI path
	public SphereCollider head; //Head for headshot
	public GameObject Kills; //Display number of kills in level
	
	/// <summary>
	/// Counts damage taken, starting at 0.
	/// </summary>
	int EnemyDamage;
	
		void Start (){

		AIpath =GetComponent<NavMeshAgent>();
		Kills=GameObject.Find("ColliderArea4");
	}
		

	void Update (){
	
	}
	/// <summary>
	/// Reads the latest hitscan result. Any collider name other than the two below changes nothing.
	/// </summary>
	void EnemyHit(){
	
		if(vp_HitscanBullet.hit.collider.name=="marine"){ //Headshot hit

			LifeBar.SetActive(false); //Disable lifebar
			
			GetComponent<Animation>().Play("Daying_on_belt");
			GetComponent<Animation>().wrapMode= WrapMode.Once; //Animation play once
			
			// Each shooting script is checked on its own, so an enemy carrying both has both
			// stopped.
			if(gameObject.GetComponent<AggressiveEnemy>())
			{
			Destroy(gameObject.GetComponent<AggressiveEnemy>().BulletClone);
			gameObject.GetComponent<AggressiveEnemy>().StopAllCoroutines();
			gameObject.GetComponent<AggressiveEnemy>().enabled=false;
			}//Disable enemy gun shooting code
		
		
			if(gameObject.GetComponent<Defensive_coverEnemy>())
			{
				Destroy(gameObject.GetComponent<Defensive_coverEnemy>().BulletClone);
			gameObject.GetComponent<Defensive_coverEnemy>().StopAllCoroutines();
			gameObject.GetComponent<Defensive_coverEnemy>().enabled=false;
			}//Disable enemy gun shooting code
		
			
			
		
			Kills.GetComponent<Level1_complete>().kills++; //Increment number of kills in level
			Level2_Complete.kills++; Level3_complete.kills++; //Count the kill for the level 2 and 3 exits too
			// Find returns one object with this name, whichever it meets first, not necessarily
			// this enemy's bullet.
			Destroy(GameObject.Find("EnemyBullet(Clone)")); //Destroy bullet
			// Removing both colliders keeps raycasts from hitting this enemy during the 2-second
			// death delay.
			Destroy(gameObject.GetComponent<Collider>()); //Disable enemy collider
		    Destroy(head.GetComponent<Collider>()); //Destroy head collider
			StartCoroutine(headshotdie()); //Start enemy dying
		
		}
		else if(vp_HitscanBullet.hit.collider.name=="Enemy"){ //others hits
		
		EnemyDamage=EnemyDamage +vp_HitscanBullet.Damage; //Add the damage the enemy gets
		
	
		// If each hit adds 1, two hits shrink the bar by 0.3 each and the third hit kills.
		if(EnemyDamage<3)
		{
			LifeBar.transform.localScale-=new Vector3(0.3f,0f,0f); //scale the lifebar
		}
		
            if(EnemyDamage>=3){
			
			LifeBar.SetActive(false); //Disable lifebar
			
			GetComponent<Animation>().Play("Daying_on_back"); //Play animation
			GetComponent<Animation>().wrapMode= WrapMode.Once; //Play animation once
			
			if(gameObject.GetComponent<AggressiveEnemy>())
			{
			Destroy(gameObject.GetComponent<AggressiveEnemy>().BulletClone); 
			gameObject.GetComponent<AggressiveEnemy>().StopAllCoroutines();
			gameObject.GetComponent<AggressiveEnemy>().enabled=false;
			}//Disable enemy gun shooting code
		
		
			if(gameObject.GetComponent<Defensive_coverEnemy>())
			{
				Destroy(gameObject.GetComponent<Defensive_coverEnemy>().BulletClone);
			gameObject.GetComponent<Defensive_coverEnemy>().StopAllCoroutines();
			gameObject.GetComponent<Defensive_coverEnemy>().enabled=false;
			}//Disable enemy gun shooting code
		
			
			
		
			Kills.GetComponent<Level1_complete>().kills++; //Increment number of kills in level
			Level2_Complete.kills++; Level3_complete.kills++; //Count the kill for the level 2 and 3 exits too
			Destroy(GameObject.Find("EnemyBullet(Clone)")); //Destroy bullet
			Destroy(gameObject.GetComponent<Collider>()); //Disable enemy collider
		    Destroy(head.GetComponent<Collider>()); //Destroy head collider
			StartCoroutine(die()); //Start enemy dying
		
		}
		}
		
  
}

IEnumerator die(){ //Wait for 2 seconds and destroy enemy.
	
	yield return new WaitForSeconds(2f);
	Destroy(gameObject);
	
}

IEnumerator headshotdie(){//Wait for 2 seconds after a headshot and destroy enemy
	
	yield return new WaitForSeconds(2f);
	Destroy(gameObject);
	
}

/// <summary>
/// Runs the same death steps as a body kill, without reading any hit.
/// </summary>
public void DestroyEnemy(){ //Makes the enemy dead
 GetComponent<Animation>().Play("Daying_on_back");
 GetComponent<Animation>().wrapMode= WrapMode.Once;
	if(gameObject.GetComponent<AggressiveEnemy>())
			{
			Destroy(gameObject.GetComponent<AggressiveEnemy>().BulletClone);
			gameObject.GetComponent<AggressiveEnemy>().StopAllCoroutines();
			gameObject.GetComponent<AggressiveEnemy>().enabled=false;
			}
		
		
			if(gameObject.GetComponent<Defensive_coverEnemy>())
			{
				Destroy(gameObject.GetComponent<Defensive_coverEnemy>().BulletClone);
			gameObject.GetComponent<Defensive_coverEnemy>().StopAllCoroutines();
			gameObject.GetComponent<Defensive_coverEnemy>().enabled=false;
			}
		
			
			
		
			Kills.GetComponent<Level1_complete>().kills++;
			Level2_Complete.kills++; Level3_complete.kills++; //Count the kill for the level 2 and 3 exits too
			Destroy(GameObject.Find("EnemyBullet(Clone)"));
			Destroy(gameObject.GetComponent<Collider>());
		    Destroy(head.GetComponent<Collider>());
			StartCoroutine(die());
}
	
}
