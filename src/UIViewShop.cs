/*
 * Runs the shop page: buttons dispatch BuyItem requests, request video coin rewards, or switch to
 * the menu or weapon views through UIViewLogOn. UpdateIconAndName and UpdateCoinsAndBanknotes are
 * public for refreshing the header.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UIViewShop : UIBase
{
    [SerializeField]
    private GameObject FreeVideo;
    [SerializeField]
    private Image imgIcon;
    [SerializeField]
    private Text txtPlayerName, txtCoins;

    protected override void OnStart()
    {
        base.OnStart();
        SystemCtrlBase<ShopCtrl>.Instance.SetView(this);
    }

    protected override void OnBtnClick(GameObject go)
    {
        base.OnBtnClick(go);
        PlayAudio(MusicName.Sound_Button, 0);
        switch (go.name)
        {
            case "btnAddCoins":
                OnbtnFreeClick();
                break;
            // Items 0 to 2 buy itemId 0 and items 3 to 5 buy itemId 1, each in tiers of 1 for 200,
            // 3 for 500 and 5 for 800; the price travels with the request, so changing it here
            // changes what is dispatched.
            case "btnShopItem0":
                Dispatch(ConstDefine.BuyItem, new ItemArges()
                {
                    itemId = 0,
                    price = 200,
                    itemNum = 1
                });
                break;
            case "btnShopItem1":
                Dispatch(ConstDefine.BuyItem, new ItemArges()
                {
                    itemId = 0,
                    price = 500,
                    itemNum = 3
                });

                break;
            case "btnShopItem2":
                Dispatch(ConstDefine.BuyItem, new ItemArges()
                {
                    itemId = 0,
                    price = 800,
                    itemNum = 5
                });

                break;
            case "btnShopItem3":
                Dispatch(ConstDefine.BuyItem, new ItemArges()
                {
                    itemId = 1,
                    price = 200,
                    itemNum = 1
                });

                break;
            case "btnShopItem4":
                Dispatch(ConstDefine.BuyItem, new ItemArges()
                {
                    itemId = 1,
                    price = 500,
                    itemNum = 3
                });

                break;
            case "btnShopItem5":
                Dispatch(ConstDefine.BuyItem, new ItemArges()
                {
                    itemId = 1,
                    price = 800,
                    itemNum = 5
                });

                break;
            case "btnVideoFreeCoins":
                OnbtnVideoCoinsClick();
                break;
            // Close runs before the next view opens.
            case "btnBack":
                Close();
                UIViewLogOn.Instance.OpenMenuView();
                break;
            case "btnWeapon":
                Close();
                UIViewLogOn.Instance.OpenWeaponView();
                break;
        }
    }

    private void OnbtnFreeClick()
    {
        // Each press spawns a new copy of the FreeVideo prefab as a child of this view.
        Instantiate(FreeVideo, transform);
    }

    public void UpdateIconAndName(Sprite icon, string str)
    {
        imgIcon.sprite = icon;
        txtPlayerName.text = str;
    }

    public void UpdateCoinsAndBanknotes(int coins, int banknotes)
    {
        txtCoins.text = coins.ToString();
    }

    private void OnbtnVideoCoinsClick()
    {
        // Sends the reward amount 500 as the payload instead of adding coins here, as the result
        // screens do.
        Dispatch(ConstDefine.WatchVideo_AddCoins, 500);
    }
}
