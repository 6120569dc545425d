/*
 * Drives the weapon and prop screen: the WeaponCtrl controller gets a reference to it in OnStart,
 * then pushes coins, counts, player info and weapon details in through the public Update and
 * OnShowWeaponInfo methods. OnShowWeaponInfo stores the selected weapon id, moves the selection
 * highlight onto that weapon's entry and shows at most one of the buy, equip or equipped widgets.
 * Clicks are routed by GameObject name in OnBtnClick. Buy and equip dispatch the stored id, so a
 * weapon must have been shown first. Other clicks switch between the weapon and prop tabs or hand
 * off to UIViewLogOn for the menu, info and shop views.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIViewWeapon : UIBase {

    [SerializeField]
    private GameObject FreeVideo;
    [SerializeField]
    private GameObject FreeCoins;
    [SerializeField]
    private Image imgIcon;
    [SerializeField]
    private Image imgEquiped;
    [SerializeField]
    private Image imgSelectedBg;
    [SerializeField]
    private Text txtPlayerName;
    [SerializeField]
    private Text txtCoins;
    [SerializeField]
    private Text txtPrice;
    [SerializeField]
    private Text txtFangDajing;//放大镜
    [SerializeField]
    private Text txtWuFeng;//无风
    [SerializeField]
    private Text txtPower;
    [SerializeField]
    private Button btnBuyWeapon;
    [SerializeField]
    private Button btnEquipWeapon;
    [SerializeField]
    private Button btnFutou;
    [SerializeField]
    private Button btnProp;
    [SerializeField]
    private GameObject m_Prop;
    [SerializeField]
    private GameObject m_Weapon;
    [SerializeField]
    private Sprite bright;
    [SerializeField]
    private Sprite dark;
    public RectTransform Content;
    public SelectedWeapon btnWeaponGameObj;
    public ShowWeaponAni showWeaponAni;

    /// <summary>
    /// Indexed directly by weapon id in OnShowWeaponInfo, so position i must hold the entry for
    /// weapon i.
    /// </summary>
    [HideInInspector]
    public List<SelectedWeapon> selectedWeapons;
    //选中武器信息
    private int selectedWeaponId;

    protected override void OnStart()
    {
        base.OnStart();
        SystemCtrlBase<WeaponCtrl>.Instance.SetView(this);
        // Hides the whole root object, not just this view, so the screen starts hidden until
        // something opens it.
        transform.root.gameObject.SetActive(false);
    }

    public void ShowFree()
    {
        Instantiate(FreeCoins, this.transform);
    }

    public void UpdateCoinsAndBanknotes(int coins, int banknotes)
    { 
        txtCoins.text = coins.ToString();
    }

    public void UpdateFangdaWind(int fangda, int wind)
    {
        // Counts get an "X" prefix, so fangda 3 shows as "X3".
        txtFangDajing.text = "X" + fangda;
        txtWuFeng.text = "X" + wind;
    }

    public void UpdateIconAndName(Sprite icon, string str)
    {
        imgIcon.sprite = icon;
        txtPlayerName.text = str;
    }

    public void OnShowWeaponInfo(WeaponArges arges)
    {
        // Showing weapon info always brings the weapon tab forward, the same as clicking btnFutou.
        btnFutou.image.sprite = bright;
        btnProp.image.sprite = dark;

        m_Prop.SetActive(false);
        m_Weapon.SetActive(true);

        selectedWeaponId = arges.weaponId;
        // All three status widgets are hidden first, so the switch below leaves at most one of
        // them visible.
        btnBuyWeapon.gameObject.SetActive(false);
        btnEquipWeapon.gameObject.SetActive(false);
        imgEquiped.gameObject.SetActive(false);

        // Reparents the highlight under the selected entry and zeroes its local position, which
        // puts it at that entry's origin. An id outside the list's range throws here.
        imgSelectedBg.transform.parent = selectedWeapons[selectedWeaponId].transform;
        imgSelectedBg.transform.localPosition = Vector3.zero;

        switch (arges.weaponStatus)
        {
            // A locked weapon shows the buy button together with its price.
            case WeaponStatus.WeaponLoced:
                btnBuyWeapon.gameObject.SetActive(true);
                txtPrice.text = arges.price.ToString();
                break;
            case WeaponStatus.WeaponUnlocked:
                btnEquipWeapon.gameObject.SetActive(true);
                break;
            case WeaponStatus.WeaponEquiped:
                imgEquiped.gameObject.SetActive(true);
                break;
        }
        showWeaponAni.ShowWeaponById(selectedWeaponId);

        // Power is shown as a percentage, so 75 becomes "75%".
        txtPower.text = arges.Power + "%";
    }

    /// <summary>
    /// Routing depends on the exact names of the scene objects. A name not listed here only
    /// triggers the base handling and the click sound.
    /// </summary>
    protected override void OnBtnClick(GameObject go)
    {
        base.OnBtnClick(go);
        PlayAudio(MusicName.Sound_Button,0);
        switch (go.name)
        {
            case "btnAddCoins":
                OnbtnFreeClick();
                break;
            case "btnBuyWeapon":
                // Sends the id from the most recent OnShowWeaponInfo call, not anything read from
                // the button.
                Dispatch(ConstDefine.BuyWeapon, selectedWeaponId);
                break;
            case "btnEquipWeapon":
                Dispatch(ConstDefine.EquipWeapon, selectedWeaponId);
                break;
            case "btnFutou":
                OnBtnFutouClick();
                break;
            case "btnProp":
                OnBtnPropClick();
                break;

            case "btnBack":
                OnbtnBackClick();
                break;
            case "btnOpenInfo":
                OnbtnOpenInfoClick();
                break;
            case "btnShop":
                // Closes this view before asking UIViewLogOn to open the shop.
                Close();
                UIViewLogOn.Instance.OpenShopView();
                break;
        }
    }
    private void OnbtnFreeClick()
    {
        // Each click spawns a new panel instance as a child of this view.
        GameObject go = Instantiate(FreeVideo, this.transform);
        go.transform.localPosition = new Vector3(0, 0, -200);
    }
    private void OnbtnBackClick()
    {
        // Hides only this object, unlike OnStart, which hid the root, and then returns to the
        // menu.
        this.gameObject.SetActive(false);
        UIViewLogOn.Instance.OpenMenuView();
    }
    private void OnBtnFutouClick()
    {
        btnFutou.image.sprite = bright;
        btnProp.image.sprite = dark;

        m_Prop.SetActive(false);
        m_Weapon.SetActive(true);
    }
    private void OnBtnPropClick()
    {
        // Mirror of OnBtnFutouClick: the prop tab is lit and shown while the weapon tab is dimmed
        // and hidden.
        btnFutou.image.sprite = dark;
        btnProp.image.sprite = bright;

        m_Prop.SetActive(true);
        m_Weapon.SetActive(false);
    }
    private void OnbtnOpenInfoClick()
    {
        UIViewLogOn.Instance.OpenInfoView(transform);
    }

    protected override void BeforeOnDestroy()
    {
        // Base cleanup runs first, then the widget, prefab and list references are dropped.
        base.BeforeOnDestroy();
        imgEquiped = null;
        imgSelectedBg = null;
        txtCoins = null;
        txtPrice = null;
        btnBuyWeapon = null;
        btnEquipWeapon = null;
        Content = null;
        btnWeaponGameObj  = null;
        showWeaponAni = null;
        selectedWeapons = null;
    }
}
