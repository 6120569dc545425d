/*
 * Singleton facade over one Player, created in its constructor, so every coin, item, name, lock
 * and experience change goes through the Player setters and is persisted. Spending methods check
 * the balance first and return false without changing anything when it is too small. Adding coins
 * can also clear two of the lock flags.
 */
using UnityEngine;

public class PlayerManager:Singleton<PlayerManager>{	

	private Player Player;
	public PlayerManager(){		
		Player = new Player ();
	} 

	/// <summary>
	/// Deducts only when the balance covers the full amount, e.g. a cost of 500 against 300 coins
	/// returns false and keeps the 300.
	/// </summary>
	public bool GetCoins(int coinsNum)
	{
		if (Player.Coins >= coinsNum) {
			Player.Coins -= coinsNum;
			return true;
		} 
		return false;
	}

	/// <summary>
	/// After adding, a total of at least 10000 clears lock 3 and at least 20000 clears lock 4. Both
	/// checks run on every call, so one large payment can clear both at once, and this method never
	/// sets either flag back.
	/// </summary>
	public void AddCoins(int num)
	{
		Player.Coins+=num;
		if (Player.Coins >= 10000 && DuiZhanLocked3) {
			DuiZhanLocked3 = false;
		}
		if (Player.Coins >= 20000 && DuiZhanLocked4) {
			DuiZhanLocked4 = false;
		}
	}

	public int Coins{ 
		get{ 
			return Player.Coins;
		}
	}

	public int FangDa{get{ return Player.FangDa;}}

	public int WuWind{get{ return Player.WuWind;}}


	public bool ShowFreeCoins{ 
		get{ 
			return Player.ShowFreeCoins;
		} 
		set
		{
			Player.ShowFreeCoins=value;
		}
	}

	public void AddFangDa(int num)
	{
		Player.FangDa+=num;
	}

	/// <summary>
	/// Consumes one item if any are held; GetWuWindOne works the same way for the other item.
	/// </summary>
	public bool GetFangDaOne()
	{
		if (Player.FangDa > 0) {
			Player.FangDa--;  
			return true;
		}
		return false;
	}

	public void AddWuWind(int num)
	{
		Player.WuWind += num;
	}

	public bool GetWuWindOne(){
		if (Player.WuWind > 0) {
			Player.WuWind--;  
			return true;
		}
		return false;
	}

	public string PlayerName{ 
		get{ 
			return Player.PlayerName;
		}
		set{
			Player.PlayerName=value;
		}
	}

	public int PlayerIconId{ 
		get{ 
			return Player.PlayerIconId;
		}
		set{
			Player.PlayerIconId=value;
		}
	}

	public bool GetBanknotes (int num)
	{
		if (Player.Banknotes >= num) {
			Player.Banknotes -= num;
			return true;
		} 
		return false;
	}

	public void AddBanknotes(int num)
	{
		Player.Banknotes+=num;
	}


	public int Banknotes{ 
		get{ 
			return Player.Banknotes;
		}
	}

	public int DuiZhanNum{ 
		get{ 
			return Player.DuiZhanNum;
		}
		set{
			Player.DuiZhanNum=value;
		}
	}

	public int DuiZhanWinNum{ 
		get{ 
			return Player.DuiZhanWinNum;
		}
		set{
			Player.DuiZhanWinNum=value;
		}
	}

	public bool DuiZhanLocked0{ 
		get{ 
			return Player.DuiZhanLocked0;
		}
		set{
			Player.DuiZhanLocked0=value;
		}
	}

	public bool DuiZhanLocked1{ 
		get{ 
			return Player.DuiZhanLocked1;
		}
		set{
			Player.DuiZhanLocked1=value;
		}
	}

	public bool DuiZhanLocked2{ 
		get{ 
			return Player.DuiZhanLocked2;
		}
		set{
			Player.DuiZhanLocked2=value;
		}
	}

	public bool DuiZhanLocked3{ 
		get{ 
			return Player.DuiZhanLocked3;
		}
		set{
			Player.DuiZhanLocked3=value;
		}
	}

	public bool DuiZhanLocked4{ 
		get{ 
			return Player.DuiZhanLocked4;
		}
		set{
			Player.DuiZhanLocked4=value;
		}
	}

	public int CurrentLevel{ 
		get{ 
			return Player.CurrentLevel;
		}
	}

	public int CurrentExp{ 
		get{ 
			return Player.CurrentExp;
		}
	}

	public bool AddExpRetUp(int addExp){
		return Player.AddExp (addExp);
	}

	public bool RemoveAds{ 
		get{
			return Player.RemoveAds;
		}set{ 
			Player.RemoveAds=value;
		}
	}
}
