/*
 * Controls the weapon view as a singleton. The constructor subscribes to the coin, buy, equip and
 * name events. SetView must then receive the view; it hides the view and builds one SelectedWeapon
 * per entry of WeaponManager.weaponList. Selecting an entry fills a WeaponArges with that weapon's
 * data for the view. Buying or equipping sets CurrentWeapon and clears Equiped on every other
 * weapon, so only one weapon is left equipped. OpenView only shows the view for WeaponView.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WeaponCtrl : SystemCtrlBase<WeaponCtrl>, ISystemCtrl
{
    private UIViewWeapon m_UIViewWeapon;

    public WeaponCtrl()
    {
        //优化后添加订阅事件
        AddEventListener(ConstDefine.UpdateCoins, UpdateCoinsAndBanknotes);
        AddEventListener(ConstDefine.BuyWeapon, OnBtnBuyWeaponClick);
        AddEventListener(ConstDefine.EquipWeapon, OnBtnEquipWeaponClick);
        AddEventListener(ConstDefine.UpdateIconName, UpdateIconName);
    }


    //传入视图层的引用
    public void SetView(UIViewWeapon view)
    {
        m_UIViewWeapon = view;
        m_UIViewWeapon.gameObject.SetActive(false);
        ViewWeaponInit(WeaponManager.Instance.weaponList.Count);
    }

    public override void Dispose()
    {
        // The event handlers are removed after base.Dispose, using the same delegates the
        // constructor added.
        base.Dispose();
        //优化后取消订阅事件
        RemoveEventListener(ConstDefine.UpdateCoins, UpdateCoinsAndBanknotes);
        RemoveEventListener(ConstDefine.BuyWeapon, OnBtnBuyWeaponClick);
        RemoveEventListener(ConstDefine.EquipWeapon, OnBtnEquipWeaponClick);
        RemoveEventListener(ConstDefine.UpdateIconName, UpdateIconName);
    }

    //初始化列表
    private void ViewWeaponInit(int weaponCount)
    {
        m_UIViewWeapon.selectedWeapons = new List<SelectedWeapon>();
        GridLayoutGroup grid = m_UIViewWeapon.Content.GetComponent<GridLayoutGroup>();
        // Content height is the row pitch times the weapon count: a cell of 200 and spacing of 10
        // with 5 weapons give 210 * 5 = 1050.
        float spacingY = grid.cellSize.y + grid.spacing.y;
        m_UIViewWeapon.Content.sizeDelta = new Vector2(m_UIViewWeapon.Content.sizeDelta.x, spacingY * weaponCount);
        //设置初始位置为屏幕内
        float offsetY = m_UIViewWeapon.btnWeaponGameObj.GetComponent<RectTransform>().sizeDelta.y / 2 + 3;
        for (int i = 0; i < weaponCount; i++)
        {
            SelectedWeapon item = GameObject.Instantiate<SelectedWeapon>(m_UIViewWeapon.btnWeaponGameObj, m_UIViewWeapon.Content);
            // The callback receives the list index i, which OnSelectedWeapon uses to index
            // weaponList.
            item.Init(i, WeaponManager.Instance.weaponList[i].Locked, WeaponManager.Instance.weaponList[i].Price,
                (id) => {
                    OnSelectedWeapon(id);
                });
            item.transform.localPosition = new Vector3(0, -spacingY * i - offsetY, 0);
            m_UIViewWeapon.selectedWeapons.Add(item);
        }
        // The panel first shows CurrentWeapon, not the first entry in the list.
        WeaponArges weapon = new WeaponArges()
        {
            equiped = WeaponManager.Instance.CurrentWeapon.Equiped,
            locked = WeaponManager.Instance.CurrentWeapon.Locked,
            price = WeaponManager.Instance.CurrentWeapon.Price,
            weaponId = WeaponManager.Instance.CurrentWeapon.Id,
            weaponStatus = WeaponManager.Instance.CurrentWeapon.WeaponStatus,
            Power= WeaponManager.Instance.CurrentWeapon.Power
        };
        m_UIViewWeapon.OnShowWeaponInfo(weapon);
    }

    //选择武器
    void OnSelectedWeapon(int id)
    {
        WeaponArges weapon = new WeaponArges()
        {
            equiped = WeaponManager.Instance.weaponList[id].Equiped,
            locked = WeaponManager.Instance.weaponList[id].Locked,
            price = WeaponManager.Instance.weaponList[id].Price,
            weaponId = WeaponManager.Instance.weaponList[id].Id,
            weaponStatus = WeaponManager.Instance.weaponList[id].WeaponStatus,
            Power = WeaponManager.Instance.weaponList[id].Power
        };
        m_UIViewWeapon.OnShowWeaponInfo(weapon);
    }

    /// <summary>
    /// 更新UI层金币和钞票数
    /// </summary>
    public void UpdateCoinsAndBanknotes()
    {
        // Unlike the event overload, this one has no view check, so SetView must have run before
        // it is called.
        m_UIViewWeapon.UpdateCoinsAndBanknotes(PlayerManager.Instance.Coins, PlayerManager.Instance.Banknotes);
        m_UIViewWeapon.UpdateFangdaWind(PlayerManager.Instance.FangDa, PlayerManager.Instance.WuWind);
    }
    public void UpdateCoinsAndBanknotes(object o)
    {
        // Unity's object bool check skips the refresh while no view is set or the view has been
        // destroyed, because UpdateCoins can arrive at any time.
        if (m_UIViewWeapon)
        {
            m_UIViewWeapon.UpdateCoinsAndBanknotes(PlayerManager.Instance.Coins, PlayerManager.Instance.Banknotes);
            m_UIViewWeapon.UpdateFangdaWind(PlayerManager.Instance.FangDa, PlayerManager.Instance.WuWind);
        }
    }

    public void OpenView(UIType type, Transform parent)
    {
        // The parent argument is unused; the view stays where SetView's object already sits.
        if (type != UIType.WeaponView)
            return;
        m_UIViewWeapon.gameObject.SetActive(true);
        m_UIViewWeapon.UpdateIconAndName(Global.Instance.PlayerIcon, PlayerManager.Instance.PlayerName);
    }

    public void OnBtnEquipWeaponClick(object o)
    {
        // The payload must be a boxed int list index; anything else throws on the cast.
        int id = (int)o;
        WeaponManager.Instance.CurrentWeapon = WeaponManager.Instance.weaponList[id];
        for (int i = 0; i < WeaponManager.Instance.weaponList.Count; i++)
        {
            WeaponManager.Instance.weaponList[i].Equiped = false;
        }
        WeaponManager.Instance.CurrentWeapon.Equiped = true;
        // CurrentWeapon.Id is passed as a list index, which relies on each weapon's Id equaling
        // its position in weaponList.
        OnSelectedWeapon(WeaponManager.Instance.CurrentWeapon.Id);
    }
    public void OnBtnBuyWeaponClick(object o)
    {
        int id = (int)o;
        // The purchase only goes ahead when GetCoins accepts the price; otherwise only a log line
        // is written.
        if (PlayerManager.Instance.GetCoins(WeaponManager.Instance.weaponList[id].Price))
        {
            WeaponManager.Instance.CurrentWeapon = WeaponManager.Instance.weaponList[id];
            WeaponManager.Instance.CurrentWeapon.Locked = false;
            for (int i = 0; i < WeaponManager.Instance.weaponList.Count; i++)
            {
                WeaponManager.Instance.weaponList[i].Equiped = false;
            }
            WeaponManager.Instance.CurrentWeapon.Equiped = true;
            OnSelectedWeapon(WeaponManager.Instance.CurrentWeapon.Id);
            UpdateCoinsAndBanknotes();
            // The bought entry now has Locked set to false, so its price text is hidden.
            m_UIViewWeapon.selectedWeapons[id].UpdateInfo(WeaponManager.Instance.CurrentWeapon.Locked,
                WeaponManager.Instance.CurrentWeapon.Price
                );
            // Shows the free-coins panel at most once: only when the flag is still false and the
            // purchase left exactly 0 coins.
            if (!PlayerManager.Instance.ShowFreeCoins && PlayerManager.Instance.Coins == 0)
            {
                m_UIViewWeapon.ShowFree();
                PlayerManager.Instance.ShowFreeCoins = true;
            }
        }
        else
        {
            UnityEngine.Debug.Log("Not Coins");
        }
    }

    private void UpdateIconName(object o)
    {
        if (m_UIViewWeapon)
        {
            m_UIViewWeapon.UpdateIconAndName(Global.Instance.PlayerIcon, PlayerManager.Instance.PlayerName);
        }
    }
}
