/*
 * On collision, shows an explosion, takes 75 health from an object named Player, plays a sound and
 * removes itself after one second.
 */
using UnityEngine;

public class HeliMissle : MonoBehaviour {

	public AudioClip sound;

	public GameObject explosion;

	public bool missile;

	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter(Collision col)
	{
		explosion.SetActive(true);

		if(col.collider.name == "Player")
		{

			missile = true;

			col.gameObject.GetComponent<player_button_controls>().HealthValue -= 75;
			
			col.gameObject.GetComponent<player_button_controls>().health();

		}

		GetComponent<AudioSource>().PlayOneShot(sound);

		// Dropping the collider stops further hits while the object lingers.
		Destroy(gameObject.GetComponent<Collider>());

		missile = false;

		Destroy(gameObject,1);

	}
}
