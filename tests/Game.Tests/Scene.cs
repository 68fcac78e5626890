using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The engine stand-in is static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The host's part in the tests: a fresh scene, and objects built as the scene would build them.
/// </summary>
static class Scene {
	public static void Fresh(string scene = "Menu") {
		EngineHost.Reset(scene);
		EngineHost.Echo = false;
		EngineHost.Scenes = new List<string> { "Menu", "L01", "L02", "L03", "L04", "L05", "L06", "L07", "L08", "L09", "L10", "MainMenu" };
	}

	public static GameObject Obj(string name, float x = 0, float y = 0, float z = 0, bool active = true) {
		var g = new GameObject(name);
		g.transform.position = new Vector3(x, y, z);
		g.SetActive(active);
		return g;
	}

	public static T Add<T>(this GameObject g) where T : Component, new() {
		return g.AddComponent<T>();
	}

	/// <summary>
	/// A screen object: the behaviour with the AudioSource and AudioListener its code calls.
	/// </summary>
	public static T Screen<T>(string name, bool active = true) where T : MonoBehaviour, new() {
		GameObject g = Obj(name, active: active);
		g.Add<AudioSource>();
		g.Add<AudioListener>();
		return g.Add<T>();
	}

	/// <summary>
	/// Clicks the middle of a rect laid out for the 1280x800 screen, or for 800x480 (the pause, death
	/// and mission complete screens).
	/// </summary>
	public static void Click(Rect r, bool for800x480 = false) {
		float sx = for800x480 ? 1.6f : 1, sy = for800x480 ? 800f / 480 : 1;
		EngineHost.Click((r.x + r.width / 2) * sx, (r.y + r.height / 2) * sy);
	}

	public static readonly Rect Top = new Rect(100, 100, 200, 100), Middle = new Rect(100, 300, 200, 100), Bottom = new Rect(100, 500, 200, 100);

	/// <summary>
	/// The player as the levels hold it: the touch HUD with its inventory and weapons "1Pistol" to
	/// "6Mine", the body, the touch controls, and the pause menu and death screen (hidden).
	/// </summary>
	public static player_button_controls Player(float x = 0, float z = 0) {
		GameObject p = Obj("Player", x, 0, z);
		p.Add<Rigidbody>();
		p.Add<BoxCollider>().size = new Vector3(1, 2, 1);
		p.Add<vp_Inventory>();
		p.Add<Ammo>();
		p.Add<vp_FPInput>();
		p.Add<vp_SimpleCrosshair>();
		p.Add<vp_SimpleHUD>();
		foreach (string weapon in new[] { "1Pistol", "2Revolver", "3MachineGun", "4RocketLauncher", "5Gernade", "6Mine" }) {
			Obj(weapon, x, 1, z).transform.parent = p.transform;
			GameObject.Find(weapon).Add<vp_FPWeapon>();
		}
		GameObject body = Obj("body", x, 1, z);
		body.transform.parent = p.transform;
		GameObject controls = Obj("Controls");

		var pause = Screen<PauseMenu>("Pause", active: false);
		pause.Player = p;
		pause.Player_Controls = controls;
		pause.rmb_pos = Top;
		pause.rtb_pos = Middle;
		pause.mm_pos = Bottom;
		var died = Screen<PlayerDied>("Die Menu");
		died.tag = "DieMenu";
		died.enabled = false;
		died.Controls = controls;
		died.Death = new AudioClip("death");
		died.rtb_pos = Top;
		died.mm_pos = Middle;

		var hud = p.Add<player_button_controls>();
		hud.Playerbody = body;
		hud.pause = pause.gameObject;
		hud.hb_pos = new Rect(60, 20, 300, 30);
		hud.p_pos = new Rect(1180, 20, 80, 80);
		hud.mg_pos = new Rect(1100, 400, 157, 86);
		hud.rl_pos = new Rect(1100, 400, 0, 0);
		hud.z_pos = new Rect(1100, 520, 100, 100);
		hud.pl_pos = new Rect(20, 200, 100, 60);
		hud.r_pos = new Rect(20, 270, 100, 60);
		hud.g_pos = new Rect(20, 340, 100, 60);
		hud.mn_pos = new Rect(20, 410, 100, 60);
		hud.c_pos = new Rect(1100, 640, 164, 100);
		hud.s_pos = new Rect(1100, 640, 0, 100);
		hud.mnf_pos = new Rect(900, 640, 0, 0);
		hud.gernade = Gernade("Gernade");
		hud.mine = Gernade("Mine");
		hud.gernade_pos = hud.mine_pos = body;
		return hud;
	}

	/// <summary>
	/// The gernade and mine prefabs: thrown by GernadeandMine, with GernadeThrow disabled on them.
	/// </summary>
	public static GameObject Gernade(string name) {
		GameObject g = EngineHost.Prefab(name);
		g.Add<AudioSource>();
		g.Add<SphereCollider>().isTrigger = true;
		g.Add<GernadeThrow>().enabled = false;
		g.Add<GernadeandMine>().gernade = g.Add<Rigidbody>();
		return g;
	}

	/// <summary>
	/// "ColliderArea4", whose Level1_complete counts the level's kills.
	/// </summary>
	public static Level1_complete Kills() {
		return Obj("ColliderArea4").Add<Level1_complete>();
	}

	/// <summary>
	/// An enemy: its body collider on "Enemy", tagged "Enemy", the head collider "marine" and the life
	/// bar as children.
	/// </summary>
	public static EnemyLife Enemy(float x = 0, float z = 0) {
		GameObject e = Obj("Enemy", x, 0, z);
		e.tag = "Enemy";
		e.Add<BoxCollider>().size = new Vector3(1, 1.5f, 1);
		e.Add<Animation>();
		e.Add<AudioSource>();
		var life = e.Add<EnemyLife>();
		GameObject head = Obj("marine", x, 1.6f, z);
		head.transform.parent = e.transform;
		life.head = head.Add<SphereCollider>();
		life.LifeBar = Obj("LifeBar", x, 2.5f, z);
		life.LifeBar.transform.parent = e.transform;
		return life;
	}

	/// <summary>
	/// The player as the enemies see it: "Player" with its collider and Rigidbody, and its "body".
	/// </summary>
	public static GameObject Target(float x = 0, float z = 0) {
		GameObject p = Obj("Player", x, 0, z);
		p.Add<Rigidbody>();
		p.Add<BoxCollider>().size = new Vector3(1, 2, 1);
		Obj("body", x, 1, z).transform.parent = p.transform;
		return p;
	}

	/// <summary>
	/// Gives an enemy what its shooting scripts use: a gun, the bullet and muzzle prefabs, and eyes.
	/// </summary>
	public static T Shooter<T>(EnemyLife enemy) where T : MonoBehaviour, new() {
		GameObject gun = Obj("Gun", enemy.transform.position.x, 1.2f, enemy.transform.position.z);
		gun.transform.parent = enemy.transform;
		T shooter = enemy.gameObject.Add<T>();
		foreach (var (field, value) in new (string, object)[] {
			("Gun", gun), ("Bullet", EngineHost.Prefab("EnemyBullet")), ("Muzzle", EngineHost.Prefab("Muzzle")),
			("FireSound", new AudioClip("fire")), ("eyes", gun.Add<Camera>()) }) {
			typeof(T).GetField(field)?.SetValue(shooter, value);
		}
		return shooter;
	}
}
