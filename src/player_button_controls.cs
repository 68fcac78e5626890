/*
 * Touch HUD for the player, laid out on a 1280x800 grid scaled to the screen. Update reads the
 * Ammo component's weapon name into per-weapon flags, schedules removal of a spawned blood effect,
 * and notes ended touches. OnGUI draws the health bar and ammo icons, plus buttons that pause,
 * switch weapons through vp_FPInput's SetWeapon, toggle zoom, crouch or stand, and set fire for
 * the mine. health takes 25 points on every other call and enables the PlayerDied component once
 * health is used up. Mine and Gernade spawn their prefabs at marker objects.
 */
using UnityEngine;
using vp_FPSExample;

public class player_button_controls : MonoBehaviour {
    public GameObject pause;
	public GameObject Playerbody;
    public GameObject PlayerDied;
    /// <summary>
    /// Flipped by each press of the zoom button.
    /// </summary>
    public bool z_click = true;
    /// <summary>
    /// True while standing: crouch only acts when it is true, and stand only when it is false.
    /// </summary>
    public bool c_click = true;
    /// <summary>
    /// Flipped on every health call, so only every other call deducts.
    /// </summary>
    public bool hit_flag = true;
    public Camera MainCam;

    public GUIStyle Joystick;
    public Rect J_pos;
    public GUIStyle Health;
    public Rect h_pos;
    public GUIStyle HealthBar;
    public Rect hb_pos;
    public GUIStyle Bullet;
    public Rect b_pos;
    public GUIStyle Bullet1;
    public Rect b1_pos;
    public GUIStyle Bullet2;
    public Rect b2_pos;
    public GUIStyle Rocket;
    public Rect rk_pos;
    public GUIStyle Rocket1;
    public Rect rk1_pos;
    public GUIStyle Rocket2;
    public Rect rk2_pos;
    public GUIStyle Zoombtn;
    public Rect z_pos;
    public GUIStyle Crouchbtn;
    public Rect c_pos;
    public GUIStyle Standbtn;
    public Rect s_pos;
    public GUIStyle Weapnsbtn;
    public Rect w_pos;
    public GUIStyle Pistolbtn;
    public Rect pl_pos;
    public GUIStyle Revolverbtn;
    public Rect r_pos;
    public GUIStyle MachineGunbtn;
    public Rect mg_pos;
    public GUIStyle Rocketbtn;
    public Rect rl_pos;
    public GUIStyle Minebtn;
    public Rect mn_pos;
    public GUIStyle Minefirebtn;
    public Rect mnf_pos;
    public GUIStyle Gernadebtn;
    public Rect g_pos;
    public GUIStyle Pausebtn;
    public Rect p_pos;

	private float native_width = 1280;
	private float native_height = 800;

	/// <summary>
	/// Copies of the six weapon-button Rects taken in Start. Rect is a struct, so later size
	/// changes to mg_pos or rl_pos do not show up here.
	/// </summary>
	public Rect[] pos;
    public bool fire, zoom, weaponpressed = false;
	private bool pistol_flag,revolver_flag,machinegun_flag,rocketlauncher_flag,gernade_flag,mine_flag;

    public GameObject mine, mine_pos;
    public GameObject gernade, gernade_pos;

