// Stand-in for the UFPS first-person framework's weapon handling (vp_FPInput, vp_FPWeapon,
// vp_FPWeaponShooter), written from the game's calls only. Not UFPS.
using System;
using System.Linq;
using UnityEngine;

namespace vp_FPSExample {
}

/// <summary>
/// A weapon's object; the player's weapons are its children, in the order of their names.
/// </summary>
public class vp_FPWeapon : MonoBehaviour {
}

public class vp_FPWeaponShooter : MonoBehaviour {
	/// <summary>
	/// The weapon now wielded.
	/// </summary>
	public static vp_FPWeapon which_weapon;
}

/// <summary>
/// An action that the player can try to start.
/// </summary>
public class vp_Activity {
	readonly Func<int, bool> start;

	public vp_Activity(Func<int, bool> start) {
		this.start = start;
	}

	public bool TryStart(int argument) {
		return start(argument);
	}
}

public class vp_FPPlayer {
	public vp_Activity SetWeapon;
}

public class vp_FPInput : MonoBehaviour {
	public vp_FPPlayer Player = new vp_FPPlayer();

	void Awake() {
		Player.SetWeapon = new vp_Activity(Wield);
		Wield(1);
	}

	/// <summary>
	/// Wields the n-th weapon (1-based): its object becomes active and the others inactive. An n with
	/// no weapon changes nothing.
	/// </summary>
	bool Wield(int n) {
		vp_FPWeapon[] weapons = Weapons(transform).OrderBy(w => w.name, StringComparer.Ordinal).ToArray();
		if (n < 1 || n > weapons.Length) {
			return false;
		}
		foreach (vp_FPWeapon w in weapons) {
			w.gameObject.SetActive(w == weapons[n - 1]);
		}
		vp_FPWeaponShooter.which_weapon = weapons[n - 1];
		return true;
	}

	static System.Collections.Generic.IEnumerable<vp_FPWeapon> Weapons(Transform t) {
		foreach (Transform child in t.children) {
			vp_FPWeapon w = child.GetComponent<vp_FPWeapon>();
			if (w != null) {
				yield return w;
			}
			foreach (vp_FPWeapon inner in Weapons(child)) {
				yield return inner;
			}
		}
	}
}
