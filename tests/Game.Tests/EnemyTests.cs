using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

/// <summary>
/// Jobs 16 to 26: enemy hits and deaths, the enemy kinds and their sensors.
/// </summary>
public class EnemyTests {
	/// <summary>
	/// The static flags are not part of the level, so reloading it leaves them as the last test set
	/// them; clearing them here keeps a test's result from depending on which test ran before.
	/// </summary>
	static void Fresh() {
		Scene.Fresh("L01");
		Enemy_Main_AI.Alert = false;
		Patrol_fro_back.Alert = Patrol_fro_back.hit = false;
		Enemy_Front_Collision.front_flag = false;
	}

	/// <summary>
	/// A hitscan bullet fired from 5 units in front of the enemy, at the height given.
	/// </summary>
	static void Shoot(EnemyLife enemy, float height, int damage = 1) {
		// The damage is set on the prefab; the clone fired below is made from it by Instantiate.
		GameObject prefab = EngineHost.Prefab("Bullet");
		prefab.Add<vp_HitscanBullet>().DamageAmount = damage;
		// The enemy's position is offset 5 units along -z, and the identity rotation gives the
		// clone +z as forward, so the shot faces the enemy; height chooses which collider it
		// meets, as 1.6 in the headshot test and 0.2 in the body-hit tests.
		Vector3 at = enemy.transform.position + new Vector3(0, height, -5);
		Object.Instantiate(prefab, at, Quaternion.identity);
		// One step lets the clone's scripts run, so the hit has landed before the caller asserts.
		EngineHost.Step();
	}

	/// <summary>
	/// The shooter is switched off so that only the test's shot acts, and the first Step lets the
	/// scene's scripts run once before the shot. After death the object is still there at 1.9 s and
	/// gone by 2.1 s, so its removal falls between those times.
	/// </summary>
	[Fact]
	public void AHeadshotKillsAtOnce() {
		Fresh();
		Level1_complete kills = Scene.Kills();
		EnemyLife enemy = Scene.Enemy();
		var shooter = Scene.Shooter<Defensive_coverEnemy>(enemy);
		shooter.enabled = false;
		EngineHost.Step();
		Shoot(enemy, 1.6f);
		Assert.Equal("marine", vp_HitscanBullet.hit.collider.name);
		Assert.Equal(1, kills.kills);
		Assert.False(enemy.LifeBar.activeSelf);
		Assert.Equal("Daying_on_belt", enemy.GetComponent<Animation>().Playing);
		Assert.Null(enemy.GetComponent<Collider>());
		Assert.Null(enemy.head.GetComponent<Collider>());
		EngineHost.Run(1.9f);
		Assert.True(enemy);
		EngineHost.Run(0.2f);
		Assert.False(enemy);
	}

	/// <summary>
	/// Each damage-1 body hit takes 0.3 off the bar's x scale: 1 - 0.3 - 0.3 = 0.4 after two. The
	/// third hit kills, and the bar stays at 0.4, so the killing hit does not shrink it; this death
	/// plays Daying_on_back, where a headshot plays Daying_on_belt.
	/// </summary>
	[Fact]
	public void BodyHitsShrinkTheBarAndTheThirdKills() {
		Fresh();
		Level1_complete kills = Scene.Kills();
		EnemyLife enemy = Scene.Enemy();
		EngineHost.Step();
		Shoot(enemy, 0.2f);
		Shoot(enemy, 0.2f);
		Assert.Equal(0.4f, enemy.LifeBar.transform.localScale.x, 4);
		Assert.Equal(0, kills.kills);
		Assert.True(enemy.LifeBar.activeSelf);
		Shoot(enemy, 0.2f);
		Assert.Equal(1, kills.kills);
		Assert.Equal("Daying_on_back", enemy.GetComponent<Animation>().Playing);
		Assert.Equal(0.4f, enemy.LifeBar.transform.localScale.x, 4);
	}

	/// <summary>
	/// The helmet is a child 3 units up with a default sphere collider of radius 0.5, so a shot at
	/// height 3 meets it. Its damage of 5 would kill if it counted, yet no kill and a full bar show
	/// that a hit on a collider with that name does nothing.
	/// </summary>
	[Fact]
	public void AHitOnAColliderNamedNeitherMarineNorEnemyChangesNothing() {
		Fresh();
		Level1_complete kills = Scene.Kills();
		EnemyLife enemy = Scene.Enemy();
		GameObject helmet = Scene.Obj("Helmet", 0, 3, 0);
		helmet.transform.parent = enemy.transform;
		helmet.Add<SphereCollider>();
		EngineHost.Step();
		Shoot(enemy, 3, 5);
		Assert.Equal("Helmet", vp_HitscanBullet.hit.collider.name);
		Assert.Equal(0, kills.kills);
		Assert.Equal(1, enemy.LifeBar.transform.localScale.x);
	}

