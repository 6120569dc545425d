/*
 * Describes one level: its scene, mode, axe count and three score thresholds. The best score and
 * lock flag are read from PlayerPrefs in the constructor and written back through the Score and
 * Locked setters. Each is stored under a key built by appending the map id.
 */
using UnityEngine;
using PlayerPrefs = UitlPlayerPrefabs.PlayerPrefs;

public class Map{

	const string CONST_LOCKED="CONST_LOCKED";
	const string CONST_BEST_SCORE="CONST_BEST_SCORE";

	private int id;

	private bool locked;
	private int score;
	public int SceneID;
	public int Award;
	public GameMode Mode;
	public string des;

	public Map(){

	}

	public Map(int id,int sceneid,int levelid,GameMode mode,int AxeNum,int[] ScorePrize)
	{
		this.LevelId = levelid;
		this.id = id;
		this.Mode = mode;
		this.SceneID = sceneid;
		this.ScorePrize = ScorePrize;
		this.AxeNum = AxeNum;
		this.score= PlayerPrefs.GetInt (CONST_BEST_SCORE+id,0);
		this.locked=PlayerPrefs.GetBool (CONST_LOCKED+id,true);

		switch (mode) {
		case GameMode.TiaoZhan:
			{					
				des = string.Format ("Use {0} axes to reach the target score",AxeNum);
			}
			break;
		case GameMode.Time:
			{
				
			}
			break;
		}
	}
		
	public int Id{
		get{
			return id;
		}
	}

	public int AxeNum{ get; private set;}

	public bool Locked{ 
		get{
			return locked;
		} 
		set{
			if(value!=locked){
				locked=value;
				PlayerPrefs.SetBool (CONST_LOCKED+id, value);
			}
		}
	}

	public int Score{ 
		get{
			return score;
		} 

		set{
			// Only raises the stored best score; a lower or equal value is ignored and nothing is
			// written.
			if (value > score) {
				score = value;
				PlayerPrefs.SetInt (CONST_BEST_SCORE + id, value);
			}
		}
	}

	public int PrizeID{
		get{
			// Checks the highest threshold first, so a score of 7 against {4,6,9} gives 1; a score
			// below ScorePrize[0] leaves it at -1.
			int index = -1;
			if (score >= ScorePrize [2])
				index = 2;
			else if (score >= ScorePrize [1])
				index = 1;
			else if (score >= ScorePrize [0]) {
				index = 0;
			}
			return index;
		}
	}

	public int LevelId{
		get;private set;}
	public int[] ScorePrize{get;private set;}
}
