/*
 * Fetches its own Light every frame and tints it red while maxlight is true.
 */
using UnityEngine;

public class Glow : MonoBehaviour {
	
	public Light glow; //halo object
	private bool maxlight;

	void Start () {
	
		maxlight=true;
		
	}
	

	void Update () {
		glow= gameObject.GetComponent<Light>();
		if(maxlight){
			glow.color= Color.red;
		}
		
	}
}