	/// <summary>
	/// The target is 30 units behind on -z. A live BulletClone after one second shows the shooter
	/// fired; the played-sound count staying the same over 1.5 s after the death shows it fires no
	/// more.
	/// </summary>
	[Fact]
	public void ADeathStopsTheEnemysShooting() {
		Fresh();
		Scene.Kills();
		Scene.Target(0, -30);
		EnemyLife enemy = Scene.Enemy();
		var shooter = Scene.Shooter<AggressiveEnemy>(enemy);
		EngineHost.Run(1);
		Assert.True(shooter.BulletClone);
		enemy.DestroyEnemy();
		EngineHost.Step();
		Assert.False(shooter.enabled);
		Assert.False(shooter.BulletClone);
		int shots = EngineHost.Played.Count;
		EngineHost.Run(1.5f);
		Assert.Equal(shots, EngineHost.Played.Count);
	}

	/// <summary>
	/// The Alert object sits at z 15. With the player at z 30 the flag stays off; at z 20 it comes
	/// on. With precision 0, 3.8 accepts any z that rounds to 4, from about 3.5 to 4.5, and the
	/// last check shows that after the run phase the enemy stands and fires again at about the same
	/// z.
	/// </summary>
	[Fact]
	public void AnimatorEnemyAlertsThenFiresAndRunsInTurn() {
		Fresh();
		GameObject player = Scene.Target(0, 30);
		GameObject e = Scene.Obj("Soldier");
		var animator = e.Add<Animator>();
		var enemy = e.Add<Enemy>();
		enemy.Alert = Scene.Obj("Alert", 0, 0, 15);
		enemy.timetofire = 3;
		enemy.timetoRun = 2;
		enemy.ForwardSpeed = 2;
		EngineHost.Run(1);
		Assert.False(animator.GetBool("Alert"));
		player.transform.position = new Vector3(0, 0, 20);
		EngineHost.Run(2.9f);
		Assert.True(animator.GetBool("Alert") && animator.GetBool("Fire"));
		Assert.Equal(0, e.transform.position.z);
		EngineHost.Run(2);
		Assert.False(animator.GetBool("Fire"));
		Assert.Equal(3.8f, e.transform.position.z, 0);
		EngineHost.Run(1);
		Assert.True(animator.GetBool("Fire"));
		Assert.Equal(4, e.transform.position.z, 0);
	}

	/// <summary>
	/// At ForwardSpeed 3, z between 1.3 and 1.6 at 2.5 s means walking began near 2.0 s. Walking
	/// for timetositwalk (1 s) then gives z near 3 × 1 = 3 when the test sees it firing again.
	/// </summary>
	[Fact]
	public void SittingEnemyFiresThenWalksWithItsAnimatorFlags() {
		Fresh();
		Scene.Target(0, 20);
		GameObject e = Scene.Obj("Sitter");
		var animator = e.Add<Animator>();
		var enemy = e.Add<Enemy_Idle_Sit>();
		enemy.Alert = Scene.Obj("Alert", 0, 0, 15);
		enemy.timetositfire = 2;
		enemy.timetositwalk = 1;
		enemy.ForwardSpeed = 3;
		EngineHost.Run(1);
		Assert.True(animator.GetBool("Alert"));
		Assert.Equal(0, e.transform.position.z);
		EngineHost.Run(1.5f);
		Assert.True(animator.GetBool("Reload") && animator.GetBool("Move") && !animator.GetBool("Fire"));
		Assert.InRange(e.transform.position.z, 1.3f, 1.6f);
		EngineHost.Run(0.6f);
		Assert.True(animator.GetBool("Fire") && !animator.GetBool("Reload"));
		Assert.Equal(3, e.transform.position.z, 0);
	}

