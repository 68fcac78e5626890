using UnityEngine;
using System.Collections;

/// <summary>
/// Drives the tank through three waypoints and then fires at the player. The gun is used within 25
/// units and the cannon beyond that.
/// </summary>
public class ActiveTank : MonoBehaviour {

	public GameObject player; //get player
	public GameObject LifeBar; //Enemy lifebar
	public GameObject Target; //Target for Camera to rotate
	public GameObject destiny1; //destiny 1 for tank
	public GameObject destiny2; //destiny 2 for tank
	public GameObject Finaldestiny; //destiny 3 for tank
	public GameObject InsideEnemy; //Inside enemy, shoot it if tank blasts
	public GameObject Turret; //Turret
	public GameObject smoke; //Smoke when tank is deleted
	public GameObject Fire; //Fire when tank is deleted
	public GameObject KillerCollider; //collider, game over if player is on it
	public GameObject GameComplete; //Display level complete

	public GameObject Bullet; //Tank bullet
	public GameObject BulletClone;
	public GameObject Muzzle; //Turret muzzle
	public GameObject MuzzleClone;
	public GameObject Gun; //Turret gun
	GameObject BulletPostion;//location where ray will be produced as gun of turret
	
	public GameObject Missile; //Tank missile
	public GameObject MissileClone;
	public GameObject M_Muzzle; //Missile muzzle
	public GameObject M_MuzzleClone;
	public GameObject Cannon; //Missile cannon
	public GameObject GunMan; //The mini fighter above tank
	GameObject MissilePostion;//location where ray will be produced as cannon of turret
	
	public float Speed; //Tank speed

	/// <summary>
	/// Values 1 to 3 select a waypoint. Value 4 means the tank has arrived, and from then on Update
	/// sets Alert every frame.
	/// </summary>
	public int DestinationNo=1; //Destiny number
	public bool Alert; //Check if alert then follow player
	bool FirstTime; //To make "Look at" one time, to avoid shaking
	
	/// <summary>
	/// Four hits destroy the tank. Each hit shrinks the lifebar x scale by 0.1, for 0.4 in total.
	/// </summary>
	int TankLife=4; //Life
	
	public bool Bflag=false; //flag for gun
	public bool Mflag=false; //flag for cannon
	bool shootflag=true; //To avoid ray shoot at same time, need to shoot only on the beat
	
	bool bulletflag=true;
	bool Missileflag=true;
	
	bool Bcheck=true;
	bool Ccheck=true;
	
	public AudioClip FireSound;
	
	void Start () {
		// These lookups replace inspector values, so the scene needs objects with exactly these
		// names.
		KillerCollider= GameObject.Find("ColliderArea4"); //Find collider
		player= GameObject.Find("body"); //find player
		Target=GameObject.Find("TankBody");
		BulletPostion=Gun;
		MissilePostion=Cannon;
	}
	
