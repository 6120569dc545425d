using UnityEngine;


public class Weapon
{
    private const string CONST_WEAPON_LOCKED = "CONST_WEAPON_LOCKED";
    private const string CONST_WEAPON_EQUIPED = "CONST_WEAPON_EQUIPED";
    bool locked;
    bool equiped;
    public Weapon(int weaponid,int price,int strength)
    {
        this.Id = weaponid;
        this.Price = price;
        this.Power = strength;
        // Keys are the constant plus the id, e.g. id 3 gives "CONST_WEAPON_LOCKED3". With no saved
        // value, a weapon starts both locked and equipped.
        this.locked = UitlPlayerPrefabs.PlayerPrefs.GetBool(CONST_WEAPON_LOCKED + Id, true);
        this.equiped = UitlPlayerPrefabs.PlayerPrefs.GetBool(CONST_WEAPON_EQUIPED + Id, true);
    }
    /// <summary>
    /// 武器是否被加锁
    /// </summary>
    public bool Locked
    {
        get
        {
            return locked;
        }

        set
        {
            // Skips the write when the value is unchanged; Equiped has no such check and writes
            // every time.
            if (locked==value)
            {
                return;
            }
            locked = value;
            UitlPlayerPrefabs.PlayerPrefs.SetBool(CONST_WEAPON_LOCKED + Id, value);
        }
    }
    /// <summary>
    /// 是否装备
    /// </summary>
    public bool Equiped
    {
        get  {
            return equiped;
        }

        set
        {
            equiped = value;
            UitlPlayerPrefabs.PlayerPrefs.SetBool(CONST_WEAPON_EQUIPED + Id, value);
        }
    }
    public int Id { get;private set; }
    public int Price { get; private set; }
    public int Power { get; private set; }
    /// <summary>
    /// 武器状态
    /// </summary>
    public WeaponStatus WeaponStatu {
        get {
            // Locked wins over Equiped, so a weapon that is both reports WeaponLoced.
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
