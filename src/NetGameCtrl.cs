/*
 * Holds the state of one DuiZhan match across the menu, the net view and the game scene. MenuCtrl
 * stores the chosen LoadArges in la, and sets isAd after a video; SearchPlayer rolls the side and
 * opponent, OpenView passes them to the view, NetLoadScene calls GetCoins with the entry price
 * unless isAd and loads the scene, and NetWinOrLose pays out afterwards.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class NetGameCtrl : SystemCtrlBase<NetGameCtrl>, ISystemCtrl
{
    private UIViewNetGame m_UIViewNetGame;

    public LoadArges la;
    public bool isSettle;
    public int winid;
    public bool isAd;
    public NetGameCtrl()
    {
        this.AddEventListener(ConstDefine.NetLoadGameScene, NetLoadScene);
    }
    public override void Dispose()
    {
        base.Dispose();
        this.RemoveEventListener(ConstDefine.NetLoadGameScene, NetLoadScene);
    }

    public void SetView(UIViewNetGame view)
    {
        this.m_UIViewNetGame = view;
        m_UIViewNetGame.gameObject.SetActive(false);
    }
    void NetLoadScene(object o)
    {
        if(!isAd)
        {
            Singleton<PlayerManager>.Instance.GetCoins(la.price);
        }
        // A video pays for this match only.
        isAd = false;
        Singleton<MapManager>.Instance.tempMap.Award = la.Award;
        Singleton<MapManager>.Instance.tempMap.SceneID = la.sceneid;
        Singleton<MapManager>.Instance.tempMap.Mode = la.gameMode;
        Singleton<MapManager>.Instance.currentMap = Singleton<MapManager>.Instance.tempMap;
        // DuiZhanNum counts the match as it starts; the info panel uses it for the classic win
        // rate.
        Singleton<PlayerManager>.Instance.DuiZhanNum++;
        SceneManager.LoadScene("Play" + Singleton<MapManager>.Instance.currentMap.SceneID);
    }

    public void SearchPlayer()
    {
       isSettle = false;
        // Random.Range with int bounds excludes the maximum, so playerId is 0 or 1 and each other
        // ID is a valid index into its array or list.
        Global.Instance.playerId = Random.Range(0, 2);
        Global.Instance.aiIconID = Random.Range(0, Global.Instance.Icons.Length);
        Global.Instance.aiNameID = Random.Range(0, Global.Instance.ainames.Length);
        Global.Instance.aiWeaponID = Random.Range(0, Singleton<WeaponManager>.Instance.weaponList.Count);
    }

    public void OpenView(UIType type, Transform parent)
    {
        switch (type)
        {
            case UIType.NetGameView:
                m_UIViewNetGame.gameObject.SetActive(true);
                m_UIViewNetGame.Init(isSettle, Global.Instance.playerId, la.price,Singleton<PlayerManager>.Instance.PlayerName,Global.Instance.PlayerIcon,Global.Instance.AiName,Global.Instance.AiIcon,winid);
                break;
        }
    }

    public void NetWinOrLose(int wlp)
    {
        // wlp 0 adds twice la.price, 1 adds la.price, any other value adds nothing; with a price
        // of 100, outcome 0 adds 200.
        switch(wlp)
        {
            case 0:
                Singleton<PlayerManager>.Instance.AddCoins(la.price * 2);
                break;
            case 1:
                Singleton<PlayerManager>.Instance.AddCoins(la.price);
                break;
        }
    }
}
