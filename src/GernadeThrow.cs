using UnityEngine;

/// <summary>
/// Sits disabled on the gernade and mine prefabs; once enabled it kills every living enemy within
/// radius and the gernade is gone.
/// </summary>
public class GernadeThrow : MonoBehaviour {

	public float radius = 5; //kill radius of the blast

	void Start () {

		foreach(GameObject enemy in GameObject.FindGameObjectsWithTag("Enemy")){ //every enemy in the level
			// A dead enemy has lost its body collider, and is not killed, nor counted, again.
			if(enemy.GetComponent<EnemyLife>() && enemy.GetComponent<Collider>() && Vector3.Distance(enemy.transform.position, transform.position) <= radius){
				enemy.GetComponent<EnemyLife>().DestroyEnemy(); //Make the enemy dead
			}
		}
		Destroy(gameObject); //gernade is used up
	}
}