	/// <summary>
	/// The enemy is its own Alert object. The cover is 5 units away on x, so at ForwardSpeed 5 the
	/// run there takes about a second.
	/// </summary>
	static Enemy_Idle_TakeCover CoverTaker(string coverTag, out Animator animator) {
		Scene.Target(0, 8);
		GameObject e = Scene.Obj("Taker");
		animator = e.Add<Animator>();
		var enemy = e.Add<Enemy_Idle_TakeCover>();
		enemy.Alert = e;
		enemy.Cover = Scene.Obj("Cover", 5, 0, 0);
		enemy.Cover.tag = coverTag;
		enemy.timetofire = 1;
		enemy.timetoRun = 1;
		enemy.ForwardSpeed = 5;
		enemy.Speed = 2;
		return enemy;
	}

	/// <summary>
	/// An untagged cover gives alternating strafes: right a second after firing starts, then left
	/// two seconds later.
	/// </summary>
	[Fact]
	public void CoverTakingEnemyRunsToCoverThenFiresAndStrafesBothWays() {
		Fresh();
		Enemy_Idle_TakeCover enemy = CoverTaker("Untagged", out Animator animator);
		EngineHost.Run(1);
		Assert.True(Vector3.Distance(enemy.transform.position, enemy.Cover.transform.position) < 1);
		Assert.True(animator.GetBool("Fire"));
		EngineHost.Run(1);
		Assert.True(animator.GetBool("Right") && !animator.GetBool("Fire"));
		EngineHost.Run(2);
		Assert.True(animator.GetBool("Left") && !animator.GetBool("Right"));
	}

	/// <summary>
	/// Four seconds cover the firing, the right strafe and the span in which an untagged cover
	/// would have switched to left.
	/// </summary>
	[Fact]
	public void ACoverTaggedRightAlwaysStrafesRight() {
		Fresh();
		Enemy_Idle_TakeCover enemy = CoverTaker("Right", out Animator animator);
		EngineHost.Run(4);
		Assert.True(animator.GetBool("Right"));
		Assert.False(animator.GetBool("Left"));
	}

	/// <summary>
	/// The walker starts at 45°. After 6.4 s it is still at 45° and 4 units from the origin, then
	/// it turns to 90° and to each next quarter turn about every 6.5 s. eulerAngles wraps into 0 to
	/// 360, so the fourth turn reads 0, not 360. After EnemyAlert the other enemy's AggressiveEnemy
	/// is on, and the walker neither turns nor moves for 7 s.
	/// </summary>
	[Fact]
	public void PatrolWalksASquareAndEnemyAlertEndsIt() {
		Fresh();
		GameObject e = Scene.Obj("Walker");
		e.transform.rotation = Quaternion.Euler(0, 45, 0);
		var patrol = e.Add<Enemy_Main_AI>();
		EngineHost.Run(6.4f);
		Assert.Equal(45, e.transform.rotation.eulerAngles.y, 1);
		Assert.Equal(4, e.transform.position.magnitude, 1);
		EngineHost.Run(0.2f);
		Assert.Equal(90, e.transform.rotation.eulerAngles.y, 1);
		EngineHost.Run(6.5f);
		Assert.Equal(180, e.transform.rotation.eulerAngles.y, 1);
		EngineHost.Run(6.5f);
		Assert.Equal(270, e.transform.rotation.eulerAngles.y, 1);
		EngineHost.Run(6.5f);
		Assert.Equal(0, e.transform.rotation.eulerAngles.y, 1);
		Scene.Target(0, -40);
		EnemyLife other = Scene.Enemy(10, 10);
		var aggressive = Scene.Shooter<AggressiveEnemy>(other);
		aggressive.enabled = false;
		patrol.EnemyAlert();
		Assert.True(aggressive.enabled);
		Vector3 at = e.transform.position;
		EngineHost.Run(7);
		Assert.Equal(0, e.transform.rotation.eulerAngles.y, 1);
		Assert.Equal(at, e.transform.position);
	}

	/// <summary>
	/// The player stands 15 units behind the guard on -z. The guard's AggressiveEnemy starts
	/// disabled, so the test can see the guard switch it on.
	/// </summary>
	static Patrol_fro_back Guard() {
		Scene.Target(0, -15);
		EnemyLife e = Scene.Enemy();
		var guard = e.gameObject.Add<Patrol_fro_back>();
		var aggressive = Scene.Shooter<AggressiveEnemy>(e);
		aggressive.enabled = false;
		guard.EnemyEyes = aggressive.eyes;
		guard.Player = GameObject.Find("Player");
		return guard;
	}