	void Update () {

		// Both muzzles track the player every frame, so each shot takes this aim when it spawns.
		BulletPostion.transform.LookAt(player.transform); //Gun follow player
		MissilePostion.transform.LookAt(player.transform);//cubnnon follow player
		
		if(DestinationNo==1){ //Move the tank through destination
		
		gameObject.transform.LookAt(destiny1.transform); //make tank look at destiny 1
			
			if(Vector3.Distance(gameObject.transform.position,destiny1.transform.position)>1){
				gameObject.transform.Translate(Vector3.forward*Time.deltaTime*Speed); //move tank forward till it reach destiny
			}
			else{
			DestinationNo=2;//change destiny number to two
			}
		}
		
		else if(DestinationNo==2){
			
			gameObject.transform.LookAt(destiny2.transform); //destiny two
			
			if(Vector3.Distance(gameObject.transform.position,destiny2.transform.position)>1){
				gameObject.transform.Translate(Vector3.forward*Time.deltaTime*Speed);
			}
			else{
			DestinationNo=3;
			}
		}
		
		else if(DestinationNo==3){
			
			gameObject.transform.LookAt(Finaldestiny.transform); //final destiny of tank
			
			if(Vector3.Distance(gameObject.transform.position,Finaldestiny.transform.position)>1){
				gameObject.transform.Translate(Vector3.forward*Time.deltaTime*Speed);
			}
			else{
			smoke.SetActive(false); //start location of tank, so smoke disapper
			DestinationNo=4;
			}
		}
		
		
		
		
		if(Alert){
			
			Turret.transform.LookAt(Target.transform); //Make turret alert
			shootflag=true; //allow guns to shoot
			
			smoke.SetActive(false);
			
			// Once life reaches 0 the flags stop switching, so the weapons cleared in DestroyTank
			// stay off.
			if(TankLife>0) //if tank alive
			{
			
			if(Vector3.Distance(gameObject.transform.position,player.transform.position)<25){ //if player is near tank
				
				// Bcheck and Ccheck make the weapon switch once per crossing of the 25-unit range.
				// Without them, a Bflag cleared by GunManDown would be set again every frame while
				// the player stays close.
				if(Bcheck)
				{
					Bflag=true; //use gur
					Mflag=false;
					
					Bcheck=false;
					Ccheck=true;
				}
			}
			else{//if player is away
				
				if(Ccheck)
				{
					Bflag=false;
					Mflag=true;//use cannon
					
					Bcheck=true;
					Ccheck=false;
				}
			}
			} //Alert checking
		}
		
		
		if(Bflag) //shoot when gun is used
		{
			// bulletflag allows one bullet per 0.6 s. WaitForBullet sets it again.
			if(bulletflag){
		
		GetComponent<AudioSource>().PlayOneShot(FireSound); //Gun sound
		
		BulletClone=Instantiate(Bullet, BulletPostion.transform.position,BulletPostion.transform.rotation); //Bullet
		MuzzleClone=Instantiate(Muzzle, BulletPostion.transform.position, BulletPostion.transform.rotation); //Muzzle
		
		bulletflag=false;
		
		StartCoroutine(WaitForBullet());
		
		}
		
		if(BulletClone){
		// The bullet moves 60 units per second and is destroyed about 1 s after firing (0.6 +
		// 0.4), so it covers about 60 units.
		BulletClone.transform.Translate(Vector3.forward*Time.deltaTime*60);
		}
		else{
			Destroy(BulletClone);
			Destroy(MuzzleClone);
		}
		}
		
		if(Mflag) //shoot when cannon is used
		{
			if(Missileflag){
		
		GetComponent<AudioSource>().PlayOneShot(FireSound); //Gun sound
		
		MissileClone=Instantiate(Missile, MissilePostion.transform.position,MissilePostion.transform.rotation); //Missile
		M_MuzzleClone=Instantiate(M_Muzzle, MissilePostion.transform.position, MissilePostion.transform.rotation); //Muzzle
		
		Missileflag=false;
		
		StartCoroutine(WaitForMissile());
		
		}
		
		if(MissileClone){
		// The missile moves 30 units per second and is destroyed after 2 s, so it covers about 60
		// units.
		MissileClone.transform.Translate(Vector3.forward*Time.deltaTime*30);
		}
		else{
			Destroy(M_MuzzleClone);
		}
		}
		
		
		
		if(DestinationNo==4){ //If the tank stand, allow it to be alert
			Alert=true;
		}
	}
		
		
		IEnumerator WaitForBullet(){
		
		yield return new WaitForSeconds(0.6f);
			
		bulletflag=true;
		Destroy(BulletClone,0.4f);
		Destroy(MuzzleClone);
		
	
		
	}
	
	IEnumerator WaitForMissile(){
		
		yield return new WaitForSeconds(2f);
			
		Missileflag=true;
		Destroy(M_MuzzleClone);
		Destroy(MissileClone);
		
		
	}
	
	/// <summary>
	/// Each call counts as one hit.
	/// </summary>
	public void DestroyTank(){ //functo for destroying alert tank
		
		TankLife--; //decrease tank life
		LifeBar.transform.localScale-=new Vector3(0.1f,0f,0f);//shrink lifebar
		
		if(TankLife<=0){ //blast tank logic
		
		LifeBar.SetActive(false); //erase lifebar
		
		gameObject.AddComponent<Rigidbody>(); //add rigidbody so tank can fall down and make inside enemy visible
		gameObject.GetComponent<Rigidbody>().mass=1000; //mass needs to be set high
		gameObject.GetComponent<Rigidbody>().angularDrag=5; //increase drag to avoid too much movement
		
		Fire.SetActive(true); //set fire prefab on
		
		Mflag=false;//stop tank cannon
		Bflag=false;//stop tank gun
		
		StartCoroutine(LevelComplete()); //complete the level or display game won with a delay
		}
		
		}
		
		IEnumerator LevelComplete(){ //delay before displaying game complete
	
	
			yield return new WaitForSeconds(4);
			GameComplete.SetActive(true);
			
	}
		
	/// <summary>
	/// Stops the gun for 3 seconds while the gunman is hidden.
	/// </summary>
	public void GunManDown(){
		
		GunMan.SetActive(false);//Hide the gun man
		Bflag=false;//Stop tank gun shooting
		StartCoroutine(GunManBack());
		
	}
	
	IEnumerator GunManBack(){
		
		yield return new WaitForSeconds(3);
		GunMan.SetActive(true); //gunman comes back after 3 seconds and start attacking player
		// Checks life so a gunman who returns after the tank is destroyed does not start the gun
		// again, and the cannon so that the gun does not fire beside it at long range.
		if(TankLife>0 && !Mflag) //if tank is still alive and the cannon is off, then enable tank gun shooting "Bflag"
		{
			Bflag=true;}
	}
	
	
	
	
	
}
