/*
 * Drives toward destiny until the bodyforTank object is within 14 units or destiny is within 12.
 * After that it stops moving, hides the smoke and aims its turret at that object.
 */
using UnityEngine.UI;
using UnityEngine;


public class Tank : MonoBehaviour
{
    public GameObject player;

    public GameObject destiny;

    public GameObject Turret;

    public GameObject smoke;

    public float Speed;

    public bool Alert;

	// Use this for initialization
	void Start ()
	{
	   player = GameObject.Find("bodyforTank");
	}
	
	// Update is called once per frame
	void Update ()
	{
	
    if(!Alert)
      {

          if(Vector3.Distance(gameObject.transform.position, player.transform.position)< 14)
   {
       Alert = true;
   }
          gameObject.transform.LookAt(destiny.transform);

            gameObject.transform.Translate(Vector3.forward * Time.deltaTime * Speed);

      }
      else
      {
        smoke.SetActive(false);
        Turret.transform.LookAt(player.transform);
      }
      // This is checked every frame, so the tank halts about 12 units short of destiny even with
      // the player far away.
      if(Vector3.Distance(gameObject.transform.position, destiny.transform.position) < 12)
   {
       Alert = true;
   }
    }
}
