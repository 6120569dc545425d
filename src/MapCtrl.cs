/*
 * Drives the challenge map-selection screen. SetView stores and hides the view, then ViewMapInit
 * gives each map slot its index, lock state, prize sprite and OnSelectedMap as callback. Choosing
 * an unlocked map makes it MapManager.currentMap and shows its hint; the LoadGameScene event then
 * loads the scene named from that map's SceneID. The OpenWeapon and OpenMenu events close this
 * view and hand over to UIViewLogOn.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MapCtrl : SystemCtrlBase<MapCtrl>, ISystemCtrl
{
    private UIViewMap m_UIViewMap;

    public MapCtrl()
    {
        this.AddEventListener(ConstDefine.OpenWeapon, OpenWeapon);
        this.AddEventListener(ConstDefine.OpenMenu, OpenMenu);
        this.AddEventListener(ConstDefine.LoadGameScene, LoadGameScene);
        this.AddEventListener(ConstDefine.UpdateIconName, UpdateIconName);
    }

    public void SetView(UIViewMap view)
    {
        this.m_UIViewMap = view;
        m_UIViewMap.gameObject.SetActive(false);
        ViewMapInit();
    }


    public override void Dispose()
    {
        base.Dispose();
        this.RemoveEventListener(ConstDefine.OpenWeapon, OpenWeapon);
        this.RemoveEventListener(ConstDefine.OpenMenu, OpenMenu);
        this.RemoveEventListener(ConstDefine.LoadGameScene, LoadGameScene);
        this.RemoveEventListener(ConstDefine.UpdateIconName, UpdateIconName);
    }

    

    public void OpenView(UIType type, Transform parent)
    {
        switch (type)
        {
            case UIType.MapView:
                m_UIViewMap.gameObject.SetActive(true);
                m_UIViewMap.UpdateIconAndName(Global.Instance.PlayerIcon, Singleton<PlayerManager>.Instance.PlayerName);
                // Global.OpenMap asks for a one-shot action on opening: Map reselects the current
                // map so its hint reappears, MapLevel is only cleared; both reset it to No so it
                // acts once.
                if (Global.Instance.OpenMap == OpenPanel.Map)
                {
                    Global.Instance.OpenMap = OpenPanel.No;
                    OnSelectedMap(Singleton<MapManager>.Instance.currentMap.Id);
                }
                else if (Global.Instance.OpenMap == OpenPanel.MapLevel)
                {
                    Global.Instance.OpenMap = OpenPanel.No;
                }
                break;
        }
    }


    public void UpdateCoinsAndBanknotes()
    {
        m_UIViewMap.UpdateCoinsAndBanknotes(Singleton<PlayerManager>.Instance.Coins, Singleton<PlayerManager>.Instance.Banknotes);
    }


    void ViewMapInit()
    {
        // Slots are matched to mapList by index, so mapList needs at least as many entries as
        // selectedMaps. A PrizeID of -1 gives no sprite; otherwise it indexes scoreSprites.
        for (int i = 0; i < m_UIViewMap.selectedMaps.Length; i++)
        {
            Sprite s = Singleton<MapManager>.Instance.mapList[i].PrizeID == -1 ? null : m_UIViewMap.scoreSprites[Singleton<MapManager>.Instance.mapList[i].PrizeID];
            m_UIViewMap.selectedMaps[i].Init(i, Singleton<MapManager>.Instance.mapList[i].Locked, s, m_UIViewMap, OnSelectedMap);
        }
    }
    void OnSelectedMap(int id)
    {
        if (Singleton<MapManager>.Instance.mapList[id].Locked)
        {
        }
        else
        {
            Singleton<MapManager>.Instance.currentMap = Singleton<MapManager>.Instance.mapList[id];
            // The hint gets the 1-based level number, so id 0 shows as 1.
            m_UIViewMap.ShowImgHint(id + 1, Singleton<MapManager>.Instance.currentMap.PrizeID, Singleton<MapManager>.Instance.currentMap.AxeNum,Singleton<MapManager>.Instance.currentMap.ScorePrize);
        }
    }
    void OpenWeapon(object o)
    {
        // MenuCtrl also hears OpenWeapon; only the view that is active closes itself and opens the
        // weapon view.
        if(m_UIViewMap.gameObject.activeSelf)
        {
            m_UIViewMap.Close();
            UIViewLogOn.Instance.OpenWeaponView();
        }
    }


    void LoadGameScene(object obj)
    {
        // Scene names are "Play" plus SceneID, e.g. SceneID 2 loads "Play2".
        SceneManager.LoadScene("Play" + Singleton<MapManager>.Instance.currentMap.SceneID);
    }

    void OpenMenu(object o)
    {
        m_UIViewMap.Close();
        UIViewLogOn.Instance.OpenMenuView();
    }
    
    void UpdateIconName(object o)
    {
        if(m_UIViewMap.gameObject.activeSelf)
        {
            m_UIViewMap.UpdateIconAndName(Global.Instance.PlayerIcon, Singleton<PlayerManager>.Instance.PlayerName);
        }
    }
}
