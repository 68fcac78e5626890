/*
 * Activates one of four preassigned objects when a collider named Collider1, Collider2, Collider3
 * or ColliderBoss enters this object's trigger, enabling Enemy1, Enemy2, Enemy3 or Boss
 * respectively.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AI;

public class Functions : MonoBehaviour {

	public GameObject Enemy1;
	public GameObject Enemy2;
	public GameObject Enemy3;

	public GameObject Boss;
	void Start () {



	}
	
	// Update is called once per frame
	void Update () {
		
	}
	private void OnTriggerEnter(Collider Col)
	{
		if(Col.name == "Collider1")
		{
			Enemy1.SetActive(true);
		}
		if(Col.name == "Collider2")
		{
			Enemy2.SetActive(true);
		}
		if(Col.name == "Collider3")
		{
			Enemy3.SetActive(true);
		}
		if(Col.name == "ColliderBoss"){
			Boss.SetActive (true);
		}
	}
}
