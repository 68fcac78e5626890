/*
 * Plays a timed cut-scene by chaining coroutines. Start launches FirstCam, and each step waits,
 * swaps which camera object is active, toggles props, then starts the next step.
 */
using UnityEngine;
using System.Collections;

public class CameraControl : MonoBehaviour { //Just camera control

	public GameObject cam1;
	public GameObject cam2;
	public GameObject cam3;
	public GameObject cam4;
	public GameObject cam5;
	public GameObject cam6;
	public GameObject cam7;
	
	public GameObject mercides1; //3rd person object
	public GameObject mercides2;
	
	public GameObject explode; //exoplison prefab
	
	public GameObject Convey; //last focused on GunMan fighter jet
	public GameObject Heli1; //Heli gets removed in palce of 3rd person object
	public GameObject Heli2;

	
	void Start () {
	
		StartCoroutine(FirstCam());

	}
	

	void Update () {
		
	}
	
	IEnumerator FirstCam(){
	// The delays add up, so cuts land at 10, 15, 18.5, 25.5 and 36.9 seconds after Start.
	yield return new WaitForSeconds(10);
	cam1.SetActive(false);
	cam2.SetActive(true);
	StartCoroutine(SecondCam());
	}
	
	IEnumerator SecondCam(){
	yield return new WaitForSeconds(5);
	cam2.SetActive(false);
	cam3.SetActive(true);
	Convey.SetActive(true);
	Heli1.SetActive(true);
	Heli2.SetActive(true);
	StartCoroutine(ThirdCam());
	}
	
	IEnumerator ThirdCam(){
	yield return new WaitForSeconds(3.5f);
	cam3.SetActive(false);
	cam4.SetActive(true);
	Heli1.SetActive(false);
	Heli2.SetActive(false);
	StartCoroutine(FourthCam());
	}
	
	IEnumerator FourthCam(){
	yield return new WaitForSeconds(7);
	cam4.SetActive(false);
	cam5.SetActive(true);
	StartCoroutine(FifthCam());
	}
	
	IEnumerator FifthCam(){
	yield return new WaitForSeconds(11.4f);
	cam5.SetActive(false);
	cam6.SetActive(true);
	StartCoroutine(SixthCam());
	// Runs alongside SixthCam, so explode turns on 2.2 s after this cut, just before SixthCam's
	// 2.4 s switch.
	StartCoroutine(explosion());
	}
	
	IEnumerator explosion(){
		yield return new WaitForSeconds(2.2f);
		explode.SetActive(true);
	}
	
	IEnumerator SixthCam(){
	yield return new WaitForSeconds(2.4f);
	mercides1.SetActive(false);
	mercides2.SetActive(true);
	// No camera object is switched on here; cam7 only comes on 5.2 s later in SeventhCam.
	cam6.SetActive(false);
	StartCoroutine(SeventhCam());
	}
	
	IEnumerator SeventhCam(){
	yield return new WaitForSeconds(5.2f);
	cam7.SetActive(true );
	cam6.SetActive(false);
	mercides2.SetActive(false);	
	Convey.SetActive(false);
	
	}
	
	

}