	[Fact]
	public void GuardWalksTurnsRoundAndAlertsWhenThePlayerComesIntoView() {
		Fresh();
		// Both flags start true, and the test expects the guard to clear them once it starts.
		Patrol_fro_back.Alert = Patrol_fro_back.hit = true; // as the run before a restart left them
		Patrol_fro_back guard = Guard();
		EngineHost.Run(5.9f);
		// At 5.9 s, z rounds to 6, and at 8.4 s it is 6 to one decimal. The walk stops about 6
		// units out and turns, and in the next 0.2 s the player behind comes into view and sets
		// the alert.
		Assert.Equal(5.9f, guard.transform.position.z, 0);
		Assert.Equal("Walking", guard.GetComponent<Animation>().Playing);
		Assert.False(Patrol_fro_back.Alert);
		EngineHost.Run(2.5f);
		Assert.Equal(6, guard.transform.position.z, 1);
		Assert.False(Patrol_fro_back.Alert);
		EngineHost.Run(0.2f);
		Assert.True(Patrol_fro_back.Alert);
		Assert.True(guard.GetComponent<AggressiveEnemy>().enabled);
	}

	[Fact]
	public void OnceHitTheGuardHandsOverToDefensiveEnemy() {
		Fresh();
		Patrol_fro_back guard = Guard();
		Scene.Obj("point0", 5, 0, 1);
		Scene.Obj("point1", -3, 0, 1);
		Scene.Obj("point2", 0, 0, 10);
		guard.gameObject.Add<NavMeshAgent>();
		guard.gameObject.Add<Enemy_Main_AI>().enabled = false;
		var defensive = guard.gameObject.Add<DefensiveEnemy>();
		defensive.enabled = false;
		defensive.Player = GameObject.Find("Player");
		EngineHost.Run(1);
		Shoot(guard.GetComponent<EnemyLife>(), 0.2f);
		Assert.Equal(0.7f, guard.GetComponent<EnemyLife>().LifeBar.transform.localScale.x, 4);
		Assert.True(Patrol_fro_back.hit);
		EngineHost.Step();
		Assert.True(defensive.enabled);
		EngineHost.Run(2);
		Assert.Equal(new Vector3(-3, 0, 1), guard.transform.position);
	}

	/// <summary>
	/// Shots come every 0.6 s, at about 0, 0.6, 1.2 and 1.8 s, which is why four "fire" sounds are
	/// played by 1.95 s. runtime 1 and standTime 1 switch the enemy between running fire and
	/// standing fire each second. With precision 0, 1.5 accepts any z from 1.5 to 2.5. With the
	/// player moved 5 units straight ahead on +z, standing and facing 0° is expected.
	/// </summary>
	[Fact]
	public void AggressiveEnemyFiresEvery06SecondsAndRunsThenStands() {
		Fresh();
		GameObject player = Scene.Target(0, 30);
		EnemyLife e = Scene.Enemy();
		var patrol = e.gameObject.Add<Enemy_Main_AI>();
		var aggressive = Scene.Shooter<AggressiveEnemy>(e);
		aggressive.runtime = 1;
		aggressive.standTime = 1;
		EngineHost.Step();
		Assert.False(patrol.enabled || aggressive.eyes.enabled);
		Assert.Equal("Fire_Runing", e.GetComponent<Animation>().Playing);
		EngineHost.Run(0.5f);
		Assert.Equal(1.5f, e.transform.position.z, 0);
		Assert.InRange(aggressive.BulletClone.transform.position.z, 19, 21);
		EngineHost.Run(0.55f);
		Assert.Equal("Fire_standing", e.GetComponent<Animation>().Playing);
		Assert.Equal(2.5f, e.GetComponent<Animation>()["Fire_standing"].speed);
		float stood = e.transform.position.z;
		EngineHost.Run(0.9f);
		Assert.Equal(stood, e.transform.position.z);
		Assert.Equal(4, EngineHost.Played.Count(p => p == "fire"));
		EngineHost.Run(0.2f);
		Assert.Equal("Fire_Runing", e.GetComponent<Animation>().Playing);
		player.transform.position = e.transform.position + new Vector3(0, 0, 5);
		EngineHost.Run(1.1f);
		Assert.Equal("Fire_standing", e.GetComponent<Animation>().Playing);
		Assert.Equal(0, e.transform.rotation.eulerAngles.y, 1);
	}

