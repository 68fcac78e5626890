/*
 * A pickup that, when any collider enters its trigger, plays a sound, sets the player's health
 * values and then removes itself.
 */
using UnityEngine.UI;
using UnityEngine;


public class HealthBox : MonoBehaviour
{
     public GameObject player;

     public AudioClip sound;

	void Start ()
	{
        player = GameObject.Find ("Player");
	}
	
	void Update ()
	{
	
	}

    void OnTriggerEnter()
    {
        GetComponent<AudioListener>().enabled = true;

        GetComponent<AudioSource>().PlayOneShot(sound);

        player.GetComponent<player_button_controls>().HealthValue = 300;
        player.GetComponent<player_button_controls>().healthbar_pos = 60;
        // Destroying the object 0.4 s later also ends the sound.
        Destroy(gameObject,0.4f);
    }
}
