/*
 * Empty behaviour: Start and Update do nothing.
 */
using UnityEngine;

public class testger : MonoBehaviour
{
	void Start ()
	{
	}

	void Update ()
	{
	}
}
