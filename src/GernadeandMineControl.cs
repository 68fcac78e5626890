/*
 * On start, turns the grenade body to match the camera, sends it at a fixed world velocity, and
 * three seconds later enables the GernadeThrow component on the second object.
 */
using UnityEngine;
using System.Collections;

public class GernadeandMineControl : MonoBehaviour
{
	public Rigidbody gernade;
	public GameObject gernade1;
	public Camera cam;
	void Start () 
	{
		GernadeThrowing ();
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	void GernadeThrowing()
	{
		print ("hi");
		gernade.transform.rotation = cam.transform.rotation;
		gernade.velocity = new Vector3 (20, 0, 0);
		StartCoroutine(WaitFor());
	}
	IEnumerator WaitFor()
	{
		yield return new WaitForSeconds (3f);
		gernade1.GetComponent<GernadeThrow> ().enabled = true;
	}
}
