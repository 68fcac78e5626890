using UnityEngine;

public class Convey : MonoBehaviour { // the sceneary things in the animation
	
	public GameObject Smoke;
	
	void Start () {
	
	}

	void Update () {
	
	}
	
	/// <summary>
	/// Deactivates the smoke object without destroying it.
	/// </summary>
	public void StopSmoke(){
		
		Smoke.SetActive(false);
	}
}
