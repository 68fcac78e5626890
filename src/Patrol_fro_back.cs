using UnityEngine;
using System.Collections;

/// <summary>
/// Guard that walks forward for 6 s, idles for 2.5 s, turns round, and alerts when the player is
/// inside its camera view.
/// </summary>
public class Patrol_fro_back : MonoBehaviour {

	public Camera EnemyEyes;
	
	public GameObject Player;
	private int check = 1;
	private bool change = true;
	private bool firsttime = true;
	/// <summary>
	/// Both flags are static, so one guard's alert or hit state applies to every guard; Start clears
	/// them when the level starts.
	/// </summary>
	public static bool hit;
	
	public static bool Alert = false;
	
	private Plane[] planes;
	private float calculatetime;
	
	// Use this for initialization
	void Start () {
		hit = Alert = false; //the statics outlive the last run of the level
		Startwalk();
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if(!hit){
			planes = GeometryUtility.CalculateFrustumPlanes (EnemyEyes);
			
			// Tests the player's collider bounds against the view frustum only, so walls do not
			// block sight.
			if(GeometryUtility.TestPlanesAABB(planes, Player.GetComponent<Collider>().bounds))
				EnemyAlert();
			if(change && !Alert){
				transform.Translate(Vector3.forward * Time.deltaTime);}
			else if(Alert){
				GetComponent<Animation>().Stop();
			}
		}else{
			GetComponent<DefensiveEnemy>().enabled = true;
		}
		
	}
	
	void Startwalk ()
	{
		if(!Alert){
			// check switches between 1 (facing 0 degrees) and 4 (facing 180 degrees); the first
			// walk keeps the placed rotation.
			if(check == 1 && change){
				if(!firsttime){
					transform.rotation = Quaternion.Euler(0,0,0);
				}
				GetComponent<Animation>().Play("Walking");
				StartCoroutine(WalkingTime ());
			}else if(check == 4 && change){
				
				transform.rotation = Quaternion.Euler(0,180,0);
				GetComponent<Animation>().Play("Walking");
				StartCoroutine(WalkingTime ());
			}
		}
	}
	
	
	IEnumerator WalkingTime ()
	{
		yield return new WaitForSeconds(6);
		Stand();
		
	}
	void Stand ()
	{
		GetComponent<Animation>().Play("IDLE");
		change = false;
		StartCoroutine(StandingTime ());
		
		
	}
	
	/// <summary>
	/// After idling, the facing is flipped and a new walk starts; if Alert is set, Startwalk does
	/// nothing and the cycle ends.
	/// </summary>
	IEnumerator StandingTime ()
	{
		yield return new WaitForSeconds(2.5f);
		if(check == 1){
			check = 4;
			change = true;
			
			firsttime = false;
			Startwalk();
		}else{
			check = 1;
			change = true;
			firsttime = false;
			Startwalk();
			
		}

		
	}
	
	
	
	/// <summary>
	/// The weapons' hit message: from the next Update on, DefensiveEnemy takes over.
	/// </summary>
	void EnemyHit ()
	{
		hit = true;
	}
	
	/// <summary>
	/// Needs an AggressiveEnemy component on the same object.
	/// </summary>
	public void EnemyAlert ()
	{
		Alert = true;
		GetComponent<AggressiveEnemy>().enabled = true;
		
	}
}
