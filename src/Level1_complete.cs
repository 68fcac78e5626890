using UnityEngine.UI;
using UnityEngine;


/// <summary>
/// kills is read by StartTank, which starts the tank at 10.
/// </summary>
public class Level1_complete : MonoBehaviour
{
public int kills;
	
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{

	}
}
