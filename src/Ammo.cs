/*
 * Mirrors the vp_Inventory on the same object into text fields every frame. WeaponName ends up as
 * the type name of the last non-null unit bank. The counts of units named "bullet", "Mine" and
 * "machinegun bullet" are stored as strings.
 */
using UnityEngine;


public class Ammo : MonoBehaviour {

    public string WeaponName;
    public string guns_bullets = "0";
    public string machinegun_bullets = "0";
    public string mines = "0";
    public int g_b, mg_b, mn;

    private vp_Inventory m_Inventory = null;
    void Awake()
    {
        m_Inventory = transform.GetComponent<vp_Inventory>();
    }

    void Update()
    {
        // m_Inventory is looked up once in Awake, so without one this script does nothing.
        if (m_Inventory == null)
            return;

        foreach (vp_UnitBankInstance UBTemp in m_Inventory.UnitBankInstances)
        {
            if (UBTemp == null)
                continue;

            WeaponName = UBTemp.Type.DisplayName;
        }
        foreach (vp_UnitBankInstance UBTemp in m_Inventory.UnitBankInstances)
        {
            if (UBTemp == null)
                continue;

            if (UBTemp.UnitType.DisplayName == "bullet")
            {
                guns_bullets = m_Inventory.GetItemCount(UBTemp.UnitType).ToString();
            }

            if (UBTemp.UnitType.DisplayName == "Mine")
            {
                mines = m_Inventory.GetItemCount(UBTemp.UnitType).ToString();
            }

            if (UBTemp.UnitType.DisplayName == "machinegun bullet")
            {
                machinegun_bullets = m_Inventory.GetItemCount(UBTemp.UnitType).ToString();
            }

            // g_b and mg_b latch to 19 and 50 the first time their counts reach those values and
            // are never reset here. Parsing succeeds while the strings hold "0" or an integer's
            // ToString.
            if (g_b == 0 && int.Parse(guns_bullets) >= 19)
                g_b = 19;
            if (mg_b == 0 && int.Parse(machinegun_bullets) >= 50)
                mg_b = 50;
        }
    }


}
