/*
 * Controls a helicopter that flies forward for 12 seconds along a heading toward its HeliPad, then
 * faces the player and shoots at most once every 3 seconds. A coroutine pair repeats 40 seconds of
 * allowed fire and a 10-second pause that clears muzzle effects. DestroyHeli is the damage hook
 * and brings it down on the third call.
 */
using UnityEngine;
using System.Collections;

public class Heli : MonoBehaviour {

	public GameObject Gun;

	public GameObject LifeBar;

	public GameObject Bullet;
	
	public GameObject BulletClone;
	
	public GameObject Muzzle;
	
	public GameObject Player;

	public GameObject HeliPad;

	public GameObject Fire1;
	
	public GameObject Gate;

	private GameObject Playerbody;
	
	private GameObject BulletPostion;
	

	bool Fire = true;
	
	private bool TakeOff;

	public bool DestroyMuzzle;

	bool FirstTime = true;

	public bool Flying;
	
	
	bool FireDelay = true;

	int HeliLife = 3;

	void Start () 
	{

		Player = GameObject.Find ("Player");
		
		BulletPostion = Gun;

		Playerbody = GameObject.Find ("body");

		gameObject.transform.LookAt(HeliPad.transform);
		
		
		StartCoroutine(TimetoFire());

	}
	
	// Update is called once per frame
	void Update () 
	{

		// While DestroyMuzzle is set, each frame removes one object tagged Helimuzzle.
		if(DestroyMuzzle == true)
		if(GameObject.FindGameObjectWithTag("Helimuzzle"))
		Destroy(GameObject.FindGameObjectWithTag("Helimuzzle"));

		BulletPostion.transform.LookAt(Playerbody.transform);

		if(FirstTime == true)
		{

			takingoff();

			FirstTime = false;

		}

		if(TakeOff == true)
		{

			// At 18 units/s, the 12-second take-off moves it about 216 units along the heading set
			// in Start.
			gameObject.transform.Translate(Vector3.forward * Time.deltaTime * 18);

		}

		if(Flying == true)
        {

			gameObject.transform.LookAt(Player.transform);


			if(Fire == true && FireDelay == true)
            {

				BulletClone = Instantiate(Bullet,BulletPostion.transform.position,BulletPostion.transform.rotation);

				Instantiate(Muzzle,BulletPostion.transform.position,BulletPostion.transform.rotation);

				FireDelay = false;

				StartCoroutine(TimetoDelayFire());

			}

		}

		// BulletClone holds only the latest shot. Once that bullet is destroyed, the reference
		// tests false and nothing is moved.
		if(BulletClone)
		{


			BulletClone.transform.Translate(Vector3.forward* Time.deltaTime * 50);

		}

	}

	void takingoff()
    {

		TakeOff = true;

		StartCoroutine(timetakingoff());

	}
	   IEnumerator timetakingoff()
    {

		yield return new WaitForSeconds(12);

		TakeOff = false;

		Flying = true;

	}
	   IEnumerator TimetoDelayFire()
    {

		yield return new WaitForSeconds(3);

		FireDelay = true;
	
	}

	   IEnumerator TimetoStopFire()
	   {

		   yield return new WaitForSeconds(10);
		   
		   DestroyMuzzle = false;
		   
		   Fire = true;
		   
		   StartCoroutine(TimetoFire());


	   }


	   IEnumerator TimetoFire()
	   {

		   yield return new WaitForSeconds(40);

		   DestroyMuzzle = true;
		   
		   Fire = false;
		

		   
		   StartCoroutine(TimetoStopFire());
		    
		   
	   }

    public void DestroyHeli()
    {
        HeliLife--;
        // Three hits remove 0.6 from the bar's z scale, and the third brings HeliLife from 3 to 0.
        LifeBar.transform.localScale -= new Vector3(0, 0,0.2f );
        if(HeliLife<= 0)
        {
            LifeBar.SetActive(false);

            // The added Rigidbody lets physics drop the helicopter during the 6.5 seconds before
            // it is destroyed.
            gameObject.AddComponent<Rigidbody>();

            Fire1.SetActive(true);
						
						Flying = false;

						Gate.SetActive(false);

            Destroy(gameObject, 6.5f);

        }
    }
}
