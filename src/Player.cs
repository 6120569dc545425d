/*
 * Holds the player's persistent profile: currency, level and experience, item counts, name and
 * icon, match counters, five lock flags and a free-coins flag. The constructor loads each value
 * from PlayerPrefs with a default. Every setter writes the new value straight back under the same
 * key, so the fields act as an in-memory cache of the stored data. AddExp is the only member with
 * logic, turning gained experience into at most one level per call.
 */
using UnityEngine;
using PlayerPrefs = UitlPlayerPrefabs.PlayerPrefs;

public class Player{

	/// <summary>
	/// These strings are the PlayerPrefs keys; changing one makes its saved value unreachable, and
	/// the constructor default applies again.
	/// </summary>
	const string CONST_COINS="CONST_COINS";
	const string CONST_BANKNOTES="CONST_BANKNOTES";
	const string CONST_REMOVE_ADS="CONST_REMOVE_ADS";
	const string CONST_LEVEL="CONST_LEVEL";
	const string CONST_EXP="CONST_EXP";
	const string CONST_WUWIND="CONST_WUWIND";
	const string CONST_FANGDA="CONST_FANGDA";
	const string CONST_NAME="CONST_NAME";
	const string CONST_ICONID="CONST_ICONID";
	const string CONST_DUIZHAN_NUM="CONST_DUIZHAN_NUM";
	const string CONST_DUIZHAN_WIN_NUM="CONST_DUIZHAN_WIN_NUM";
	const string CONST_LOCEKD_DUIZHAN0="CONST_LOCEKD_DUIZHAN0";
	const string CONST_LOCEKD_DUIZHAN1="CONST_LOCEKD_DUIZHAN1";
	const string CONST_LOCEKD_DUIZHAN2="CONST_LOCEKD_DUIZHAN2";
	const string CONST_LOCEKD_DUIZHAN3="CONST_LOCEKD_DUIZHAN3";
	const string CONST_LOCEKD_DUIZHAN4="CONST_LOCEKD_DUIZHAN4";
	const string CONST_SHOWFREE="CONST_SHOWFREE";

	private int coins;
	private int banknotes;

	private bool removeAds;

	private int level;
	private int exp;

	private int fangda;
	private int wuwind;

	private string playerName;
	private int playerIconId;

	private int duizhannum;
	private int duizhanwinnum;

	private bool duiZhanLocked0;
	private bool duiZhanLocked1;
	private bool duiZhanLocked2;
	private bool duiZhanLocked3;
	private bool duiZhanLocked4;


	bool showFreeCoins;

	public Player(){
		// A new install starts with 5000 coins and level 1.
		coins=PlayerPrefs.GetInt (CONST_COINS,5000);
		banknotes=PlayerPrefs.GetInt (CONST_BANKNOTES,0);

		level=PlayerPrefs.GetInt (CONST_LEVEL,1);
		exp=PlayerPrefs.GetInt (CONST_EXP,0);

		fangda=PlayerPrefs.GetInt (CONST_FANGDA,0);
		wuwind=PlayerPrefs.GetInt (CONST_WUWIND,0);

		removeAds=PlayerPrefs.GetBool (CONST_REMOVE_ADS,false);

		playerIconId = PlayerPrefs.GetInt (CONST_ICONID,0);
		// When no name is stored, one is made from Player plus a number from 200 to 9999 padded to
		// four digits, e.g. 200 becomes Player0200. It is written back at once so the same name is
		// read on the next launch.
		playerName=PlayerPrefs.GetString(CONST_NAME,"Player"+Random.Range(200,10000).ToString("0000"));
		PlayerPrefs.SetString (CONST_NAME, playerName);

		duizhannum=PlayerPrefs.GetInt(CONST_DUIZHAN_NUM,0);
		duizhanwinnum=PlayerPrefs.GetInt(CONST_DUIZHAN_WIN_NUM,0);

		// Lock flag 0 defaults to unlocked and flags 1 to 4 to locked.
		duiZhanLocked0 = PlayerPrefs.GetBool(CONST_LOCEKD_DUIZHAN0,false);
		duiZhanLocked1 = PlayerPrefs.GetBool(CONST_LOCEKD_DUIZHAN1,true);
		duiZhanLocked2 = PlayerPrefs.GetBool(CONST_LOCEKD_DUIZHAN2,true);
		duiZhanLocked3 = PlayerPrefs.GetBool(CONST_LOCEKD_DUIZHAN3,true);
		duiZhanLocked4 = PlayerPrefs.GetBool(CONST_LOCEKD_DUIZHAN4,true);

		showFreeCoins=PlayerPrefs.GetBool (CONST_SHOWFREE,false);
	}

