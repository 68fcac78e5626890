/*
 * Drives toward the object named Humvee until within Distance of it, then hides the smoke and
 * driver and activates Enemies.
 */
using UnityEngine.UI;
using UnityEngine;


public class Truck : MonoBehaviour
{
    GameObject destiny;

    public GameObject Driver;

    public GameObject smoke;

    public GameObject Enemies;

    public float Distance;

    public float Speed;

    bool FirstTime;

    bool Allowed;
	
	void Start ()
	{
        destiny = GameObject.Find ("Humvee");
	}
	
	void Update ()
	{
	    // FirstTime turns true on arrival, so the stop-and-spawn step runs a single time and the
	    // truck stays put afterward.
	    if(!FirstTime)
    {
   if(Vector3.Distance(gameObject.transform.position, destiny.transform.position)> Distance)
   {
       gameObject.transform.LookAt(destiny.transform);

            gameObject.transform.Translate(Vector3.forward * Time.deltaTime * Speed);
   }
   else
   {
    smoke.SetActive(false);
    Driver.SetActive(false);
    Enemies.SetActive(true);
    FirstTime = true;
   }
    }
	}
}
