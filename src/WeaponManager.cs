/*
 * Creates the nine weapons with fixed prices and speeds, and unlocks and equips the first one
 * while it is still locked. It then selects the equipped weapon as CurrentWeapon.
 */
using System.Collections.Generic;
using UnityEngine;

public class WeaponManager:Singleton<WeaponManager>{

	public const string CONST_FIRST="CONST_FIRST";

	public List<Weapon> weaponList;

	public Weapon CurrentWeapon; 

	public WeaponManager(){

		weaponList = new List<Weapon> ();
		weaponList.Add(new Weapon(0,0,0));
		weaponList.Add(new Weapon(1,1000,3));
		weaponList.Add(new Weapon(2,1500,5));
		weaponList.Add(new Weapon(3,5000,10));
		weaponList.Add(new Weapon(4,10000,15));
		weaponList.Add(new Weapon(5,15000,25));
		weaponList.Add(new Weapon(6,20000,35));
		weaponList.Add(new Weapon(7,23000,40));
		weaponList.Add(new Weapon(8,26000,50));
		
		if(weaponList[0].Locked==true)
		{
			weaponList[0].Locked=false;
			weaponList[0].Equiped=true;
		}

		// If more than one unlocked weapon is marked equipped, the highest index wins because the
		// loop does not stop early.
		for(int x=0;x<weaponList.Count;x++)
		{
			if(weaponList[x].Locked==false&&weaponList[x].Equiped==true)
			{
				CurrentWeapon=weaponList[x];
			}
		}
	}		 
}
