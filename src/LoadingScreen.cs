/*
 * Draws a loading screen laid out at 1280x800, on which five bar segments grow to full size over
 * the first frames while a bullet image slides right at a rising speed. Update gives each segment
 * its width and height on one set frame. OnGUI moves the bullet by speed on every call and starts
 * BulletSpeed, which adds 0.01 to speed 0.02 s later.
 */
using UnityEngine;
using System.Collections;

public class LoadingScreen : MonoBehaviour {

	private float frames;
	public GUIStyle Background;
	public Rect bg_pos;
	
	public GUIStyle Bar;
	public Rect bar_pos;
	
	public GUIStyle Bar1;
	public Rect bar1_pos;
		
	public GUIStyle Bar2;
	public Rect bar2_pos;
	
	public GUIStyle Bar3;
	public Rect bar3_pos;
		
	public GUIStyle Bar4;
	public Rect bar4_pos;
	
	public GUIStyle Bar5;
	public Rect bar5_pos;
		
	public GUIStyle Bullet;
	public Rect b_pos;
	
	public float speed;
	
	
	private float native_width = 1280;
	private float native_height = 800;
	
	// Use this for initialization
	void Start () {
		
	
	}
	
	// Update is called once per frame
	void Update () {
		// Counted in frames, not seconds, so the bar fills within about seven frames whatever the
		// frame rate.
		frames ++;
		Debug.Log(frames);
		// Frame 6 sets nothing; the segment widths step through 183, 351, 484, 557 and 669, and
		// each height is 32.
		if(frames == 2){
			bar1_pos.width = 183;
            bar1_pos.height = 32;
		}
		if(frames == 3){
			bar2_pos.width = 351;
	        bar2_pos.height = 32;

		}
		if(frames == 4){
			bar3_pos.width = 484;
            bar3_pos.height = 32;
		}
		if(frames == 5){
			bar4_pos.width = 557;
            bar4_pos.height = 32;
		}
		if(frames == 7){
			bar5_pos.width = 669;
            bar5_pos.height = 32;
		}


	}
	void OnGUI()
	{
		
		float rx = Screen.width / native_width;
        float ry = Screen.height / native_height;
        GUI.matrix = Matrix4x4.TRS(new Vector3(0,0,0), Quaternion.identity, new Vector3(rx,ry,1));

		// OnGUI can run several times per frame, so both the bullet's movement and the number of
		// BulletSpeed coroutines depend on how many GUI events occur, not on elapsed time.
		b_pos.x += speed;
		GUI.Box (bg_pos, string.Empty, Background);
		GUI.Box (bar_pos, string.Empty, Bar);
		GUI.Box (bar1_pos, string.Empty, Bar1);
		GUI.Box (bar2_pos, string.Empty, Bar2);
		GUI.Box (bar3_pos, string.Empty, Bar3);
		GUI.Box (bar4_pos, string.Empty, Bar4);
		GUI.Box (bar5_pos, string.Empty, Bar5);
		GUI.Box (b_pos, string.Empty, Bullet);
		

		StartCoroutine(BulletSpeed());
	}
	IEnumerator BulletSpeed ()
	{
		yield return new WaitForSeconds(0.02f);
		speed += 0.01f;
		
	}
}
