using UnityEngine.UI;
using UnityEngine;


/// <summary>
/// Both methods are empty, so this component has no effect.
/// </summary>
public class StartAdds : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{


	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