	/// <summary>
	/// With front_flag held true, the enemy stays in standing fire and does not move for 3 s,
	/// though the player is moved 50 units ahead.
	/// </summary>
	[Fact]
	public void AggressiveEnemyStaysStandingWhileSomethingIsInFront() {
		Fresh();
		Scene.Target(0, 5);
		EnemyLife e = Scene.Enemy();
		Scene.Shooter<AggressiveEnemy>(e).standTime = 1;
		Enemy_Front_Collision.front_flag = true;
		Scene.Obj("Player far", 0, 0, 1000);
		EngineHost.Step();
		GameObject.Find("Player").transform.position = new Vector3(0, 0, 50);
		EngineHost.Run(3);
		Assert.Equal("Fire_standing", e.GetComponent<Animation>().Playing);
		Assert.Equal(0, e.transform.position.z);
	}

	/// <summary>
	/// The cover points point0 to point2, and an enemy with EnemyLife's agent and the AI scripts that
	/// the defensive kinds switch off.
	/// </summary>
	static EnemyLife CoverSeeker() {
		// From the origin, point0 is 5 away, point1 about 5.83 and point2 10, so point0 is the
		// nearest.
		Scene.Target(0, 30);
		Scene.Obj("point0", 0, 0, 5);
		Scene.Obj("point1", 3, 0, 5);
		Scene.Obj("point2", 10, 0, 0);
		EnemyLife e = Scene.Enemy();
		e.gameObject.Add<NavMeshAgent>();
		e.gameObject.Add<Enemy_Main_AI>();
		Scene.Shooter<AggressiveEnemy>(e).enabled = false;
		return e;
	}

	[Fact]
	public void DefensiveEnemyRunsToTheNearestPointThenLoopsFireCrouchLookStand() {
		Fresh();
		EnemyLife e = CoverSeeker();
		var defensive = e.gameObject.Add<DefensiveEnemy>();
		defensive.Player = GameObject.Find("Player");
		Animation animation = e.GetComponent<Animation>();
		EngineHost.Run(1);
		Assert.Equal("Run", animation.Playing);
		Assert.InRange(e.transform.position.z, 3.3f, 3.5f);
		EngineHost.Run(0.5f);
		Assert.Equal(new Vector3(0, 0, 5), e.transform.position);
		Assert.Equal("Fire_standing", animation.Playing);
		Assert.Equal(WrapMode.Loop, animation.wrapMode);
		EngineHost.Run(5);
		Assert.Equal("From_standing_to_squat", animation.Playing);
		EngineHost.Run(1);
		Assert.Equal("LookingAround_Squat", animation.Playing);
		EngineHost.Run(3);
		Assert.Equal("From_squat_to_standing", animation.Playing);
		EngineHost.Run(0.95f);
		Assert.Equal("Fire_standing", animation.Playing);
	}

	/// <summary>
	/// The cover is 3 units ahead on +z. body and head are the colliders whose sizes the crouch
	/// changes.
	/// </summary>
	static Defensive_coverEnemy CoverEnemy(string coverName, string coverTag) {
		Scene.Target(0, 30);
		EnemyLife e = Scene.Enemy();
		var enemy = Scene.Shooter<Defensive_coverEnemy>(e);
		enemy.Cover = Scene.Obj(coverName, 0, 0, 3);
		enemy.Cover.tag = coverTag;
		enemy.FireTime = 2;
		enemy.body = e.GetComponent<BoxCollider>();
		enemy.head = e.head;
		return enemy;
	}

	/// <summary>
	/// The bullet is destroyed by hand here. The empty Logged list at the end shows the crouch and
	/// stand cycle ran to the next Fire_standing without anything being logged.
	/// </summary>
	[Fact]
	public void CoverEnemyRunsToCoverFiresThenCrouchesAndStands() {
		Fresh();
		Defensive_coverEnemy enemy = CoverEnemy("Wall", "Untagged");
		EngineHost.Run(0.4f);
		Assert.Equal(2.4f, enemy.transform.position.z, 1);
		EngineHost.Run(0.2f);
		Assert.Equal("Fire_standing", enemy.GetComponent<Animation>().Playing);
		Assert.True(enemy.BulletClone);
		Object.Destroy(enemy.BulletClone); // as a bullet that hits something is
		EngineHost.Run(1.6f);
		Assert.Equal(2, EngineHost.Played.Count);
		EngineHost.Run(0.5f);
		Assert.Equal("From_standing_to_squat", enemy.GetComponent<Animation>().Playing);
		Assert.Equal(0.94f, enemy.body.size.y);
		Assert.Equal(-0.14f, enemy.head.center.y);
		Assert.Equal(0.2f, enemy.head.center.z);
		EngineHost.Run(4);
		Assert.Equal(1.46f, enemy.body.size.y);
		Assert.Equal(0.76f, enemy.head.center.z);
		EngineHost.Run(1);
		Assert.Equal("Fire_standing", enemy.GetComponent<Animation>().Playing);
		Assert.Empty(EngineHost.Logged);
	}

