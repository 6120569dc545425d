/*
 * Plain data carriers that bundle the values passed along with screen, item, load, game-over and
 * weapon events. They have no behaviour apart from the computed Award.
 */
using System.Collections.Generic;
using UnityEngine;

public class InfoArges
{
    public Sprite icon;
    public string playerName;
    public int coins;
    public int one;
    public int two;
    public int three;
    public string des0;
    public string des1;
}

public class ItemArges
{
    public int itemId;
    public int price;
    public int itemNum;
}

public class LoadArges
{
    public GameMode gameMode;
    public int price;
    /// <summary>
    /// Award is recalculated on each read as twice the price. For example, a price of 50 gives 100.
    /// </summary>
    public int Award{
        get{
            return price*2;
        }
    
    
    }
    public int sceneid;
    public int dis;
}
public class OverArges
{
    public GameMode gameMode;
    public bool win;
    public int score;
    public int[] scorePrize;
    public int coins;
    public int starNum;
    public int wlp;
    public List<int> scoreList;     //挑战模式排行榜数据
}

public class WeaponArges
{
    public int weaponId;
    public bool locked;
    public bool equiped;
    public int price;
    public int Power;
    public WeaponStatus weaponStatus;
}
