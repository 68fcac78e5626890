/*
 * Shows a "Tap to Skip.." box and ends the intro camera sequence when a touch begins or the left
 * mouse button is down. At that point it disables CameraControl on the object named "Plane" and
 * stops its coroutines, deactivates cam0 to cam6 and convey, and activates cam7.
 */
using UnityEngine;

public class ScreenTap : MonoBehaviour {
    public GameObject cam0;
    public GameObject cam1;
    public GameObject cam2;
    public GameObject cam3;
    public GameObject cam4;
    public GameObject cam5;
    public GameObject cam6;
    public GameObject cam7;
    public GameObject StartGame;
    public GameObject convey;

    public GUIStyle Tap;
    public Rect t_pos;
    bool check;
	// Use this for initialization
	void Start () {
        check = false;
        StartGame = GameObject.Find("Plane");
	}
	
	// Update is called once per frame
	void Update () {

        // && binds tighter than ||, so this means a beginning first touch or a held mouse button.
        // While the button is held, the whole block repeats each frame.
        if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began || Input.GetMouseButton(0))
        {
            StartGame.GetComponent<CameraControl>().enabled = false;  
            StartGame.GetComponent<CameraControl>().StopAllCoroutines();
            cam0.SetActive(false);
            cam1.SetActive(false);
            cam2.SetActive(false);
            cam3.SetActive(false);
            cam4.SetActive(false);
            cam5.SetActive(false);
            cam6.SetActive(false);
            convey.SetActive(false);
            cam7.SetActive(true);
        }
	}
    void OnGUI()
    {
        GUI.Box(t_pos, "Tap to Skip..", Tap);
    }
}
