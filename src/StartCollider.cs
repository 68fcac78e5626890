using UnityEngine;

public class StartCollider : MonoBehaviour {
    public GameObject stopper;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// Any trigger entering activates stopper; the entering collider is not checked.
    /// </summary>
    void OnTriggerEnter()
    {
        stopper.SetActive(true);
    }
}
