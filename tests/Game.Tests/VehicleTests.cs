/*
 * Checks the enemy vehicles by building each from bare scene objects, filling its unset GameObject
 * fields, and advancing time. The tanks and Humvee drive waypoints and fire at the player's body;
 * the truck stops short of the Humvee to release its enemies; the helicopter flies, fires in
 * windows and falls. Hits come from calling the damage methods directly, and shots are counted
 * through EngineHost.Played.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Jobs 27 to 31: the tanks, the Humvee, the truck and the helicopter.
/// </summary>
public class VehicleTests {
	/// <summary>
	/// Fills each public GameObject field still null, skipping names ending in Clone. Names listed
	/// in prefabs get the engine prefab of that name, the rest a new scene object; Fire, Fire1 and
	/// GameComplete start inactive so tests can see them switch on.
	/// </summary>
	static void Fill(MonoBehaviour script, params string[] prefabs) {
		foreach (var f in script.GetType().GetFields().Where(f => f.FieldType == typeof(GameObject) && f.GetValue(script) == null && !f.Name.EndsWith("Clone"))) {
			f.SetValue(script, prefabs.Contains(f.Name) ? EngineHost.Prefab(f.Name) : Scene.Obj(f.Name, active: f.Name != "Fire" && f.Name != "GameComplete" && f.Name != "Fire1"));
		}
	}

	/// <summary>
	/// The body stands at x 10 on playerZ. The route runs 10 units to each of d1, d2 and d3, 30
	/// units at speed 10, so the tank arrives after about 3 s.
	/// </summary>
	static ActiveTank Tank(float playerZ) {
		Scene.Fresh("L01");
		Scene.Kills();
		Scene.Obj("body", 10, 1, playerZ);
		GameObject t = Scene.Obj("Tank");
		t.Add<AudioSource>();
		var tank = t.Add<ActiveTank>();
		tank.destiny1 = Scene.Obj("d1", 0, 0, 10);
		tank.destiny2 = Scene.Obj("d2", 10, 0, 10);
		tank.Finaldestiny = Scene.Obj("d3", 10, 0, 20);
		tank.Speed = 10;
		tank.FireSound = new AudioClip("tank fire");
		Scene.Obj("TankBody").transform.parent = t.transform;
		Fill(tank, "Bullet", "Muzzle", "Missile", "M_Muzzle");
		return tank;
	}

	[Fact]
	public void TankDrivesItsWaypointsThenFiresTheGunAtANearPlayer() {
		ActiveTank tank = Tank(30);
		EngineHost.Run(3.5f);
		Assert.Equal(4, tank.DestinationNo);
		Assert.True(Vector3.Distance(tank.transform.position, tank.Finaldestiny.transform.position) <= 1);
		Assert.False(tank.smoke.activeSelf);
		Assert.True(tank.Alert && tank.Bflag && !tank.Mflag);
		// With the body at z 30, about 10 from the final waypoint, the gun fires twice in 1.2 s
		// and the bullet faces the body.
		int shots = EngineHost.Played.Count;
		EngineHost.Run(1.2f);
		Assert.Equal(2, EngineHost.Played.Count - shots);
		Vector3 aim = (GameObject.Find("body").transform.position - tank.Gun.transform.position).normalized;
		Assert.Equal(1, Vector3.Dot(tank.BulletClone.transform.forward, aim), 3);
	}

	[Fact]
	public void TankUsesTheCannonBeyond25EverySecondSecond() {
		// With the body at z 80, 60 away and past 25, the cannon fires instead, once in 2.1 s.
		ActiveTank tank = Tank(80);
		EngineHost.Run(3.5f);
		Assert.True(tank.Mflag && !tank.Bflag);
		int shots = EngineHost.Played.Count;
		EngineHost.Run(2.1f);
		Assert.Equal(1, EngineHost.Played.Count - shots);
		Assert.True(tank.MissileClone);
	}

	[Fact]
	public void TheTanksFourthHitDestroysItAndTheLevelCompletes() {
		ActiveTank tank = Tank(30);
		EngineHost.Run(3.5f);
		// Three hits shrink the life bar to 0.7 and keep the gun on. The fourth hides the bar,
		// stops both guns, sets mass 1000 and lights Fire; the level completes between 3.9 and 4.1
		// s later.
		for (int i = 0; i < 3; i++) {
			tank.DestroyTank();
		}
		Assert.Equal(0.7f, tank.LifeBar.transform.localScale.x, 4);
		Assert.True(tank.LifeBar.activeSelf && tank.Bflag);
		tank.DestroyTank();
		Assert.False(tank.LifeBar.activeSelf || tank.Bflag || tank.Mflag);
		Assert.Equal(1000, tank.GetComponent<Rigidbody>().mass);
		Assert.True(tank.Fire.activeSelf);
		EngineHost.Run(3.9f);
		Assert.False(tank.GameComplete.activeSelf);
		EngineHost.Run(0.2f);
		Assert.True(tank.GameComplete.activeSelf);
	}

	[Fact]
	public void GunManDownStopsTheTankGunForThreeSeconds() {
		ActiveTank tank = Tank(30);
		EngineHost.Run(3.5f);
		tank.GunManDown();
		Assert.False(tank.GunMan.activeSelf || tank.Bflag);
		// The gun man and the gun are back between 3 and 3.1 s later.
		EngineHost.Run(3.1f);
		Assert.True(tank.GunMan.activeSelf && tank.Bflag);
	}

	[Fact]
	public void SimpleTankStopsNearThePlayerAndAimsItsTurret() {
		Scene.Fresh("L03");
		// The target sits at x 5, z 40 on the way to destiny. The tank turns alert between 2 and 3
		// s, stops at z 26 to 28, holds still, and turns its turret toward +x, where the target
		// is.
		Scene.Obj("bodyforTank", 5, 0, 40);
		var tank = Scene.Obj("Tank").Add<Tank>();
		tank.destiny = Scene.Obj("destiny", 0, 0, 100);
		tank.Speed = 10;
		Fill(tank);
		EngineHost.Run(2);
		Assert.False(tank.Alert);
		EngineHost.Run(1);
		Assert.True(tank.Alert);
		Assert.False(tank.smoke.activeSelf);
		float z = tank.transform.position.z;
		Assert.InRange(z, 26, 28);
		EngineHost.Run(1);
		Assert.Equal(z, tank.transform.position.z);
		Assert.True(tank.Turret.transform.forward.x > 0);
	}

	/// <summary>
	/// Same route and body layout as the tank, with the body at z 40. Hbody and MachineGun are both
	/// colliders on the Humvee itself.
	/// </summary>
	static Humvee Humvee() {
		Scene.Fresh("L01");
		Scene.Kills();
		Scene.Obj("body", 10, 1, 40);
		GameObject h = Scene.Obj("Humvee");
		h.Add<AudioSource>();
		var humvee = h.Add<Humvee>();
		humvee.destiny1 = Scene.Obj("d1", 0, 0, 10);
		humvee.destiny2 = Scene.Obj("d2", 10, 0, 10);
		humvee.Finaldestiny = Scene.Obj("d3", 10, 0, 20);
		humvee.Hbody = h.Add<BoxCollider>();
		humvee.MachineGun = h.Add<BoxCollider>();
		humvee.Speed = 10;
		Fill(humvee, "Bullet", "Muzzle");
		return humvee;
	}

	[Fact]
	public void HumveeDrivesToItsFinalDestinyThenFires() {
		Humvee humvee = Humvee();
		// At 1 s the Humvee reaches d1 with Hbody off. By 2 s smoke and Hbody are on; by 3 s it is
		// at the final waypoint with smoke off, then it fires twice in 1.2 s.
		EngineHost.Run(1);
		Assert.False(humvee.Hbody.enabled);
		Assert.True(Vector3.Distance(humvee.transform.position, humvee.destiny1.transform.position) <= 1);
		EngineHost.Run(1);
		Assert.True(humvee.smoke.activeSelf && humvee.Hbody.enabled);
		EngineHost.Run(1);
		Assert.True(Vector3.Distance(humvee.transform.position, humvee.Finaldestiny.transform.position) <= 1);
		Assert.False(humvee.smoke.activeSelf);
		int shots = EngineHost.Played.Count;
		EngineHost.Run(1.2f);
		Assert.Equal(2, EngineHost.Played.Count - shots);
		Assert.True(humvee.BulletClone);
	}

	[Fact]
	public void HumveeTwoHitsBurnItUnlockLevelTwoAndCompleteTheLevel() {
		Humvee humvee = Humvee();
		EngineHost.Run(3);
		// The first hit keeps the life bar and leaves LevelTwo at 0. The second burns the Humvee,
		// stores 2 in LevelTwo and stops its fire; the level completes between 2.9 and 3.1 s
		// later.
		humvee.DestroyHumvee();
		Assert.True(humvee.LifeBar.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("LevelTwo"));
		humvee.DestroyHumvee();
		Assert.False(humvee.LifeBar.activeSelf);
		Assert.True(humvee.Fire.activeSelf);
		Assert.Equal(2, PlayerPrefs.GetInt("LevelTwo"));
		int shots = EngineHost.Played.Count;
		EngineHost.Run(2.9f);
		Assert.Equal(shots, EngineHost.Played.Count);
		Assert.False(humvee.GameComplete.activeSelf);
		EngineHost.Run(0.2f);
		Assert.True(humvee.GameComplete.activeSelf);
	}

	[Fact]
	public void HumveeGunManDownStopsItForThreeSeconds() {
		Humvee humvee = Humvee();
		EngineHost.Run(3);
		// No shot for 2.9 s; by 3.1 s the gun man is back and one shot has sounded.
		humvee.GunManDown();
		int shots = EngineHost.Played.Count;
		EngineHost.Run(2.9f);
		Assert.Equal(shots, EngineHost.Played.Count);
		EngineHost.Run(0.2f);
		Assert.True(humvee.GunMan.activeSelf);
		Assert.Equal(shots + 1, EngineHost.Played.Count);
	}

	[Fact]
	public void TruckDrivesToTheHumveeAndLetsItsEnemiesOut() {
		Scene.Fresh("L01");
		Scene.Obj("Humvee", 0, 0, 30);
		var truck = Scene.Obj("Truck").Add<Truck>();
		// The truck stops Distance 8 short of the Humvee at z 30, near z 22, about 2.2 s at speed
		// 10. Its enemies appear then, with smoke and driver hidden.
		truck.Distance = 8;
		truck.Speed = 10;
		Fill(truck);
		truck.Enemies.SetActive(false);
		EngineHost.Run(2);
		Assert.False(truck.Enemies.activeSelf);
		EngineHost.Run(0.3f);
		Assert.True(truck.Enemies.activeSelf);
		Assert.False(truck.smoke.activeSelf || truck.Driver.activeSelf);
		Assert.InRange(truck.transform.position.z, 21.5f, 22.5f);
	}

	[Fact]
	public void HeliTakesOffThenFiresInWindowsAndFallsAfterThreeHits() {
		Scene.Fresh("L03");
		Scene.Target(0, 100);
		GameObject h = Scene.Obj("Heli");
		h.Add<Animation>();
		h.Add<heli_back_rotar>();
		var heli = h.Add<Heli>();
		heli.HeliPad = Scene.Obj("HeliPad", 0, 0, 300);
		Fill(heli, "Bullet", "Muzzle");
		// Instantiate copies the tag to each Muzzle clone, so flashes are counted by tag.
		heli.Muzzle.tag = "Helimuzzle";
		// By 11.9 s the back rotor plays and the heli is near z 213 without firing. At 39.8 s ten
		// flashes exist, none from 41 s to 49.8 s, then one at 50.2 s.
		EngineHost.Run(11.9f);
		Assert.Equal("Heli_back_rotor", h.GetComponent<Animation>().Playing);
		Assert.InRange(h.transform.position.z, 210, 216);
		Assert.False(heli.BulletClone);
		EngineHost.Run(27.9f);
		Assert.Equal(10, GameObject.FindGameObjectsWithTag("Helimuzzle").Length);
		EngineHost.Run(1.2f);
		Assert.Empty(GameObject.FindGameObjectsWithTag("Helimuzzle"));
		EngineHost.Run(8.8f);
		Assert.Empty(GameObject.FindGameObjectsWithTag("Helimuzzle"));
		EngineHost.Run(0.4f);
		Assert.Single(GameObject.FindGameObjectsWithTag("Helimuzzle"));
		// Two hits leave the gate up. The third drops the gate, bar and Flying, lights Fire1 and
		// leaves a Rigidbody on the heli, which is destroyed between 6.4 and 6.6 s later.
		heli.DestroyHeli();
		heli.DestroyHeli();
		Assert.True(heli.Gate.activeSelf);
		heli.DestroyHeli();
		Assert.False(heli.Gate.activeSelf || heli.LifeBar.activeSelf || heli.Flying);
		Assert.True(heli.Fire1.activeSelf && h.GetComponent<Rigidbody>());
		EngineHost.Run(6.4f);
		Assert.True(h);
		EngineHost.Run(0.2f);
		Assert.False(h);
	}
}
