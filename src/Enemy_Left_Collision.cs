/*
 * Sets the shared static left_flag when any collider enters; never clears it.
 */
using UnityEngine;
	
public class Enemy_Left_Collision : MonoBehaviour {
	public static bool left_flag=false;
	
	void Start () {
	
	}
	

	void Update () {
	
	}
	
	void OnTriggerEnter(Collider collide){
	
		left_flag=true;
		print("Left");
	
}
}
