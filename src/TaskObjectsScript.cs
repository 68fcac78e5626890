using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;
using UnityEngine.UI;

public class point0_trigger : MonoBehaviour {
	/// <summary>
	/// Static, so every instance shares one flag, and the latest Start, enter or exit on any of
	/// them wins.
	/// </summary>
	public static bool Point0_taken;

	void Start()
	{
		Point0_taken = false;
	}
	void Update()
	{

	}
	/// <summary>
	/// Any collider sets the flag; with two overlapping, the first one to leave clears it.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		Point0_taken = true;
		print ("taken");
	}
	void OnTriggerExit(Collider other)
	{
		Point0_taken = false;
		print ("available");
	}
}
public class point1_trigger : MonoBehaviour {
	public static bool Point1_taken;
	// Use this for initialization
	void Start () {
		Point1_taken = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// The parameterless form still receives trigger events from any collider.
	/// </summary>
	void OnTriggerEnter()
	{
		Point1_taken = true;
	}
	void OnTriggerExit()
	{
		Point1_taken = false;

	}
}
public class point2_trigger : MonoBehaviour {
	public static bool Point2_taken;
	// Use this for initialization
	void Start () {
		Point2_taken = false;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerEnter()
	{
		Point2_taken = true;
	}
	void OnTriggerExit()
	{
		Point2_taken = false;
		
	}
}
