/*
 * Runs the shop screen: it sells FangDa and WuWind items for coins and grants coins after a video,
 * then dispatches UpdateCoins so the shop and menu redraw their coin and banknote counts. SetView
 * stores and hides the view; OpenView shows it with the player's icon and name.
 */
using UnityEngine;

public class ShopCtrl : SystemCtrlBase<ShopCtrl>, ISystemCtrl
{
    private UIViewShop m_UIViewShop;

    public ShopCtrl()
    {
        this.AddEventListener(ConstDefine.UpdateCoins, UpdateCoinsAndBanknotes);
        this.AddEventListener(ConstDefine.WatchVideo_AddCoins, AddCoins);
        this.AddEventListener(ConstDefine.BuyItem, BuyItem);
    }

    public void SetView(UIViewShop view)
    {
        this.m_UIViewShop = view;
        m_UIViewShop.gameObject.SetActive(false);
    }


    public override void Dispose()
    {
        base.Dispose();
        this.RemoveEventListener(ConstDefine.UpdateCoins, UpdateCoinsAndBanknotes);
        this.RemoveEventListener(ConstDefine.WatchVideo_AddCoins, AddCoins);
        this.RemoveEventListener(ConstDefine.BuyItem, BuyItem);
    }
    public void OpenView(UIType type, Transform parent)
    {
        switch (type)
        {
            case UIType.ShopView:
                m_UIViewShop.gameObject.SetActive(true);
                m_UIViewShop.UpdateIconAndName(Global.Instance.PlayerIcon, Singleton<PlayerManager>.Instance.PlayerName);
                break;
        }
    }
    /// <summary>
    /// Checks the view because UpdateCoins may be dispatched before SetView or from another screen.
    /// </summary>
    void UpdateCoinsAndBanknotes(object o)
    {
        if (m_UIViewShop)
        {
            m_UIViewShop.UpdateCoinsAndBanknotes(Singleton<PlayerManager>.Instance.Coins, Singleton<PlayerManager>.Instance.Banknotes);
        }
    }
    public void UpdateCoinsAndBanknotes()
    {
        m_UIViewShop.UpdateCoinsAndBanknotes(Singleton<PlayerManager>.Instance.Coins, Singleton<PlayerManager>.Instance.Banknotes);
    }
    void BuyItem(object o)
    {
        ItemArges ia = o as ItemArges;
        // Nothing is granted unless GetCoins returns true. itemId 0 adds FangDa, 1 adds WuWind;
        // another itemId still goes through GetCoins and dispatches UpdateCoins but adds no item.
        // o must be an ItemArges.
        if (Singleton<PlayerManager>.Instance.GetCoins(ia.price))
        {
            switch(ia.itemId)
            {
                case 0:
                    Singleton<PlayerManager>.Instance.AddFangDa(ia.itemNum);
                    break;
                case 1:
                    Singleton<PlayerManager>.Instance.AddWuWind(ia.itemNum);
                    break;
            }
            DispatcherBase<UIDispatcher, object, string>.Instance.Dispatch(ConstDefine.UpdateCoins);
        }
        else
        {

        }
    }
    void AddCoins(object o)
    {
        // Acts only while the shop is shown, as MenuCtrl does, because MenuCtrl also hears
        // "WatchVideo_AddCoins".
        if (m_UIViewShop && m_UIViewShop.gameObject.activeSelf)
        {

                //播放視頻
                AppManager.WatchVedio_Freecoins(()=> {
                    // o must box an int coin amount; it is captured and added only when the video
                    // callback runs.
                    Singleton<PlayerManager>.Instance.AddCoins((int)o);
                    DispatcherBase<UIDispatcher, object, string>.Instance.Dispatch(ConstDefine.UpdateCoins);
                });
        

        }
    }
}
