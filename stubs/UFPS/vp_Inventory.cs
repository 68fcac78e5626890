// Stand-in for the UFPS first-person framework's inventory (vp_Inventory, vp_UnitBankInstance,
// vp_ItemType), written from the game's calls only: banks of a weapon type holding units of a unit
// type. Not UFPS.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// An item type: a weapon or the unit it fires.
/// </summary>
public class vp_ItemType {
	public string DisplayName;
}

/// <summary>
/// A weapon's bank: its type, the type of unit it holds and how many it holds.
/// </summary>
public class vp_UnitBankInstance {
	public vp_ItemType Type;
	public vp_ItemType UnitType;
	public int Count;
}

public class vp_Inventory : MonoBehaviour {
	public List<vp_UnitBankInstance> UnitBankInstances = new List<vp_UnitBankInstance>();

	/// <summary>
	/// The units of that type that the banks hold.
	/// </summary>
	public int GetItemCount(vp_ItemType type) {
		int count = 0;
		foreach (vp_UnitBankInstance bank in UnitBankInstances) {
			if (bank != null && bank.UnitType == type) {
				count += bank.Count;
			}
		}
		return count;
	}
}
