using UnityEngine;

public class Enemy_Back_Collision : MonoBehaviour {
	/// <summary>
	/// Static, so one flag is shared by all enemies. Nothing here resets it.
	/// </summary>
	public static bool back_flag=false; //static bool indicating "Something is behind the enemy"
	
	void Start () {
	
	}
	

	void Update () {
	}
	
	void OnTriggerEnter(Collider collide){ //if anything hits the box collider attached to enemy back

		back_flag=true; //make the static bool to be true
		print("Back");
	
}
}
