/*
 * Weapon ownership states, which pick the buy, equip or equipped widget.
 */
using UnityEngine;

public enum WeaponStatus
{
   WeaponLoced,
   WeaponUnlocked,
   WeaponEquiped
}