	/// <summary>
	/// A cover tagged Pillar makes the enemy strafe: left by 2.7 s, with x changing over the next
	/// second, then right by 6.8 s.
	/// </summary>
	[Fact]
	public void CoverEnemyAtAPillarStrafesLeftThenRight() {
		Fresh();
		Defensive_coverEnemy enemy = CoverEnemy("Left", "Pillar");
		EngineHost.Run(2.7f);
		Assert.True(enemy.Left);
		Assert.Equal("Moving_left", enemy.GetComponent<Animation>().Playing);
		float x = enemy.transform.position.x;
		EngineHost.Run(1);
		Assert.NotEqual(x, enemy.transform.position.x);
		EngineHost.Run(3.1f);
		Assert.True(enemy.Right && !enemy.Left);
		Assert.Equal("Moving_right", enemy.GetComponent<Animation>().Playing);
	}

	/// <summary>
	/// Renaming point2 takes it out of the choice. The enemy holds point0, which reads "taken"
	/// while it does, through 21.4 s. By 28.9 s it has moved to point1, 8 units away at (8, 0, 5),
	/// and 10 s later point0 has its name back while point1 reads "taken".
	/// </summary>
	[Fact]
	public void StrategicEnemyTakesAnotherPointAfterThreeRounds() {
		Fresh();
		EnemyLife e = CoverSeeker();
		var strategic = e.gameObject.Add<StrategicEnemy>();
		strategic.Player = GameObject.Find("Player");
		GameObject point0 = GameObject.Find("point0"), point1 = GameObject.Find("point1");
		point1.transform.position = new Vector3(8, 0, 5);
		GameObject.Find("point2").name = "taken"; // as another enemy holding it leaves it
		EngineHost.Run(1.5f);
		Assert.Equal(new Vector3(0, 0, 5), e.transform.position);
		Assert.Equal("Fire_standing", e.GetComponent<Animation>().Playing);
		EngineHost.Run(19.9f);
		Assert.Equal("taken", point0.name);
		Assert.Equal(new Vector3(0, 0, 5), e.transform.position);
		EngineHost.Run(7.5f);
		Assert.Equal(new Vector3(8, 0, 5), e.transform.position);
		EngineHost.Run(9.95f);
		Assert.Equal("point0", point0.name);
		Assert.Equal("taken", point1.name);
	}

	/// <summary>
	/// The sensor box sits at z 10 and the cover-point box at z 20. The runner starts clear of
	/// both, and each move sets it inside one box or neither. The four direction flags come on
	/// together because all four scripts share one trigger, and Point1_taken is on only while the
	/// runner is inside point1's box.
	/// </summary>
	[Fact]
	public void SensorsSetTheirFlagsAndCoverPointsAreTakenWhileOccupied() {
		Fresh();
		Enemy_Back_Collision.back_flag = Enemy_Left_Collision.left_flag = Enemy_Right_Collision.right_flag = false;
		GameObject sensors = Scene.Obj("Sensors", 0, 0, 10);
		sensors.Add<BoxCollider>().isTrigger = true;
		sensors.Add<Enemy_Front_Collision>();
		sensors.Add<Enemy_Back_Collision>();
		sensors.Add<Enemy_Left_Collision>();
		sensors.Add<Enemy_Right_Collision>();
		GameObject point = Scene.Obj("point1", 0, 0, 20);
		point.Add<BoxCollider>().isTrigger = true;
		point.Add<point1_trigger>();
		GameObject runner = Scene.Target(0, 0);
		EngineHost.Step();
		Assert.False(Enemy_Front_Collision.front_flag);
		runner.transform.position = new Vector3(0, 0, 10);
		EngineHost.Step();
		Assert.True(Enemy_Front_Collision.front_flag && Enemy_Back_Collision.back_flag && Enemy_Left_Collision.left_flag && Enemy_Right_Collision.right_flag);
		runner.transform.position = new Vector3(0, 0, 20);
		EngineHost.Step();
		Assert.True(point1_trigger.Point1_taken);
		runner.transform.position = new Vector3(0, 0, 30);
		EngineHost.Step();
		Assert.False(point1_trigger.Point1_taken);
	}
}
