/*
 * Connects the in-game HUD view to the player's item stock, the current map and the match state.
 * SetView stores the view, hands it BoxHide as a callback and fills in the FangDa and WuFeng
 * counts; most other methods then call straight into that stored view, so SetView must run first.
 * The constructor subscribes to the UsedWuFeng and UsedFangDa dispatcher events, and Dispose
 * removes them.
 */
using UnityEngine;

public class GameCtrl : SystemCtrlBase<GameCtrl>, ISystemCtrl
{
    private UIViewGame m_UIViewGame;

    /// <summary>
    /// Runs on the first read of GameCtrl.Instance, so the item listeners exist from then until
    /// Dispose.
    /// </summary>
    public GameCtrl()
    {
        this.AddEventListener(ConstDefine.UsedWuFeng, UsedWuFeng);
        this.AddEventListener(ConstDefine.UsedFangDa,UsedFangDa);
    }

    public void SetView(UIViewGame view)
    {
        this.m_UIViewGame = view;
        // The view invokes this delegate; BoxHide then decides whether to give touch control back.
        m_UIViewGame.BoxHide = BoxHide;
        m_UIViewGame.UpdateFangDaNum(Singleton<PlayerManager>.Instance.FangDa);
        m_UIViewGame.UpdateWuFeng(Singleton<PlayerManager>.Instance.WuWind);
    }


    public override void Dispose()
    {
        base.Dispose();
        this.RemoveEventListener(ConstDefine.UsedWuFeng, UsedWuFeng);
        this.RemoveEventListener(ConstDefine.UsedFangDa, UsedFangDa);
    }

    public void Hide()
    {
        // Unity's bool test is false both when SetView never ran and when the view object was
        // destroyed, so Hide does nothing then.
        if (m_UIViewGame)
        {
            m_UIViewGame.gameObject.SetActive(false);
        }
    }


    void UsedWuFeng(object o)
    {
        // While wufeng is set, further UsedWuFeng events are ignored. The flag is set only when
        // GetWuWindOne returns true, so a failed take leaves it clear and a later event may try
        // again.
        if (GamePlay.Instance.wufeng)
            return;
        if(Singleton<PlayerManager>.Instance.GetWuWindOne())
        {
            GamePlay.Instance.wufeng = true;
           m_UIViewGame.UpdateWuFeng(Singleton<PlayerManager>.Instance.WuWind);
        }
    }
    void UsedFangDa(object o)
    {
        // Same guard as UsedWuFeng, using fangda and GetFangDaOne.
        if (GamePlay.Instance.fangda)
            return;
        if (Singleton<PlayerManager>.Instance.GetFangDaOne())
        {
            GamePlay.Instance.fangda = true;
            m_UIViewGame.UpdateFangDaNum(Singleton<PlayerManager>.Instance.FangDa);
        }
    }
    public void OpenView(UIType type, Transform parent)
    {
        // Only UIType.GameView is handled; parent is unused and other types leave the view
        // unchanged.
        switch(type)
        {
            case UIType.GameView:
               m_UIViewGame.gameObject.SetActive(true);
                break;
        }
    }


    public void CreateWindVane(Vector3 rot,string strength)
    {
        m_UIViewGame.CreateWindVane(rot, strength);
    }
    
    public void SetLevelInfoforView()
    {
        // Only a challenge level (TiaoZhan) shows prize and axe info; other modes leave the view as
        // it is.
        switch(Singleton<MapManager>.Instance.currentMap.Mode)
        {
            case GameMode.TiaoZhan:
                m_UIViewGame.SetLevelInfo(Singleton<MapManager>.Instance.currentMap.ScorePrize, Singleton<MapManager>.Instance.currentMap.AxeNum);
                break;
        }
    }
    public void ShowScore(int currentScore, int addscore,int currentAxe, int axeNum)
    {
        m_UIViewGame.ShowScore(currentScore, addscore, currentAxe, axeNum);
    }
    public void InitLevelInfo(int currentScore, int currentAxe,int axeNum)
    {
        m_UIViewGame.InitLevelInfo(currentScore,currentAxe, axeNum);
    }
    public void SetMultiInfo()
    {
        // Only DuiZhanBout maps get this header. SceneID 0 to 4 give r = 10, 15, 20, 30, 45
        // (SceneID 3 gives 30); any other SceneID leaves r at 0.
        if (Singleton<MapManager>.Instance.currentMap.Mode == GameMode.DuiZhanBout)
        {
            int r = 0;
            switch (Singleton<MapManager>.Instance.currentMap.SceneID)
            {
                case 0:
                    r = 10;
                    break;
                case 1:
                    r = 15;
                    break;
                case 2:
                    r = 20;
                    break;
                case 3:
                    r = 30;
                    break;
                case 4:
                    r = 45;
                    break;
            }
            m_UIViewGame.SetMultiInfo(Singleton<PlayerManager>.Instance.PlayerName, Global.Instance.AiName, Global.Instance.PlayerIcon, Global.Instance.AiIcon, r,Global.Instance.playerId);
        }
    }
    public void ShowScore(int currentScore,int player0Score,int player1Score)
    {
        m_UIViewGame.ShowScore(currentScore, player0Score, player1Score);
    }
    public void ShowHuiHeInfo(int Huihe, int player0Score, int player1Score, bool isSettle,System.Action hideAction)
    {
        // Axes are cleared before the round info is shown; hideAction goes to the view unchanged.
        GamePlay.Instance.ClearAxe();
        m_UIViewGame.ShowHuiHeInfo(Huihe, player0Score, player1Score, isSettle, hideAction);
    }

    public void NotCanControl(Vector3 pos)
    {
        m_UIViewGame.ShowHand(pos);
    }
    public void BoxHide()
    {
        // Touch control is re-enabled only while currentPlayerControl is set; otherwise touch
        // stays as it was.
        if (GamePlay.Instance.m_GameControl.currentPlayerControl)
        {
            TouchMove.Instance.SetControl(true);
        }
    }
    public void ShowBox(bool isBlue, string axenum,string name, Sprite icon)
    {
        m_UIViewGame.ShowBox(isBlue, axenum,name, icon);
    }
    public void StartUpdateTimer()
    {
        m_UIViewGame.StartUpdateTimer();
    }
    public void UpdateImgTimer(float f) { m_UIViewGame.UpdateImgTimer(f); }
    public void StopUpdateTimer()
    {
        m_UIViewGame.StopUpdateTimer();
    }
    public void UpdateAimPos(float f)
    {
        m_UIViewGame.UpdateAimPos(f);
    }
    public void SetZhunXin(bool b)
    {
        m_UIViewGame.ShowOrHideZhunxin(b);
    }
}
