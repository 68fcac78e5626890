    /*
     * Drives an armed vehicle past destiny1 and destiny2, then switches to an alert state. In that
     * state it drives to Finaldestiny, enables its BoxColliders, aims its turret at the body
     * object and fires a bullet with sound and muzzle flash every 0.6 seconds. Update advances by
     * reading DestinationNo, Alert and the shooting flags, so each stage is entered by changing
     * them. DestroyHumvee and GunManDown are the outside hooks: two DestroyHumvee calls stop the
     * shooting and show GameComplete, while GunManDown pauses shooting for 3 seconds.
     */
    using System.Collections;
    using UnityEngine;
using UnityEngine.UI;

    public class Humvee : MonoBehaviour
   {
    
       public GameObject player;

        public GameObject LifeBar;

       public GameObject destiny1;

       public GameObject destiny2;

       public GameObject Finaldestiny;

       public GameObject InsideEnemy;

       public GameObject Turret;

       public GameObject smoke;

       public GameObject Fire;

       public GameObject KillerCollider;

       public GameObject GunMan;

       public GameObject GameComplete;



       public GameObject Bullet;

       public GameObject BulletClone;

       public GameObject Muzzle;

        public GameObject MuzzleClone;


       public GameObject Gun;

       private GameObject BulletPostion;

      

       public BoxCollider Hbody;

       public BoxCollider MachineGun;
   
     
    

        public float Speed;

       public int DestinationNo = 1;

       bool shootflag;

      
       public bool Alert;

       int HumveeLife = 2;

       bool FirstTime = true;


       bool bulletflag = true;

       public AudioClip FireSound;

       void Start()
       {

       KillerCollider = GameObject.Find ("ColliderArea4");  

      player = GameObject.Find ("body");

      BulletPostion = Gun;
           
      // Both colliders stay off until the Alert block turns them on.
      Hbody.enabled = false;

      MachineGun.enabled = false;

      }
       
       void Update () 
       {
           
       BulletPostion.transform.LookAt(player.transform);
           
          // DestinationNo runs 1, then 2, then 3. Stage 3 has no branch here and is handled
          // through Alert.
          if(DestinationNo == 1)
          {

              gameObject.transform.LookAt(destiny1.transform);
             
              if(Vector3.Distance(gameObject.transform.position, destiny1.transform.position) > 1f)
              {
                      gameObject.transform.Translate(Vector3.forward * Time.deltaTime * Speed);
              }
              else
              {
                DestinationNo = 2;
              }
              
          }
          else if(DestinationNo == 2)
          {

              gameObject.transform.LookAt(destiny2.transform);
             
              if(Vector3.Distance(gameObject.transform.position, destiny2.transform.position) > 1f)
              {
                      gameObject.transform.Translate(Vector3.forward * Time.deltaTime * Speed);
              }
              else
              {
                if(smoke != null)
                {
                smoke.SetActive(false);
                }

                DestinationNo = 3;
              }
              
          }

          if(Alert)
          {
              Hbody.enabled = true; 

              MachineGun.enabled = true;

              // After arrival, the hull keeps facing Finaldestiny while only the turret tracks the
              // player.
              gameObject.transform.LookAt(Finaldestiny.transform);
             
              if(Vector3.Distance(gameObject.transform.position, Finaldestiny.transform.position) > 1f)
              {

                 smoke.SetActive(true);

                      gameObject.transform.Translate(Vector3.forward * Time.deltaTime * Speed);
              }
              else
              {

                  Turret.transform.LookAt(player.transform);

                  // FirstTime makes arrival start the shooting only once, so this block does not
                  // undo GunManDown's pause every frame.
                  if(FirstTime == true)
                  {

                   shootflag = true;

                   smoke.SetActive(false);

                   FirstTime = false;

                  }
                  
              }
              
          }

          if(shootflag == true)
          {
              // bulletflag allows one shot per WaitForBullet cycle. Shots are 0.6 s apart, so at
              // 60 units/s a bullet travels roughly 36 units before the next shot takes over
              // BulletClone.
              if(bulletflag == true)
              {

                  GetComponent<AudioSource>().PlayOneShot(FireSound);

              BulletClone = Instantiate(Bullet,BulletPostion.transform.position,BulletPostion.transform.rotation);
              MuzzleClone = Instantiate(Muzzle,BulletPostion.transform.position,BulletPostion.transform.rotation);

              bulletflag = false;
               StartCoroutine(WaitForBullet());
              }
              if(BulletClone)
              {
              BulletClone.transform.Translate(Vector3.forward* Time.deltaTime * 60);
              }
              else
              {
              Destroy(BulletClone);
              Destroy(MuzzleClone);
              }



          }
          // Set once destiny2 is reached, so the Alert block runs from the next frame on.
          if(DestinationNo == 3)
          {
              Alert = true;
          }

    }

    IEnumerator WaitForBullet()
    {
        yield return new WaitForSeconds(0.6f);; 
        bulletflag = true;
        // The bullet fired 0.6 s ago is set to go 0.4 s later, and its muzzle flash goes now. The
        // next Update then fires a fresh shot.
        Destroy(BulletClone,0.4f);
        Destroy(MuzzleClone);
    }

    public void DestroyHumvee()
    {
        HumveeLife--;
            // Each hit takes 10 off the bar's x scale. With HumveeLife starting at 2, the second
            // hit is fatal.
            LifeBar.transform.localScale -= new Vector3( 10f, 0,0);
        if(HumveeLife <= 0)
        {
            LifeBar.SetActive(false);
            gameObject.AddComponent<Rigidbody>();
            Fire.SetActive(true);
            shootflag = false;
             // Stores 2 under the LevelTwo key in PlayerPrefs before the 3-second wait for
             // GameComplete.
             PlayerPrefs.SetInt ("LevelTwo", 2);
            StartCoroutine(LevelComplete());
        }
    }

    IEnumerator LevelComplete()
    {
        yield return new WaitForSeconds(3f);
        GameComplete.SetActive(true);
    }

    public void GunManDown()
    {
        GunMan.SetActive(false);
        shootflag = false;
        StartCoroutine(GunManBack());
    }
    IEnumerator GunManBack()
    {
        
        yield return new WaitForSeconds(3f);
        GunMan.SetActive(true);
        // The life check keeps a destroyed Humvee from resuming fire when the gunner returns.
        if(HumveeLife > 0)
            shootflag = true;
    }
   }