    /// <summary>
    /// Also used as the drawn width of the health bar in layout units.
    /// </summary>
    public int HealthValue = 300;
  public int i;
    int pl_b, pl_c, r_b, r_c, mg_b, mg_c, rl_b, rl_c, g_b, g_c, mn_b, mn_c;
    public float healthbar_pos = 60;
    public bool menucheck = true;
    bool check = true;
	// Use this for initialization
	void Start () {
        // Replaces any inspector value. FindGameObjectWithTag only returns active objects, so the
        // "DieMenu" object must be active when this runs.
        PlayerDied = GameObject.FindGameObjectWithTag("DieMenu");
        pos = new Rect[6];

        pos[0] = pl_pos;
        pos[1] = r_pos;
        pos[2] = mg_pos;
        pos[3] = rl_pos;
        pos[4] = g_pos;
        pos[5] = mn_pos;
        
	}
	// Update is called once per frame
	void Update () {
  
        // Each frame a "BloodEffect(Clone)" object exists, one such object is scheduled to be
        // destroyed a second later.
        if (GameObject.Find("BloodEffect(Clone)"))
        {
            Destroy(GameObject.Find("BloodEffect(Clone)"), 1.0f);
        }
        // These flags are only set here, never cleared, so each stays true once its weapon has
        // been current.
        switch (GetComponent<Ammo>().WeaponName)
        {
            case "pistol":
                pistol_flag = true;
                break;
            case "revolver":
                revolver_flag = true;
                break;
            case "machinegun":
                machinegun_flag = true;
                break;
            case "RocketLauncher":
                rocketlauncher_flag = true;
                break;
            case "Gernade":
                gernade_flag = true;
                break;
            case "Mine":
                mine_flag = true;
                break;
        }
        if (Input.touchCount>0)
        {
            foreach (var touch in Input.touches)
            {
                if (touch.phase == TouchPhase.Ended)
                {
                    check = true;
                }
            }
        }
        
    }

    
    void OnGUI()
    {
		// On a 2560x1600 screen rx = ry = 2, so a 157x86 button is drawn at 314x172.
		float rx = Screen.width / native_width;
		float ry = Screen.height / native_height;
		GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(rx, ry, 1));
		// Width is set before the bar is drawn but x only after it, so a changed healthbar_pos
		// shows on the next OnGUI pass.
		hb_pos.width = HealthValue;
		GUI.Box(hb_pos, string.Empty, HealthBar);
		hb_pos.x = healthbar_pos;
		GUI.Box(h_pos, string.Empty, Health);

	    GUI.Box(b_pos, string.Empty, Bullet);
		GUI.Box(b1_pos, string.Empty, Bullet1);
		GUI.Box(b2_pos, string.Empty, Bullet2);
		GUI.Box(rk_pos, string.Empty, Rocket);
		GUI.Box(rk1_pos, string.Empty, Rocket1);
		GUI.Box(rk2_pos, string.Empty, Rocket2);

