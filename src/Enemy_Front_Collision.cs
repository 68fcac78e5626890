using UnityEngine;
//Done for Back, Front, Left and Right
	
public class Enemy_Front_Collision : MonoBehaviour {
	/// <summary>
	/// Static and shared by all enemies. It is set on entry and never cleared here.
	/// </summary>
	public static bool front_flag=false; //static bool indicating "Something is in front of the enemy"
	
	void Start () {
	
	}
	

	void Update () {
	
	}
	
	void OnTriggerEnter(Collider collide){
	
		front_flag=true;
		print("Front");
	
}
}