	public int Coins{ 
		get{ 
			return coins;
		}
		set{
			this.coins=value;
			PlayerPrefs.SetInt (CONST_COINS,value);
		}
	}

	public int Banknotes{
		get{ 
			return banknotes;
		}
		set{
			this.banknotes=value;
			PlayerPrefs.SetInt (CONST_BANKNOTES,value);
		}
	} 

	public bool RemoveAds{
		get{ 
			return removeAds;
		}
		set{
			this.removeAds=value;
			PlayerPrefs.SetBool (CONST_REMOVE_ADS,value);
		}
	}

	public int CurrentLevel{
		get{ 
			return level;
		}
		set{
			this.level=value;
			PlayerPrefs.SetInt (CONST_LEVEL,value);
		}
	}

	public int CurrentExp{
		get{ 
			return exp;
		}
		set{
			this.exp=value;
			PlayerPrefs.SetInt (CONST_EXP,value);
		}
	}

	public int FangDa{
		get{ 
			return fangda;
		}
		set{
			this.fangda=value;
			PlayerPrefs.SetInt (CONST_FANGDA,value);
		}
	}

	public int WuWind{
		get{ 
			return wuwind;
		}
		set{
			this.wuwind=value;
			PlayerPrefs.SetInt (CONST_WUWIND,value);
		}
	}

	public string PlayerName{
		get{
			return playerName;
		}
		set{
			this.playerName=value;
			PlayerPrefs.SetString (CONST_NAME,value);
		}
	}

	public int PlayerIconId{
		get{
			return playerIconId;
		}
		set{
			playerIconId=value;
			PlayerPrefs.SetInt(CONST_ICONID,value);
		}
	}

	public int DuiZhanNum{
		get{
			return duizhannum;
		}
		set{
			duizhannum=value;
			PlayerPrefs.SetInt(CONST_DUIZHAN_NUM,value);
		}
	}

	public int DuiZhanWinNum{
		get{
			return duizhanwinnum;
		}
		set{
			duizhanwinnum=value;
			PlayerPrefs.SetInt(CONST_DUIZHAN_WIN_NUM,value);
		}
	}

	public bool DuiZhanLocked0{
		get{
			return duiZhanLocked0;
		}
		set{
			duiZhanLocked0=value;
			PlayerPrefs.SetBool(CONST_LOCEKD_DUIZHAN0,value);
		}
	}

	public bool DuiZhanLocked1{
		get{
			return duiZhanLocked1;
		}
		set{
			duiZhanLocked1=value;
			PlayerPrefs.SetBool(CONST_LOCEKD_DUIZHAN1,value);
		}
	}

	public bool DuiZhanLocked2{
		get{
			return duiZhanLocked2;
		}
		set{
			duiZhanLocked2=value;
			PlayerPrefs.SetBool(CONST_LOCEKD_DUIZHAN2,value);
		}
	}

	public bool DuiZhanLocked3{
		get{
			return duiZhanLocked3;
		}
		set{
			duiZhanLocked3=value;
			PlayerPrefs.SetBool(CONST_LOCEKD_DUIZHAN3,value);
		}
	}

	public bool DuiZhanLocked4{
		get{
			return duiZhanLocked4;
		}
		set{
			duiZhanLocked4=value;
			PlayerPrefs.SetBool(CONST_LOCEKD_DUIZHAN4,value);
		}
	}

	public bool ShowFreeCoins{ 
		get{ 
			return showFreeCoins;
		} 
		set
		{
			showFreeCoins=value;
			PlayerPrefs.SetBool (CONST_SHOWFREE, value);
		}
	}

	/// <summary>
	/// Adds addExp to the current experience and compares the sum with the threshold for the next
	/// level; on reaching it, the level rises by one and the threshold is subtracted. At most one
	/// level is gained per call, and any surplus stays in CurrentExp. Example: at level 1 with 40
	/// exp, adding 30 gives 70 against a threshold of 60, so the level becomes 2, exp becomes 10,
	/// and true is returned.
	/// </summary>
	public bool AddExp(int addExp)
	{
		bool isUp = false;
		int nextExp = CurrentExp + addExp; 
		int nextLevel = CurrentLevel + 1;
		int limit=GetNextLevelExp (nextLevel);
		if (nextExp >= limit) {
			CurrentLevel = nextLevel;
			nextExp = nextExp - limit;
			isUp = true;
		}
		CurrentExp = nextExp;
		return isUp;
	}


	/// <summary>
	/// Truncates 50 times 1.1 to the power of the level, e.g. level 2 gives 60 and level 10 gives
	/// 129.
	/// </summary>
	int GetNextLevelExp(int nextlevel){
		return (int)(50*System.Math.Pow(1.1,nextlevel));
	}
}
