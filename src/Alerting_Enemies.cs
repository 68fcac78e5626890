using UnityEngine;
using UnityEngine.AI;

public class Alerting_Enemies : MonoBehaviour {
	GameObject[] Enemies;
	GameObject[] TaggedEnemies;
	// Use this for initialization
	void Start () {
		
		TaggedEnemies=GameObject.FindGameObjectsWithTag ("Enemy");
		// There is one fewer slot than tagged enemies. With no Enemy-tagged objects the length is
		// -1 and the allocation throws.
		Enemies = new GameObject[TaggedEnemies.Length-1];
		for (int i = 0; i < Enemies.Length; i++) {
			
			Enemies[i] =GameObject.FindGameObjectWithTag ("Enemy");
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
