/*
 * Builds a fixed table of sixty levels, each held in mapList at the index equal to its id, and
 * tracks which one is being played. The constructor unlocks the first map, then picks the last
 * unlocked map as currentMap and derives CurrentMaxLevel from it. NextMap then advances through
 * the list by id. GetOneNum, GetTwoNum and GetThreeNum tally maps by their PrizeID, giving how
 * many levels reached each score band.
 */
using System.Collections.Generic;
using UnityEngine;

public class MapManager:Singleton<MapManager>{

	/// <summary>
	/// A map's position in the list must equal its id, because NextMap indexes mapList by
	/// currentMap.Id + 1.
	/// </summary>
	public List<Map> mapList=new List<Map> ();

	public Map currentMap;

	/// <summary>
	/// Created with the parameterless Map constructor, so it loads no persisted score or lock
	/// state.
	/// </summary>
	public Map tempMap;



	public MapManager(){

		tempMap = new Map ();

		// Arguments are id, scene id, level id, mode, axe count and the three ascending score
		// thresholds that PrizeID compares against.
		mapList.Add(new Map(0,0,0,GameMode.TiaoZhan,3,new int[]{2,4,6}));
		mapList.Add(new Map(1,0,1,GameMode.TiaoZhan,3,new int[]{2,4,6}));
		mapList.Add(new Map(2,1,2,GameMode.TiaoZhan,3,new int[]{3,5,8}));
		mapList.Add(new Map(3,1,3,GameMode.TiaoZhan,3,new int[]{3,5,8}));
		mapList.Add(new Map(4,2,4,GameMode.TiaoZhan,3,new int[]{3,5,8}));
		mapList.Add(new Map(5,2,5,GameMode.TiaoZhan,3,new int[]{4,6,9}));
		mapList.Add(new Map(6,2,6,GameMode.TiaoZhan,3,new int[]{4,6,9}));
		mapList.Add(new Map(7,3,7,GameMode.TiaoZhan,3,new int[]{4,6,9}));
		mapList.Add(new Map(8,3,8,GameMode.TiaoZhan,3,new int[]{4,6,9}));
		mapList.Add(new Map(9,3,9,GameMode.TiaoZhan,3,new int[]{4,6,9}));
		mapList.Add(new Map(10,3,10,GameMode.TiaoZhan,3,new int[]{4,6,9}));
		mapList.Add(new Map(11,4,11,GameMode.TiaoZhan,3,new int[]{4,6,9}));
		mapList.Add(new Map(12,4,12,GameMode.TiaoZhan,3,new int[]{4,6,9}));
		mapList.Add(new Map(13,4,13,GameMode.TiaoZhan,3,new int[]{5,7,10}));
		mapList.Add(new Map(14,4,14,GameMode.TiaoZhan,3,new int[]{5,7,10}));
		mapList.Add(new Map(15,0,15,GameMode.TiaoZhan,3,new int[]{5,7,10}));
		mapList.Add(new Map(16,1,16,GameMode.TiaoZhan,3,new int[]{5,7,10}));
		mapList.Add(new Map(17,0,17,GameMode.TiaoZhan,3,new int[]{5,7,10}));
		mapList.Add(new Map(18,2,18,GameMode.TiaoZhan,3,new int[]{5,7,10}));
		mapList.Add(new Map(19,3,19,GameMode.TiaoZhan,3,new int[]{5,7,10}));
		mapList.Add(new Map(20,0,20,GameMode.TiaoZhan,3,new int[]{5,7,10}));
		mapList.Add(new Map(21,2,21,GameMode.TiaoZhan,3,new int[]{6,8,11}));
		mapList.Add(new Map(22,3,22,GameMode.TiaoZhan,3,new int[]{6,8,11}));
		mapList.Add(new Map(23,0,23,GameMode.TiaoZhan,3,new int[]{6,8,11}));
		mapList.Add(new Map(24,1,24,GameMode.TiaoZhan,3,new int[]{6,8,11}));
		mapList.Add(new Map(25,2,25,GameMode.TiaoZhan,3,new int[]{6,8,11}));
		mapList.Add(new Map(26,3,26,GameMode.TiaoZhan,3,new int[]{6,8,11}));
		mapList.Add(new Map(27,0,27,GameMode.TiaoZhan,3,new int[]{6,8,11}));
		mapList.Add(new Map(28,1,28,GameMode.TiaoZhan,3,new int[]{6,8,11}));
		mapList.Add(new Map(29,2,29,GameMode.TiaoZhan,3,new int[]{6,8,11}));

		mapList.Add(new Map(30,3,30,GameMode.TiaoZhan,3,new int[]{8,12,13}));
		mapList.Add(new Map(31,4,31,GameMode.TiaoZhan,3,new int[]{8,12,13}));
		mapList.Add(new Map(32,0,32,GameMode.TiaoZhan,3,new int[]{8,12,13}));
		mapList.Add(new Map(33,1,33,GameMode.TiaoZhan,3,new int[]{8,12,13}));
		mapList.Add(new Map(34,3,34,GameMode.TiaoZhan,3,new int[]{8,12,13}));
		mapList.Add(new Map(35,1,35,GameMode.TiaoZhan,3,new int[]{8,12,13}));
		mapList.Add(new Map(36,2,36,GameMode.TiaoZhan,3,new int[]{8,12,13}));
		mapList.Add(new Map(37,1,37,GameMode.TiaoZhan,3,new int[]{8,12,13}));
		mapList.Add(new Map(38,0,38,GameMode.TiaoZhan,3,new int[]{8,12,13}));
		mapList.Add(new Map(39,3,39,GameMode.TiaoZhan,3,new int[]{8,12,13}));


		// From id 40 the axe count rises to 4, and from id 50 to 5, along with higher thresholds.
		mapList.Add(new Map(40,4,40,GameMode.TiaoZhan,4,new int[]{10,13,16}));
		mapList.Add(new Map(41,4,41,GameMode.TiaoZhan,4,new int[]{10,13,16}));
		mapList.Add(new Map(42,3,42,GameMode.TiaoZhan,4,new int[]{10,13,16}));
		mapList.Add(new Map(43,3,43,GameMode.TiaoZhan,4,new int[]{10,13,16}));
		mapList.Add(new Map(44,3,44,GameMode.TiaoZhan,4,new int[]{10,13,16}));
		mapList.Add(new Map(45,0,45,GameMode.TiaoZhan,4,new int[]{10,13,16}));
		mapList.Add(new Map(46,0,46,GameMode.TiaoZhan,4,new int[]{10,13,16}));
		mapList.Add(new Map(47,1,47,GameMode.TiaoZhan,4,new int[]{10,13,16}));
		mapList.Add(new Map(48,0,48,GameMode.TiaoZhan,4,new int[]{10,13,16}));
		mapList.Add(new Map(49,1,49,GameMode.TiaoZhan,4,new int[]{10,13,16}));
		mapList.Add(new Map(50,12,50,GameMode.TiaoZhan,5,new int[]{15,18,20}));
		mapList.Add(new Map(51,12,51,GameMode.TiaoZhan,5,new int[]{15,18,20}));
		mapList.Add(new Map(52,13,52,GameMode.TiaoZhan,5,new int[]{15,18,20}));
		mapList.Add(new Map(53,13,53,GameMode.TiaoZhan,5,new int[]{15,18,20}));
		mapList.Add(new Map(54,13,54,GameMode.TiaoZhan,5,new int[]{15,18,20}));
		mapList.Add(new Map(55,14,55,GameMode.TiaoZhan,5,new int[]{15,18,20}));
		mapList.Add(new Map(56,14,56,GameMode.TiaoZhan,5,new int[]{15,18,20}));
		mapList.Add(new Map(57,14,57,GameMode.TiaoZhan,5,new int[]{15,18,20}));
		mapList.Add(new Map(58,14,58,GameMode.TiaoZhan,5,new int[]{15,18,20}));
		mapList.Add(new Map(59,14,59,GameMode.TiaoZhan,5,new int[]{15,18,20}));

		// Forcing the first map open guarantees the backward search below finds an unlocked map,
		// so currentMap is set before CurrentMaxLevel reads it.
		mapList [0].Locked = false;
	 
		// Scans from the end so the highest-id unlocked map becomes current; with maps 0 to 4
		// unlocked, currentMap is map 4.
		for (int j = mapList.Count - 1; j >= 0; j--) {
			if (!mapList [j].Locked) {
				currentMap = mapList [j];
				break;
			}
		}

		// One-based number of the level reached, e.g. map 4 gives 5.
		CurrentMaxLevel = currentMap.Id + 1;
	}

