using UnityEngine;

public class StartTank : MonoBehaviour
{

	GameObject killer;
	
	public GameObject Tank;

    public GameObject GateCollider;

	// Use this for initialization
	void Start ()
	{
	killer = GameObject.Find ("ColliderArea4");
	
	}
	
	// Update is called once per frame
	void Update ()
	{

		// Checks for exactly 10, so the tank and gate activate only while kills stays at 10.
		if(killer.GetComponent<Level1_complete>().kills == 10)
          {
              this.Tank.SetActive(true);
              GateCollider.SetActive(true);
          }
	}
}
