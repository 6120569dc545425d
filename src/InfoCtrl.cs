/*
 * Keeps the player info panel in step with PlayerManager and MapManager. SetView stores and hides
 * the panel; OpenView shows it and fills it through ShowPlayerInfo. A ChangeIconName event writes
 * the new icon id and name into PlayerManager and then dispatches UpdateIconName, which this
 * controller and the other screens listening for it use to redraw.
 */
using UnityEngine;

public class InfoCtrl : SystemCtrlBase<InfoCtrl>, ISystemCtrl
{
    private UIViewPlayerInfo m_UIViewPlayerInfo;

    public InfoCtrl()
    {
        this.AddEventListener(ConstDefine.ChangeIconName, ChangeIconAndName);
        this.AddEventListener(ConstDefine.UpdateIconName, UpdateIconName);
    }
    public void SetView(UIViewPlayerInfo view)
    {
        this.m_UIViewPlayerInfo = view;
        m_UIViewPlayerInfo.gameObject.SetActive(false);
    }

    public override void Dispose()
    {
        base.Dispose();
        this.RemoveEventListener(ConstDefine.ChangeIconName, ChangeIconAndName);
        this.RemoveEventListener(ConstDefine.UpdateIconName, UpdateIconName);
    }

    
    public void OpenView(UIType type, Transform parent)
    {
        switch (type)
        {
            case UIType.InfoView:
                m_UIViewPlayerInfo.gameObject.SetActive(true);
                ShowPlayerInfo();
                break;
        }
    }

    public void ShowPlayerInfo()
    {
        // Percentages use ToString("00"): 3 classic wins of 4 give "75", 2 of 3 give "67". des0
        // shows 0 when DuiZhanNum is 0 rather than dividing by it.
        InfoArges la = new InfoArges()
        {
            icon = Global.Instance.PlayerIcon,
            playerName = Singleton<PlayerManager>.Instance.PlayerName,
            coins = Singleton<PlayerManager>.Instance.Coins,
            one = Singleton<MapManager>.Instance.GetOneNum,
            two = Singleton<MapManager>.Instance.GetTwoNum,
            three = Singleton<MapManager>.Instance.GetThreeNum,
            des0 = string.Format("Classic matches won : {0}/{1}({2}%)", Singleton<PlayerManager>.Instance.DuiZhanWinNum, Singleton<PlayerManager>.Instance.DuiZhanNum, (Singleton<PlayerManager>.Instance.DuiZhanNum == 0 ? 0f : (float)Singleton<PlayerManager>.Instance.DuiZhanWinNum / Singleton<PlayerManager>.Instance.DuiZhanNum * 100f).ToString("00")),
            des1 = string.Format("Challenge mode won : {0}/{1}({2}%)", Singleton<MapManager>.Instance.CurrentMaxLevel, Singleton<MapManager>.Instance.mapList.Count, ((float)Singleton<MapManager>.Instance.CurrentMaxLevel / Singleton<MapManager>.Instance.mapList.Count * 100f).ToString("00")),
        };
        m_UIViewPlayerInfo.ShowInfo(la);
    }

    void ChangeIconAndName(object o)
    {
        // o is expected to be a ChangeArge; the name and icon are stored before UpdateIconName is
        // dispatched so listeners read the new values.
        var change = o as ChangeArge;
        Singleton<PlayerManager>.Instance.PlayerIconId = change.iconid;
        Singleton<PlayerManager>.Instance.PlayerName = change.playerName;
        DispatcherBase<UIDispatcher, object, string>.Instance.Dispatch(ConstDefine.UpdateIconName);
    }

    void UpdateIconName(object o)
    {
        // The event can arrive before SetView, so an unset view is skipped.
        if(m_UIViewPlayerInfo)
        {
            m_UIViewPlayerInfo.UpdateIconAndName(Global.Instance.PlayerIcon, Singleton<PlayerManager>.Instance.PlayerName);
        }
    }


}