	public int CurrentMaxLevel{ get; private set;}

	/// <summary>
	/// At the final map it returns false and leaves currentMap unchanged; otherwise it moves to the
	/// following id, e.g. from map 4 to map 5 with CurrentMaxLevel 6. It does not unlock the next
	/// map itself.
	/// </summary>
	public bool NextMap(){
		if (currentMap == mapList [mapList.Count - 1]){
			CurrentMaxLevel = currentMap.Id + 1;
			return false;
		}
		currentMap = mapList [currentMap.Id + 1];
		CurrentMaxLevel = currentMap.Id + 1;
		return true;
	}

	/// <summary>
	/// Compares by reference with the last list entry, so it is true only when currentMap is the
	/// object stored last in mapList.
	/// </summary>
	public bool IsLastLevel(){
		if (currentMap == mapList [mapList.Count - 1]) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Counts maps whose best score reached the top threshold ScorePrize[2]; GetTwoNum and
	/// GetThreeNum count the middle and lowest bands, so each map falls into at most one of the
	/// three counts.
	/// </summary>
	public int GetOneNum{
		get{
			int num=0;
			for (int i = 0; i < mapList.Count; i++) {
				if (mapList [i].PrizeID == 2) {
					num = num + 1;
				}
			}
			return num;
		}
	}

	public int GetTwoNum{
		get{
			int num=0;
			for (int i = 0; i < mapList.Count; i++) {
				if (mapList [i].PrizeID == 1) {
					num = num + 1;
				}
			}
			return num;
		}
	}

	public int GetThreeNum{
		get{
			int num=0;
			for (int i = 0; i < mapList.Count; i++) {
				if (mapList [i].PrizeID == 0) {
					num = num + 1;
				}
			}
			return num;
		}
	}

}
