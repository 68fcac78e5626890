/*
 * Drives the player's touch HUD and its combat scripts through the engine host. Each test builds
 * an L01 scene with Scene.Player, then either presses HUD rects by clicking their centres and
 * stepping a frame, or advances time with EngineHost.Run. It then checks the wielded weapon,
 * button widths, health fields, objects spawned or destroyed, and sounds played. Buttons that
 * share a screen spot swap by width, so a width of 0 marks the hidden one. Static values such as
 * vp_FPWeaponShooter.which_weapon and the level kill counters outlive a test, so the gernade test
 * zeroes the counters itself.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Jobs 12 to 15: the touch HUD, taking damage, ammo, gernades and mines.
/// </summary>
public class PlayerTests {
	/// <summary>
	/// Builds the L01 player and runs one frame so the HUD's startup has run before any press;
	/// every HUD test starts from here with the pistol wielded.
	/// </summary>
	static player_button_controls Hud() {
		Scene.Fresh("L01");
		player_button_controls hud = Scene.Player();
		EngineHost.Step();
		return hud;
	}

	/// <summary>
	/// Clicks the rect's centre on the 1280x800 layout, then steps one frame so the HUD handles the
	/// click before the test reads its fields.
	/// </summary>
	static void Press(Rect r) {
		Scene.Click(r);
		EngineHost.Step();
	}

	[Fact]
	public void HudButtonsWieldWeaponsCrouchAndZoom() {
		player_button_controls hud = Hud();
		Assert.Equal("1Pistol", vp_FPWeaponShooter.which_weapon.name);
		// Wielding the gernade swaps the active weapon child: 5Gernade is found and 1Pistol is
		// not, since GameObject.Find skips inactive objects.
		Press(hud.g_pos);
		Assert.Equal("5Gernade", vp_FPWeaponShooter.which_weapon.name);
		Assert.True(GameObject.Find("5Gernade") && !GameObject.Find("1Pistol"));
		// mg_pos and rl_pos share the spot at 1100,400. Wielding the machine gun shrinks its own
		// button to width 0 and gives the rocket launcher button a size; wielding the launcher
		// restores the machine gun's 157 and hides its own.
		Press(hud.mg_pos);
		Assert.Equal("3MachineGun", vp_FPWeaponShooter.which_weapon.name);
		Assert.Equal(0, hud.mg_pos.width);
		Press(hud.rl_pos);
		Assert.Equal("4RocketLauncher", vp_FPWeaponShooter.which_weapon.name);
		Assert.Equal(157, hud.mg_pos.width);
		Assert.Equal(0, hud.rl_pos.width);
		// Crouch lowers the body from y 1 to 0.15 and puts the stand button, now 164 wide, in the
		// crouch button's place; standing raises the body back to 1.
		Press(hud.c_pos);
		Assert.Equal(1 - 0.85f, hud.Playerbody.transform.position.y, 4);
		Assert.Equal(164, hud.s_pos.width);
		Press(hud.s_pos);
		Assert.Equal(1, hud.Playerbody.transform.position.y, 4);
		// The first zoom press leaves z_click false and the second sets it, so zoom toggles.
		Press(hud.z_pos);
		Assert.False(hud.z_click);
		Press(hud.z_pos);
		Assert.True(hud.z_click);
		// The Box drawn at y 20 is the health bar laid out by hb_pos, still at its full 300 width.
		Assert.Equal(300, EngineHost.Drawn.First(c => c.Rect.y == 20 && c.Kind == "Box").Rect.width);
	}

	[Fact]
	public void MineFireButtonShowsOnlyWhileTheMineIsWielded() {
		player_button_controls hud = Hud();
		// The mine fire button is 0 wide until the mine is wielded, then 120; pressing it sets
		// fire, and wielding the pistol hides it again.
		Assert.Equal(0, hud.mnf_pos.width);
		Press(hud.mn_pos);
		Assert.Equal(120, hud.mnf_pos.width);
		Press(hud.mnf_pos);
		Assert.True(hud.fire);
		Press(hud.pl_pos);
		Assert.Equal(0, hud.mnf_pos.width);
	}

	[Fact]
	public void RevolverButtonWieldsTheRevolverAndPlacesNoMine() {
		player_button_controls hud = Hud();
		Press(hud.r_pos);
		Assert.Equal("2Revolver", vp_FPWeaponShooter.which_weapon.name);
		Assert.False(GameObject.Find("Mine(Clone)"));
	}

	[Fact]
	public void BloodEffectsAreRemovedOneSecondAfterTheyAppear() {
		Hud();
		Object.Instantiate(EngineHost.Prefab("BloodEffect"), Vector3.zero, Quaternion.identity);
		// The effect must exist after 0.9 s and be gone by 1.1 s, which pins its lifetime to about
		// one second.
		EngineHost.Run(0.9f);
		Assert.True(GameObject.Find("BloodEffect(Clone)"));
		EngineHost.Run(0.2f);
		Assert.False(GameObject.Find("BloodEffect(Clone)"));
	}

	[Fact]
	public void HealthTakes25OnEverySecondCallAndOpensTheDeathScreenAtZero() {
		player_button_controls hud = Hud();
		var died = GameObject.FindGameObjectWithTag("DieMenu").GetComponent<PlayerDied>();
		// The first call takes 300 to 275 and moves the bar to 64.5; the second call takes
		// nothing.
		hud.health();
		Assert.Equal(275, hud.HealthValue);
		Assert.Equal(64.5f, hud.healthbar_pos);
		hud.health();
		Assert.Equal(275, hud.HealthValue);
		// That makes 23 calls. Hits land on the odd ones, twelve hits of 25 taking 300 to 0, and
		// the death screen stays off until the 24th call enables it.
		for (int i = 0; i < 21; i++) {
			hud.health();
		}
		Assert.Equal(0, hud.HealthValue);
		Assert.False(died.enabled);
		hud.health();
		Assert.True(died.enabled);
		// One frame later the health bar box is drawn 0 wide.
		EngineHost.Step();
		Assert.Equal(0, EngineHost.Drawn.First(c => c.Rect.y == 20 && c.Kind == "Box").Rect.width);
	}

	/// <summary>
	/// An incoming shot at height 1 on the player's line, with a 0.2 radius sphere collider, a
	/// Rigidbody to move it and an AudioSource.
	/// </summary>
	static GameObject Shot(string name, float z) {
		GameObject b = Scene.Obj(name, 0, 1, z);
		b.Add<Rigidbody>();
		b.Add<SphereCollider>().radius = 0.2f;
		b.Add<AudioSource>();
		return b;
	}

	[Fact]
	public void EnemyBulletsThatHitThePlayerCallHealth() {
		player_button_controls hud = Hud();
		// This bullet starts 5 out at speed 40 toward the player box at the origin and reaches it
		// in about 0.125 s; the second flies away into the wall at z 21. Health ends at 275, a
		// single 25-point hit, so only the first counted, and both are destroyed on impact.
		GameObject bullet = Shot("EnemyBullet", 5);
		bullet.Add<BulletCollision>();
		GameObject wallShot = Shot("EnemyBullet", 20);
		wallShot.Add<BulletCollision>();
		Scene.Obj("Wall", 0, 1, 21).Add<BoxCollider>();
		bullet.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, -40);
		wallShot.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 40);
		EngineHost.Run(0.5f);
		Assert.Equal(275, hud.HealthValue);
		Assert.False(bullet);
		Assert.False(wallShot);
	}

	[Fact]
	public void HeliMissileTakes75ExplodesAndIsGone() {
		player_button_controls hud = Hud();
		// At 20 per second from z 3, the missile meets the player in about 0.15 s; the expected
		// 200 is 300 less both 75 and 25.
		GameObject missile = Shot("Missile", 3);
		var m = missile.Add<HeliMissle>();
		m.explosion = Scene.Obj("Explosion", active: false);
		m.sound = new AudioClip("blast");
		missile.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, -20);
		EngineHost.Run(0.3f);
		Assert.Equal(300 - 75 - 25, hud.HealthValue);
		Assert.True(m.explosion.activeSelf);
		Assert.Equal("blast", EngineHost.Played.Last());
		// On impact the collider goes at once while the object lingers, then it is destroyed
		// within the next second.
		Assert.Null(missile.GetComponent<Collider>());
		EngineHost.Run(1);
		Assert.False(missile);
	}

	[Fact]
	public void HealthBoxRefillsTheHealthAndIsGone() {
		player_button_controls hud = Hud();
		hud.HealthValue = 100;
		hud.healthbar_pos = 80;
		// The trigger box at z 0.5 already overlaps the player's 1x2x1 collider, so one frame
		// fires the pickup: health back to 300, bar to 60, listener on. The box outlives 0.3 s and
		// is gone by 0.5 s.
		GameObject box = Scene.Obj("HealthBox", 0, 0, 0.5f);
		box.Add<BoxCollider>().isTrigger = true;
		box.Add<AudioSource>();
		box.Add<AudioListener>().enabled = false;
		box.Add<HealthBox>();
		EngineHost.Step();
		Assert.Equal(300, hud.HealthValue);
		Assert.Equal(60, hud.healthbar_pos);
		Assert.True(box.GetComponent<AudioListener>().enabled);
		EngineHost.Run(0.3f);
		Assert.True(box);
		EngineHost.Run(0.2f);
		Assert.False(box);
	}

	/// <summary>
	/// A unit bank whose Type carries the weapon name and whose UnitType decides which ammo total
	/// it adds to.
	/// </summary>
	static vp_UnitBankInstance Bank(string weapon, vp_ItemType unit, int count) {
		return new vp_UnitBankInstance { Type = new vp_ItemType { DisplayName = weapon }, UnitType = unit, Count = count };
	}

	[Fact]
	public void AmmoReadsTheInventoryAndLatchesTheFullCounts() {
		player_button_controls hud = Hud();
		var inventory = hud.GetComponent<vp_Inventory>();
		var ammo = hud.GetComponent<Ammo>();
		var bullet = new vp_ItemType { DisplayName = "bullet" };
		var mgBullet = new vp_ItemType { DisplayName = "machinegun bullet" };
		// Pistol 12 plus revolver 13 read as "25", the null entry is passed over, and WeaponName
		// ends on the last bank, Mine.
		inventory.UnitBankInstances.Add(Bank("pistol", bullet, 12));
		inventory.UnitBankInstances.Add(Bank("revolver", bullet, 13));
		inventory.UnitBankInstances.Add(null);
		inventory.UnitBankInstances.Add(Bank("machinegun", mgBullet, 40));
		inventory.UnitBankInstances.Add(Bank("Mine", new vp_ItemType { DisplayName = "Mine" }, 3));
		EngineHost.Step();
		Assert.Equal("Mine", ammo.WeaponName);
		Assert.Equal(("25", "40", "3"), (ammo.guns_bullets, ammo.machinegun_bullets, ammo.mines));
		Assert.Equal((19, 0), (ammo.g_b, ammo.mg_b));
		// Raising the machine gun bank to 60 then dropping it to 10 leaves mg_b at 50, equal to 60
		// - 10, while g_b stays 19 and the text shows the current 10.
		inventory.UnitBankInstances[3].Count = 60;
		EngineHost.Step();
		inventory.UnitBankInstances[3].Count = 10;
		EngineHost.Step();
		Assert.Equal((19, 50), (ammo.g_b, ammo.mg_b));
		Assert.Equal("10", ammo.machinegun_bullets);
	}

	[Fact]
	public void AGernadeFliesBlastsAfterThreeSecondsAndKillsTheLivingEnemiesWithinItsRadius() {
		player_button_controls hud = Hud();
		Level1_complete kills = Scene.Kills();
		// These kill counters are static, so values from earlier tests are cleared here.
		Level2_Complete.kills = Level3_complete.kills = 0;
		// Three enemies stand within two units of x 0, z 75; far stands 20 units off and survives
		// the first blast.
		EnemyLife near = Scene.Enemy(1, 75), far = Scene.Enemy(20, 75);
		Scene.Enemy(-1, 75);
		Scene.Enemy(0, 77);
		var thrower = Scene.Obj("Thrower").Add<Gernade_Throwing>();
		thrower.player = hud.gameObject;
		EngineHost.Step();
		// Gernades are thrown at 0, 1 and 1.5 s. The first lies near z 72.5 with GernadeThrow off
		// at 2.9 s, and by 3.1 s it has blasted and near plays its dying animation.
		thrower.Call_gernade();
		EngineHost.Run(1);
		thrower.Call_gernade();
		EngineHost.Run(0.5f);
		thrower.Call_gernade();
		EngineHost.Run(1.4f);
		GameObject gernade = GameObject.Find("Gernade(Clone)");
		Assert.Equal(72.5f, gernade.transform.position.z, 0);
		Assert.False(gernade.GetComponent<GernadeThrow>().enabled);
		EngineHost.Run(0.2f);
		Assert.False(gernade);
		Assert.Equal("Daying_on_back", near.GetComponent<Animation>().Playing);
		EngineHost.Run(1);
		// The second gernade blasts where the three dead still lie: none is counted again.
		Assert.Equal(new[] { 3, 3, 3 }, new[] { kills.kills, Level2_Complete.kills, Level3_complete.kills });
		// Moved within 2 units, far falls to the third gernade around 4.5 s, raising the count to
		// 4; near, dead since about 3 s, is removed between 4.6 and 5.1 s.
		far.transform.position = new Vector3(2, 0, 75);
		EngineHost.Run(0.5f);
		Assert.Equal(4, kills.kills);
		Assert.Equal("Daying_on_back", far.GetComponent<Animation>().Playing);
		Assert.True(near);
		EngineHost.Run(0.5f);
		Assert.False(near);
	}

	[Fact]
	public void MinePlacingSpawnsAMine() {
		player_button_controls hud = Hud();
		var placer = Scene.Obj("Placer").Add<Mine_Placing>();
		placer.player = hud.gameObject;
		// Call_Mine spawns Mine(Clone) at once, without stepping a frame.
		placer.Call_Mine();
		Assert.True(GameObject.Find("Mine(Clone)"));
	}

	[Fact]
	public void GernadeControlThrowsAlongXAndArmsGernade1AfterThreeSeconds() {
		Scene.Fresh("L01");
		GameObject g = Scene.Obj("gernade");
		var control = g.Add<GernadeandMineControl>();
		control.gernade = g.Add<Rigidbody>();
		control.cam = Scene.Obj("cam").Add<Camera>();
		// Yaw 90 turns the camera's forward to +x, so the gernade is launched at 20 along x and
		// turned to match. gernade1's GernadeThrow is still off at 1 s and on by 3.1 s.
		control.cam.transform.rotation = Quaternion.Euler(0, 90, 0);
		control.gernade1 = Scene.Obj("gernade1");
		control.gernade1.Add<GernadeThrow>().enabled = false;
		EngineHost.Run(1);
		Assert.Equal(new Vector3(20, 0, 0), control.gernade.velocity);
		Assert.Equal(90, g.transform.rotation.eulerAngles.y, 2);
		Assert.False(control.gernade1.GetComponent<GernadeThrow>().enabled);
		EngineHost.Run(2.1f);
		Assert.True(control.gernade1.GetComponent<GernadeThrow>().enabled);
	}
}
