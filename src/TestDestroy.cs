using UnityEngine;

public class TestDestroy : MonoBehaviour {
    

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// Destroys the object only when damage is above 8; it still prints after Destroy, because
    /// destruction is deferred to the end of the frame.
    /// </summary>
    void Damage(float damage)
    {
        if (damage>8)
        {
            Destroy(gameObject);
        }
        print(damage);
    }
}
