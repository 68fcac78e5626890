using UnityEngine;

public class raycast : MonoBehaviour 
{
	public Camera cam ;
	public RaycastHit ray;
	// Use this for initialization
	void Start ()
	{
	}
	/// <summary>
	/// Shared by all instances, and keeps the last object hit even after later rays miss.
	/// </summary>
	public static Transform attach;
	// Update is called once per frame
	void  Update () 
	{
		// The ray reaches at most 10 units from the camera.
		if(Physics.Raycast(cam.transform.position,cam.transform.forward, out ray, 10))
		{
			print(ray.collider.name);
			if(ray.collider)
			{
				attach = ray.collider.transform;
			}
		}
	}
	public void PlaceMine()
	{

	}
}
