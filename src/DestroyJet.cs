using UnityEngine;
using System.Collections;

public class DestroyJet : MonoBehaviour {
	
	public GameObject Fire; //Fire prefab
	public GameObject GameComplete; //Level complete

	void Start () {
		
		
	}

	void Update () {
	
	}
	
	public void GameOverJet(){  //Called when cannon hits GunMan fighter plane
		
		Fire.SetActive(true); //Set Fire prefab on
		// Saved before the 3-second delay, so the value is stored even if the scene changes before
		// the panel appears.
		PlayerPrefs.SetInt("LevelThree",3);
		StartCoroutine(LevelComplete());
		
	}
	
	
	IEnumerator LevelComplete(){ //Complete level
	
	
	yield return new WaitForSeconds(3);
	GameComplete.SetActive(true);
	
	
	}
}
