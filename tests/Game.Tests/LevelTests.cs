/*
 * Drives the level scripts through a simulated scene. Each test starts from Scene.Fresh with a
 * scene name, places trigger zones and walkers along z, and moves a walker by teleporting it and
 * stepping the engine once so trigger callbacks fire. Kill-count scripts are fed by writing the
 * counter objects or static fields directly and then stepping. Timed effects are checked by
 * running the engine for spans on either side of the delay. Results come from active flags,
 * PlayerPrefs keys, the host's log and its list of loaded scenes.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Jobs 32 to 35: kill-count events, level triggers, level ends and the small behaviours.
/// </summary>
public class LevelTests {
	/// <summary>
	/// A trigger zone with the script that it carries.
	/// </summary>
	static GameObject Zone(string name, float z) {
		// Zones differ only in z and are spaced 10 apart in these tests, so a walker teleported to
		// a zone's z overlaps that zone.
		GameObject g = Scene.Obj(name, 0, 0, z);
		g.Add<BoxCollider>().isTrigger = true;
		return g;
	}

	static T Zone<T>(string name, float z) where T : MonoBehaviour, new() {
		return Zone(name, z).Add<T>();
	}

	/// <summary>
	/// The walker carries a Rigidbody as well as a collider, because Unity trigger events need a
	/// rigidbody on one of the two colliders.
	/// </summary>
	static GameObject Walker(string name) {
		GameObject g = Scene.Obj(name);
		g.Add<Rigidbody>();
		g.Add<BoxCollider>();
		return g;
	}

	/// <summary>
	/// Steps once after teleporting, so the enter and exit events for the move are delivered before
	/// the caller asserts.
	/// </summary>
	static void MoveTo(GameObject g, float z) {
		g.transform.position = new Vector3(0, 0, z);
		EngineHost.Step();
	}

	[Fact]
	public void ActiveHeliSwapsOnTheFirstEntryAndBringsHeli3AtExactly21Kills() {
		Scene.Fresh("L03");
		Level1_complete kills = Scene.Kills();
		var zone = Zone<ActiveHeli>("Heli Zone", 10);
		zone.Heli1 = Scene.Obj("Heli1");
		zone.Heli2 = Scene.Obj("Heli2", active: false);
		zone.Heli2.Add<AudioSource>();
		zone.Heli3 = Scene.Obj("Heli3", active: false);
		zone.HeliCollider = Scene.Obj("HeliCollider", active: false);
		GameObject player = Walker("Player");
		EngineHost.Step();
		// On the first entry, Heli2 and its collider come on and Heli1 goes off.
		MoveTo(player, 10);
		Assert.True(zone.Heli2.activeSelf && zone.HeliCollider.activeSelf && !zone.Heli1.activeSelf);
		// Heli1 is switched back on by hand and stays on after leaving and re-entering, so the
		// swap happens only on the first entry.
		zone.Heli1.SetActive(true);
		MoveTo(player, 0);
		MoveTo(player, 10);
		Assert.True(zone.Heli1.activeSelf);
		// Twenty kills held for a second bring nothing; setting exactly 21 shows Heli3 and hides
		// Heli2 within one step.
		kills.kills = 20;
		EngineHost.Run(1);
		Assert.False(zone.Heli3.activeSelf);
		kills.kills = 21;
		EngineHost.Step();
		Assert.True(zone.Heli3.activeSelf && !zone.Heli2.activeSelf);
		// Nineteen seconds later, Heli2's AudioSource has been disabled.
		EngineHost.Run(19);
		Assert.False(zone.Heli2.GetComponent<AudioSource>().enabled);
	}

	[Fact]
	public void ActiveHeliNeverSwapsWhenTheCountSkips21() {
		Scene.Fresh("L03");
		Level1_complete kills = Scene.Kills();
		var zone = Zone<ActiveHeli>("Heli Zone", 10);
		zone.Heli2 = Scene.Obj("Heli2");
		zone.Heli3 = Scene.Obj("Heli3", active: false);
		EngineHost.Step();
		// The count jumps straight from 0 to 22 and never equals 21, so Heli3 stays hidden because
		// the check is for equality.
		kills.kills = 22;
		EngineHost.Run(1);
		Assert.False(zone.Heli3.activeSelf);
	}

	[Fact]
	public void StartTankBringsTheTankAndGateOnlyAtExactlyTenKills() {
		Scene.Fresh("L01");
		Level1_complete kills = Scene.Kills();
		var start = Scene.Obj("Start Tank").Add<StartTank>();
		start.Tank = Scene.Obj("Tank", active: false);
		start.GateCollider = Scene.Obj("Gate", active: false);
		// Eleven kills held for a second show neither object, and only the exact value 10 brings
		// the tank and the gate.
		kills.kills = 11;
		EngineHost.Run(1);
		Assert.False(start.Tank.activeSelf || start.GateCollider.activeSelf);
		kills.kills = 10;
		EngineHost.Step();
		Assert.True(start.Tank.activeSelf && start.GateCollider.activeSelf);
	}

	[Fact]
	public void LevelTriggersReleaseTheirEnemies() {
		Scene.Fresh("L02");
		GameObject player = Walker("Player");
		var functions = player.Add<Functions>();
		functions.Enemy1 = Scene.Obj("Enemy1", active: false);
		functions.Enemy2 = Scene.Obj("Enemy2", active: false);
		functions.Enemy3 = Scene.Obj("Enemy3", active: false);
		functions.Boss = Scene.Obj("Boss", active: false);
		// Collider2 and ColliderBoss carry no script, so their effects come from the Functions
		// component on the player.
		Zone("Collider2", 10);
		Zone("ColliderBoss", 20);
		var area1 = Zone<Level1_defensiveEneimies>("Area1", 30);
		area1.Defensive_Enemies_Area1 = Scene.Obj("Area1 enemies", active: false);
		var area2 = Zone<Level2_Start_Collider>("Area2", 40);
		area2.Defensive_Enemies_Area2 = Scene.Obj("Area2 enemies", active: false);
		var area3 = Zone<level3_Colliders>("Area3", 50);
		area3.Enemies = Scene.Obj("Area3 enemies", active: false);
		var stopper = Zone<StartCollider>("Stopper", 60);
		stopper.stopper = Scene.Obj("stopper", active: false);
		EngineHost.Step();
		// Entering Collider2 releases Enemy2 alone.
		MoveTo(player, 10);
		Assert.True(functions.Enemy2.activeSelf);
		Assert.False(functions.Enemy1.activeSelf || functions.Enemy3.activeSelf || functions.Boss.activeSelf);
		// Walking through the remaining zones in order releases the boss and each area's group.
		foreach (float z in new float[] { 20, 30, 40, 50, 60 }) {
			MoveTo(player, z);
		}
		Assert.True(functions.Boss.activeSelf && area1.Defensive_Enemies_Area1.activeSelf && area2.Defensive_Enemies_Area2.activeSelf);
		Assert.True(area3.Enemies.activeSelf && stopper.stopper.activeSelf);
	}

	[Fact]
	public void Level2NextCollidersReactOnlyToThePlayer() {
		Scene.Fresh("L02");
		var next = Zone<Level2_next_colliders>("Next", 10);
		next.Enemies_Area2 = Scene.Obj("Area2 enemies", active: false);
		GameObject crate = Walker("Crate");
		GameObject player = Walker("Player");
		// The player starts at z -20, outside the zone, so only the crate's move can touch the
		// zone before the player's own move.
		player.transform.position = new Vector3(0, 0, -20);
		EngineHost.Step();
		MoveTo(crate, 10);
		// The crate is a walker too, but only the walker named Player sets the zone off.
		Assert.False(next.Enemies_Area2.activeSelf);
		MoveTo(player, 10);
		Assert.True(next.Enemies_Area2.activeSelf);
	}

	/// <summary>
	/// Sets up the level-two exit zone at z 10 with a hidden next menu and a player, then steps
	/// once so the scripts start. Calling it again stands for a restart.
	/// </summary>
	static Level2_Complete Level2Exit(out GameObject player, out Level1_complete kills) {
		Scene.Fresh("L02");
		kills = Scene.Kills();
		var exit = Zone<Level2_Complete>("Exit", 10);
		exit.NextMenu = Scene.Obj("NextMenu", active: false);
		player = Walker("Player");
		EngineHost.Step();
		return exit;
	}

	[Fact]
	public void Level2ExitAfterTwelveDeathsUnlocksLevelThreeAndARestartCountsAgain() {
		Level2_Complete exit = Level2Exit(out GameObject player, out Level1_complete kills);
		// Twelve enemies are placed along x at 100, 103 … 133, well away from the exit, and
		// stepped once before they are destroyed.
		EnemyLife[] enemies = Enumerable.Range(0, 12).Select(i => Scene.Enemy(100 + i * 3, 100)).ToArray();
		EngineHost.Step();
		foreach (EnemyLife e in enemies) {
			e.DestroyEnemy();
		}
		// Each DestroyEnemy adds one to the static counter on Level2_Complete.
		Assert.Equal(12, Level2_Complete.kills);
		// At 12 kills, entering the exit stores 3 under LevelThree and shows the next menu.
		MoveTo(player, 10);
		Assert.Equal(3, PlayerPrefs.GetInt("LevelThree"));
		Assert.True(exit.NextMenu.activeSelf);
		// After a fresh setup, the static count reads 0 again.
		Level2Exit(out _, out _);
		Assert.Equal(0, Level2_Complete.kills);
	}

	[Fact]
	public void Level2ExitDoesNothingAtElevenKills() {
		Level2_Complete exit = Level2Exit(out GameObject player, out _);
		// One short of 12, so entering changes nothing and LevelThree stays at GetInt's default of
		// 0.
		Level2_Complete.kills = 11;
		MoveTo(player, 10);
		Assert.False(exit.NextMenu.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("LevelThree"));
	}

	[Fact]
	public void Level3ExitAtSixteenKillsUnlocksLevelFour() {
		Scene.Fresh("L03");
		var exit = Zone<Level3_complete>("Exit", 10);
		exit.NextMenu = Scene.Obj("NextMenu", active: false);
		GameObject player = Walker("Player");
		EngineHost.Step();
		// Level three's exit needs a static count of 16 and stores 4 under LevelFour.
		Level3_complete.kills = 16;
		MoveTo(player, 10);
		Assert.Equal(4, PlayerPrefs.GetInt("LevelFour"));
		Assert.True(exit.NextMenu.activeSelf);
	}

	[Fact]
	public void JetDownUnlocksLevelThreeAndCompletesTheLevelAndConvoyStopsItsSmoke() {
		Scene.Fresh("L02");
		var jet = Scene.Obj("Jet").Add<DestroyJet>();
		jet.Fire = Scene.Obj("Fire", active: false);
		jet.GameComplete = Scene.Obj("Complete", active: false);
		var convoy = Scene.Obj("Convoy").Add<Convey>();
		convoy.Smoke = Scene.Obj("Smoke");
		EngineHost.Step();
		// GameOverJet shows the fire and stores LevelThree at once, but the completion screen is
		// still hidden after 2.9 seconds and shown by 3.1.
		jet.GameOverJet();
		convoy.StopSmoke();
		Assert.True(jet.Fire.activeSelf);
		Assert.False(convoy.Smoke.activeSelf);
		Assert.Equal(3, PlayerPrefs.GetInt("LevelThree"));
		EngineHost.Run(2.9f);
		Assert.False(jet.GameComplete.activeSelf);
		EngineHost.Run(0.2f);
		Assert.True(jet.GameComplete.activeSelf);
	}

	[Fact]
	public void GlowTurnsItsLightRed() {
		Scene.Fresh("L01");
		GameObject halo = Scene.Obj("Halo");
		Light light = halo.Add<Light>();
		halo.Add<Glow>();
		EngineHost.Step();
		Assert.Equal(Color.red, light.color);
		// Glow recolours the light without writing anything to the log.
		Assert.Empty(EngineHost.Logged);
	}

	[Fact]
	public void TestFacesThePlayerAndTestStartLoadsIndexOne() {
		Scene.Fresh("Menu");
		var test = Scene.Obj("Turret").Add<Test>();
		// The player is placed at x 10, so turning toward it reads as a yaw of 90.
		test.player = Scene.Obj("Player", 10, 0, 0);
		Scene.Obj("Loader").Add<TestStart>();
		EngineHost.Step();
		Assert.Equal(90, test.transform.rotation.eulerAngles.y, 1);
		// TestStart loads build index one, which this scene list resolves to L01.
		Assert.Equal(new[] { "L01" }, EngineHost.Loaded);
	}

	[Fact]
	public void TestDestroyGoesOnlyWithDamageAbove8() {
		Scene.Fresh("L01");
		GameObject target = Scene.Obj("Target", 0, 0, 5);
		target.Add<BoxCollider>();
		target.Add<TestDestroy>();
		// The bullet is a template, and each Instantiate fires a hitscan from the origin with no
		// rotation.
		GameObject bullet = EngineHost.Prefab("Bullet");
		var hitscan = bullet.Add<vp_HitscanBullet>();
		hitscan.DamageMethodName = "Damage";
		hitscan.DamageAmount = 8;
		Object.Instantiate(bullet, Vector3.zero, Quaternion.identity);
		EngineHost.Step();
		// A damage of 8 is logged and the target survives; 9 destroys it, and Unity's bool check
		// on a destroyed object then reads false.
		Assert.True(target);
		Assert.Equal("8", EngineHost.Logged.Last());
		hitscan.DamageAmount = 9;
		Object.Instantiate(bullet, Vector3.zero, Quaternion.identity);
		EngineHost.Step();
		Assert.False(target);
	}

	[Fact]
	public void CameraTestLogsWhetherTheEnemyIsInView() {
		Scene.Fresh("L01");
		var test = Scene.Obj("Eye").Add<cameratest>();
		test.cam = test.gameObject.Add<Camera>();
		test.enemy = Scene.Obj("Enemy", 0, 0, 20);
		test.enemy.Add<BoxCollider>();
		EngineHost.Step();
		// Straight ahead at z 20 the enemy's bounds are inside the camera frustum; shifted 30
		// sideways at the same depth, they fall outside.
		Assert.Equal("Object inside frustum", EngineHost.Logged.Last());
		test.enemy.transform.position = new Vector3(30, 0, 20);
		EngineHost.Step();
		Assert.Equal("Object not visible", EngineHost.Logged.Last());
	}

	[Fact]
	public void RaycastKeepsTheLastObjectWithinTenUnitsAhead() {
		Scene.Fresh("L01");
		// attach is static, so it is cleared first to stop an earlier test's value leaking in.
		raycast.attach = null;
		var ray = Scene.Obj("Eye").Add<raycast>();
		ray.cam = ray.gameObject.Add<Camera>();
		GameObject far = Scene.Obj("Far", 0, 0, 12);
		far.Add<BoxCollider>();
		EngineHost.Step();
		// The box at 12 is beyond the ten-unit reach, so attach stays null, while the one at 6 is
		// caught.
		Assert.Null(raycast.attach);
		GameObject near = Scene.Obj("Near", 0, 0, 6);
		near.Add<BoxCollider>();
		EngineHost.Step();
		Assert.Same(near.transform, raycast.attach);
		near.transform.position = new Vector3(5, 0, 6);
		EngineHost.Step();
		// Moving the near box out of the line keeps the reference, because attach is only
		// overwritten by a new hit.
		Assert.Same(near.transform, raycast.attach);
	}

	[Fact]
	public void AlertingEnemiesGathersTheEnemies() {
		Scene.Fresh("L01");
		foreach (int x in new[] { 0, 5, 10 }) {
			Scene.Obj("Enemy", x).tag = "Enemy";
		}
		var alerting = Scene.Obj("Alerting").Add<Alerting_Enemies>();
		EngineHost.Step();
		// Enemies is non-public, so reflection reads it after Start; the test expects two entries,
		// each tagged Enemy.
		var enemies = (GameObject[])typeof(Alerting_Enemies).GetField("Enemies", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(alerting);
		Assert.Equal(2, enemies.Length);
		Assert.All(enemies, e => Assert.Equal("Enemy", e.tag));
	}
}
