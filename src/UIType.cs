using UnityEngine;

/// <summary>
/// Every screen a controller can open; WeaponView is this weapon screen.
/// </summary>
public enum UIType
{
    MenuView,//菜单
    MapView,//地图
    NetGameView, //网络游戏
    WeaponView,//武器
    GameView,//游戏场景
    OverView,//结束画面
    InfoView,//玩家信息
    ShopView
}