        GUI.Button(J_pos,string.Empty, Joystick);
        // The mine-fire button gets a 120x150 size only while the weapon's string form matches
        // this text; at zero size it cannot be pressed.
        if (vp_FPWeaponShooter.which_weapon.ToString() == "6Mine (vp_FPWeapon)")
        {
            mnf_pos.height = 150;
            mnf_pos.width = 120;
        }
        else
        {
            mnf_pos.height = 0;
            mnf_pos.width = 0;
        }
        if (GUI.Button(p_pos, string.Empty, Pausebtn))
        {
            // Pausing freezes scaled time, and PauseMenu sets it back to 1 when one of its buttons
            // is pressed.
            Time.timeScale = 0;
            pause.SetActive(true);
        }
        else if (GUI.Button(mg_pos, string.Empty, MachineGunbtn))
        {

            // The machine-gun and rocket buttons swap: the pressed one shrinks to zero, the other
            // grows to 157x86, and all six ammo icons are hidden before weapon slot 3 is selected.
            rl_pos.height = 86;
            rl_pos.width = 157;
            mg_pos.height = 0;
            mg_pos.width = 0;
            rk_pos.height = 0;
            rk_pos.width = 0;
            rk1_pos.height = 0;
            rk1_pos.width = 0;
            rk2_pos.height = 0;
            rk2_pos.width = 0;
            b_pos.height = 0;
            b_pos.width = 0;
            b1_pos.height = 0;
            b1_pos.width = 0;
            b2_pos.height = 0;
            b2_pos.width = 0;
            GetComponent<vp_FPInput>().Player.SetWeapon.TryStart(3);
           
        }
        else if (GUI.Button(rl_pos, string.Empty, Rocketbtn))
        {
            // Mirror of the machine-gun case: the rocket button hides itself, the machine-gun
            // button reappears, the ammo icons are hidden, and slot 4 is selected.
            mg_pos.height = 86;
            mg_pos.width = 157;
            rl_pos.height =0 ;
            rl_pos.width = 0;
            b_pos.height = 0;
            b_pos.width = 0;
            b1_pos.height = 0;
            b1_pos.width = 0;
            b2_pos.height = 0;
            b2_pos.width = 0;
            rk_pos.height = 0;
            rk_pos.width = 0;
            rk1_pos.height = 0;
            rk1_pos.width = 0;
            rk2_pos.height = 0;
            rk2_pos.width = 0;

            GetComponent<vp_FPInput>().Player.SetWeapon.TryStart(4);

        }
        else if (GUI.Button(z_pos, string.Empty, Zoombtn))
        {
            if (z_click)
            {
                z_click = false;
            }
            else if (!z_click)
            {
                z_click = true;
            }
        }
        else if (GUI.Button(pl_pos, string.Empty, Pistolbtn))
        {
            GetComponent<vp_FPInput>().Player.SetWeapon.TryStart(1);
            weaponpressed = true;
                menucheck = true;
        }
         // A new if chain starts here, so these buttons are tested even when a button in the chain
         // above was pressed. Slots run 1 pistol, 2 revolver, 3 machine gun, 4 rocket launcher, 5
         // grenade, 6 mine.
         if (GUI.Button(r_pos, string.Empty, Revolverbtn))
        {
            GetComponent<vp_FPInput>().Player.SetWeapon.TryStart(2);
            weaponpressed = true;
                menucheck = true;
        }
         else if (GUI.Button(mg_pos, string.Empty, MachineGunbtn))
        {
            GetComponent<vp_FPInput>().Player.SetWeapon.TryStart(3);
            weaponpressed = true;
                menucheck = true;
        }
         else if (GUI.Button(rl_pos, string.Empty, Rocketbtn))
        {
            GetComponent<vp_FPInput>().Player.SetWeapon.TryStart(4);
            weaponpressed = true;
                menucheck = true;
        }
         else if (GUI.Button(g_pos, string.Empty, Gernadebtn))
        {
            GetComponent<vp_FPInput>().Player.SetWeapon.TryStart(5);
            weaponpressed = true;
                menucheck = true;
        }
         else if (GUI.Button(mn_pos, string.Empty, Minebtn))
        {
            GetComponent<vp_FPInput>().Player.SetWeapon.TryStart(6);
            weaponpressed = true;
                menucheck = true;
        }
        else if (GUI.Button(c_pos, string.Empty, Crouchbtn))
        {
            // Lowers the body by 0.85 units and swaps the crouch button for the stand button by
            // width. c_click stops a second press from lowering it again.
            if (c_click)
            {
                Playerbody.transform.position -= new Vector3(0, 0.85f, 0);
                c_click = false;
                c_pos.width = 0;
                s_pos.width = 164;
            }
        }
        else if (GUI.Button(s_pos, string.Empty, Standbtn))
        {
            if (!c_click)
            {
                // Reverses the crouch: raises the body by the same 0.85 units and swaps the
                // buttons back.
                Playerbody.transform.position += new Vector3(0, 0.85f, 0);
                c_click = true;
                s_pos.width = 0;
                c_pos.width = 164;
            }
        }
        else if (GUI.Button(mnf_pos, string.Empty, Minefirebtn))
        {
            // Set here and not cleared anywhere in this class.
            fire = true;
        }
    }
    public void Mine()
    {
        // Spawns the prefab at the marker's position and rotation.
        Instantiate(mine, mine_pos.transform.position, mine_pos.transform.rotation);
    }
    public void Gernade()
    {
        Instantiate(gernade, gernade_pos.transform.position, gernade_pos.transform.rotation);
    }

    /// <summary>
    /// Starting from 300 with hit_flag true, calls 1, 3, ..., 23 each take 25 and move the bar 4.5
    /// right. Calls 2, 4, ..., 22 only flip the flag. After call 23 health is 0, so call 24 enables
    /// the PlayerDied component on the "DieMenu" object.
    /// </summary>
    public void health()
    {
        if (HealthValue > 0)
        {
            if (gameObject.GetComponent<player_button_controls>().hit_flag)
            {
                HealthValue = HealthValue - 25;
                healthbar_pos = healthbar_pos + 4.5f;
                gameObject.GetComponent<player_button_controls>().hit_flag = false;
            }
            else
            {
                gameObject.GetComponent<player_button_controls>().hit_flag = true;
            }
        }
        else
        {
                PlayerDied.GetComponent<PlayerDied>().enabled=true;
        }
    }

   /// <summary>
   /// Static, so it can be called without an instance; it only restores time scale.
   /// </summary>
   public static void Resume()
    {
        Time.timeScale = 1;
    }
}
