/*
 * Represents one weapon whose price, value, equipped state and locked state persist in PlayerPrefs
 * under keys that include its id. The constructor reads each with a default, and every setter
 * writes only when the value actually changes. Speed comes from the constructor and is not stored.
 */
using UnityEngine;
using PlayerPrefs = UitlPlayerPrefabs.PlayerPrefs;

public partial class Weapon {
	private const string CONST_VALUE = "CONST_VALUE";
	private const string CONST_COSTCOINS = "CONST_COSTCOINS";
	private const string CONST_COSTBANKNOTES = "CONST_COSTBANKNOTES";
	private const string CONST_EQUIP = "CONST_EQUIPED";
	/// <summary>
	/// Unlike the other keys, this suffix goes after the id, so weapon 3 uses 3_ISLOCKED while its
	/// price key is CONST_COSTCOINS3.
	/// </summary>
	private const string CONST_ISLOCKED = "_ISLOCKED";

	public int id{ get; private set;}
	private int value;
	private int costCoins;
	private int costBanknotes;
	private bool equiped;
	private bool locked;

	private int speed;
	private float distance;

	public Weapon (int id, int coinsNum,int speed)
	{
		this.id = id;
		this.speed = speed;
		// The coinsNum argument is only a default; once a price is saved under this weapon's key,
		// the stored value wins.
		costCoins = PlayerPrefs.GetInt (CONST_COSTCOINS + id, coinsNum);
		costBanknotes = PlayerPrefs.GetInt (CONST_COSTBANKNOTES + id, 0);
		value = PlayerPrefs.GetInt (CONST_VALUE + id, 20);
		equiped=PlayerPrefs.GetBool (CONST_EQUIP+id,false);
		locked=PlayerPrefs.GetBool (id+CONST_ISLOCKED,true);
	}

	public int Speed{
		get{ 
			return speed;
		}
	}

	public bool Locked { 

		get {
			return locked;
		}
		set {
			if (locked != value) {
				locked = value;
				PlayerPrefs.SetBool (id+CONST_ISLOCKED,value);
			}
		}
	}	


	public int CurrentValue {

		get {
			return value;
		}
		set {
			if (this.value != value) {
				this.value = value;
				PlayerPrefs.SetInt (CONST_VALUE + id, value);
			}
		}
	}

	public int CostCoins {

		get {
			return costCoins;
		}
		set {
			if (this.costCoins != value) {
				this.costCoins = value;
				PlayerPrefs.SetInt (CONST_COSTCOINS + id, value);
			}
		}
	}

	public int CostBanknotes {

		get {
			return costBanknotes;
		}
		set {
			if (this.costBanknotes != value) {
				this.costBanknotes = value;
				PlayerPrefs.SetInt (CONST_COSTBANKNOTES + id, value);
			}
		}
	}

	public bool Equiped {

		get {
			return equiped;
		} 
		set { 
			if (equiped != value) {
				equiped = value;
				PlayerPrefs.SetBool (CONST_EQUIP+id, value);
			}
		}
	}
}
