using UnityEngine;
using UnityEngine.AI;

public class BulletCollision : MonoBehaviour {

		public static Collision BulletCollidedWith;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnCollisionEnter(Collision col)
	{
		if(col.collider.name == "Player")
		{
			col.gameObject.GetComponent<player_button_controls> ().health ();
		}
		// The bullet is destroyed on any collision, but it damages only an object named "Player".
		Destroy (gameObject);


	}
}
