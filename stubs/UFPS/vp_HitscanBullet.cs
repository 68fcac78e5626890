// Stand-in for the UFPS first-person framework's hitscan bullet, written from the game's calls only.
// Not UFPS.
using UnityEngine;

/// <summary>
/// When it starts, casts a ray along its forward axis; on a hit it keeps the hit and the damage in
/// the statics and sends DamageMethodName upwards from the collider hit, then it is gone.
/// </summary>
public class vp_HitscanBullet : MonoBehaviour {
	public static RaycastHit hit;
	public static int Damage;

	public float Range = 100;
	public int DamageAmount = 1;
	public string DamageMethodName = "EnemyHit";

	void Start() {
		RaycastHit h;
		if (Physics.Raycast(transform.position, transform.forward, out h, Range)) {
			hit = h;
			Damage = DamageAmount;
			h.collider.SendMessageUpwards(DamageMethodName, Damage);
		}
		Destroy(gameObject);
	}
}
