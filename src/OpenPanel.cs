using UnityEngine;

public enum OpenPanel
{
    /// <summary>
    /// No means no extra panel is opened along with the screen.
    /// </summary>
    No,
    Map,//地图
    Net,//网络游戏
    MapLevel//已解锁地图上发光的关卡
}
