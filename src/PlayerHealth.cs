using UnityEngine;

public class PlayerHealth : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// Runs only when something calls it by name, and relies on the static
    /// BulletCollision.BulletCollidedWith having a value.
    /// </summary>
    void Playerhit()
    {
        if (BulletCollision.BulletCollidedWith.collider.name == "Player") {
            print("hit");
        }
    }
}
