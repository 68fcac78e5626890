/*
 * Sets the shared static right_flag when any collider enters; never clears it.
 */
using UnityEngine;
	
public class Enemy_Right_Collision : MonoBehaviour {
	public static bool right_flag=false;
	
	void Start () {
	
	}
	

	void Update () {
	
	}
	
	void OnTriggerEnter(Collider collide){
	
		right_flag=true;
		print("Right");
	
}
}
