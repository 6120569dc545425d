/*
 * Runs the main menu: it shows the player's icon, name, challenge progress and the lock state of
 * five DuiZhan entries, and reacts to dispatcher events for coins, navigation, video rewards and
 * starting a DuiZhan match. Starting a match stores the LoadArges on NetGameCtrl.Instance and
 * opens the net view through UIViewLogOn; NetGameCtrl reads them again when the scene loads.
 * Video-based handlers act only once AppManager.WatchVedio_Freecoins runs their callback.
 */
using UnityEngine;

public class MenuCtrl : SystemCtrlBase<MenuCtrl>, ISystemCtrl
{
    private UIViewMenu m_UIViewMenu;

    public MenuCtrl()
    {
        this.AddEventListener(ConstDefine.UpdateCoins, UpdateCoinsAndBanknotes);
        this.AddEventListener(ConstDefine.OpenMap, OpenMap);
        this.AddEventListener(ConstDefine.OpenWeapon, OpenWeapon);
        this.AddEventListener(ConstDefine.OpenBout, OpenBoutOrSprint);
        this.AddEventListener(ConstDefine.UpdateIconName, UpdateIconName);
        this.AddEventListener(ConstDefine.WatchVideo_AddCoins, AddCoins);
        this.AddEventListener(ConstDefine.WatchVideo_PlayGame, WatchVideoPlayGame);
    }




    public void SetView(UIViewMenu view)
    {
        this.m_UIViewMenu = view;
        m_UIViewMenu.gameObject.SetActive(false);
    }


    public override void Dispose()
    {
        base.Dispose();
        this.RemoveEventListener(ConstDefine.UpdateCoins, UpdateCoinsAndBanknotes);
        this.RemoveEventListener(ConstDefine.OpenMap, OpenMap);
        this.RemoveEventListener(ConstDefine.OpenWeapon, OpenWeapon);
        this.RemoveEventListener(ConstDefine.OpenBout, OpenBoutOrSprint);
        this.RemoveEventListener(ConstDefine.UpdateIconName, UpdateIconName);
        this.RemoveEventListener(ConstDefine.WatchVideo_AddCoins, AddCoins);
        this.RemoveEventListener(ConstDefine.WatchVideo_PlayGame, WatchVideoPlayGame);
    }
    public void OpenView(UIType type, Transform parent)
    {
        switch (type)
        {
            case UIType.MenuView:
                m_UIViewMenu.gameObject.SetActive(true);
                m_UIViewMenu.UpdateIconAndName(Global.Instance.PlayerIcon, Singleton<PlayerManager>.Instance.PlayerName);
                m_UIViewMenu.UpdatetxtMapDes(Singleton<MapManager>.Instance.CurrentMaxLevel, Singleton<MapManager>.Instance.mapList.Count);
                m_UIViewMenu.UpdateBout(Singleton<PlayerManager>.Instance.DuiZhanLocked0, Singleton<PlayerManager>.Instance.DuiZhanLocked1, Singleton<PlayerManager>.Instance.DuiZhanLocked2, Singleton<PlayerManager>.Instance.DuiZhanLocked3, Singleton<PlayerManager>.Instance.DuiZhanLocked4);
                // OpenPanel.Net makes the menu run OnbtnBoutClick as if pressed; it is reset to No
                // first so reopening the menu does not repeat it.
                if (Global.Instance.OpenMap == OpenPanel.Net)
                {
                    Global.Instance.OpenMap = OpenPanel.No;
                    m_UIViewMenu.OnbtnBoutClick();
                }
                break;
        }
    }

    public void UpdateCoinsAndBanknotes()
    {
        m_UIViewMenu.UpdateCoinsAndBanknotes(Singleton<PlayerManager>.Instance.Coins, Singleton<PlayerManager>.Instance.Banknotes);
    }

    /// <summary>
    /// Dispatcher form of the method above; it checks the view first because UpdateCoins can be
    /// dispatched before SetView.
    /// </summary>
    public void UpdateCoinsAndBanknotes(object o)
    {
        if (m_UIViewMenu)
        {
            m_UIViewMenu.UpdateCoinsAndBanknotes(Singleton<PlayerManager>.Instance.Coins, Singleton<PlayerManager>.Instance.Banknotes);
        }
    }
    void AddCoins(object o)
    {
        // ShopCtrl also hears WatchVideo_AddCoins, so only the visible screen plays the video. o
        // must box an int, the coin amount added once the callback runs; UpdateCoins then
        // refreshes the menu and shop coin displays.
        if(m_UIViewMenu.gameObject.activeSelf)
        {
            AppManager.WatchVedio_Freecoins(()=> {
                Singleton<PlayerManager>.Instance.AddCoins((int)o);
                DispatcherBase<UIDispatcher, object, string>.Instance.Dispatch(ConstDefine.UpdateCoins);
            });
        }
    }

    void WatchVideoPlayGame(object o)
    {
        // No visibility check here. After the video, isAd tells NetGameCtrl not to take the entry
        // price for this match; o must be a LoadArges.
        AppManager.WatchVedio_Freecoins(()=> {
            SystemCtrlBase<NetGameCtrl>.Instance.isAd = true;
            SystemCtrlBase<NetGameCtrl>.Instance.la = o as LoadArges;
            UIViewLogOn.Instance.OpenNetView();
        });
    }

    void OpenMap(object o)
    {
        m_UIViewMenu.Close();
        UIViewLogOn.Instance.OpenMapView();
    }
    void OpenWeapon(object o)
    {
        if (m_UIViewMenu.gameObject.activeSelf)
        {
            m_UIViewMenu.Close();
            UIViewLogOn.Instance.OpenWeaponView();
        }
    }
    void OpenBoutOrSprint(object o)
    {
        LoadArges la = o as LoadArges;
        // sceneid 1 to 4 return early while their DuiZhanLocked flag is set; sceneid 0 and other
        // values go straight to the coin check. Example: with 50 coins and a price of 100 the net
        // view does not open.
        switch(la.sceneid)
        {
            case 1:
                if (Singleton<PlayerManager>.Instance.DuiZhanLocked1)
                {
                    return;
                }
                break;
            case 2:
                if (Singleton<PlayerManager>.Instance.DuiZhanLocked2)
                {
                    return;
                }
                break;
            case 3:
                if (Singleton<PlayerManager>.Instance.DuiZhanLocked3)
                {
                    return;
                }
                break;
            case 4:
                if (Singleton<PlayerManager>.Instance.DuiZhanLocked4)
                {
                    return;
                }
                break;
        }

        if (Singleton<PlayerManager>.Instance.Coins >= la.price)
        {
            SystemCtrlBase<NetGameCtrl>.Instance.la = la;
            UIViewLogOn.Instance.OpenNetView();
        }
        else
        {
            Debug.Log(false);
        }
    }
    void UpdateIconName(object o)
    {
        if (m_UIViewMenu)
        {
            m_UIViewMenu.UpdateIconAndName(Global.Instance.PlayerIcon, Singleton<PlayerManager>.Instance.PlayerName);
        }
    }
    public void Hide()
    {
        m_UIViewMenu.gameObject.SetActive(false);
    }
}
