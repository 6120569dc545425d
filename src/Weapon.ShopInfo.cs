/*
 * Exposes shop-facing read-only views of the weapon: Id, Price and Power are read from other
 * members, and WeaponStatus is derived from the lock and equip flags.
 */
using UnityEngine;


public partial class Weapon
{
    public int Id { get { return id; } }
    public int Price { get { return CostCoins; } }
    public int Power { get { return Speed; } }
    /// <summary>
    /// 武器状态
    /// </summary>
    public WeaponStatus WeaponStatus {
        get {
            // Locked is tested first, so a weapon that is both locked and equipped reports locked;
            // an unlocked, unequipped weapon falls through to unlocked.
            if (Locked)
            {
                return WeaponStatus.WeaponLoced;
            }
            if (Equiped)
            {
                return WeaponStatus.WeaponEquiped;
            }
            return WeaponStatus.WeaponUnlocked;
        }
    }
}
