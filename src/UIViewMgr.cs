/*
 * Routes view opening by UIType. The constructor maps eight view types to their controller
 * singletons, and OpenWindow forwards the type and parent to that controller's OpenView.
 */
using System.Collections.Generic;

/// <summary>
/// UI视图管理器
/// </summary>
public class UIViewMgr : Singleton<UIViewMgr>
{
    //存储字典：key=视图类型，value=视图所属系统的指令接口
    Dictionary<UIType, ISystemCtrl> m_SystemCtrlDic = new Dictionary<UIType, ISystemCtrl>();

    //构造时，初始进行内容的添加
    public UIViewMgr()
    {
        m_SystemCtrlDic.Add(UIType.MenuView, SystemCtrlBase<MenuCtrl>.Instance);
        m_SystemCtrlDic.Add(UIType.MapView, SystemCtrlBase<MapCtrl>.Instance);
        m_SystemCtrlDic.Add(UIType.NetGameView, SystemCtrlBase<NetGameCtrl>.Instance);
        m_SystemCtrlDic.Add(UIType.WeaponView, SystemCtrlBase<WeaponCtrl>.Instance);
        m_SystemCtrlDic.Add(UIType.GameView, SystemCtrlBase<GameCtrl>.Instance);
        m_SystemCtrlDic.Add(UIType.OverView, SystemCtrlBase<OverCtrl>.Instance);
        m_SystemCtrlDic.Add(UIType.InfoView, SystemCtrlBase<InfoCtrl>.Instance);
        m_SystemCtrlDic.Add(UIType.ShopView, SystemCtrlBase<ShopCtrl>.Instance);
    }

    /// <summary>
    /// 打开某一界面
    /// </summary>
    /// <param name="type">Type.视图类型</param>
    public void OpenWindow(UIType type, UnityEngine.Transform parent)
    {
        // A type not registered in the constructor throws KeyNotFoundException. A registered type
        // reaches its controller, which decides how the parent is used; WeaponCtrl, for example,
        // ignores it.
        m_SystemCtrlDic[type].OpenView(type, parent);
    }
}
