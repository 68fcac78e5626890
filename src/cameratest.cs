using UnityEngine;

public class cameratest : MonoBehaviour {
    public Camera cam;
	public GameObject enemy;
     Plane[] planes;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Frustum planes are recomputed every frame, so they follow the camera as it moves.
        planes = GeometryUtility.CalculateFrustumPlanes(cam);
		if(GeometryUtility.TestPlanesAABB(planes,enemy.GetComponent<Collider>().bounds))
        Debug.Log("Object inside frustum");
        else
        Debug.Log("Object not visible");
	}
}
