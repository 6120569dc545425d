/*
 * Drives the lobby screen. Start fits the canvas to the screen, opens the map or menu view
 * according to Global.Instance.OpenMap, and starts the lobby music. Each Open method toggles the
 * two roots and asks UIViewMgr to open a view type, then refreshes that view controller's coin
 * display. The static Instance is set in Awake, so other code can reach this object once it has
 * woken.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// 登录场景界面
/// </summary>
public class UIViewLogOn : MonoBehaviour
{
    public static UIViewLogOn Instance;
    public Transform weaponViewParent;
    public Transform weaponViewRoot;
    public Transform otherViewRoot;
    private void Awake()
    {
        Instance = this;
    }

    private void Start()
    {
        //屏幕适配
        float designWidth = 480f;
        float designHeight = 854f;

        float screenResolutionWidth = 0;
        float screenResolutionHeight = 0;

        float matching = 0;

        screenResolutionWidth = UnityEngine.Screen.width;
        screenResolutionHeight = UnityEngine.Screen.height;


        float designscr = designWidth / designHeight;
        float scr = screenResolutionWidth / screenResolutionHeight;
        // The match depends only on whether the screen is narrower than 480:854 (about 0.562);
        // matching works only as a flag. A 1080x2340 screen (0.46) matches width, while a
        // 1536x2048 screen (0.75) matches height.
        if (scr < designscr)
        {
            matching = designscr / scr;
        }
        // The parent transform must have a CanvasScaler.
        CanvasScaler canvasScaler = transform.parent.GetComponent<CanvasScaler>();
        if(matching==0)
        {
            canvasScaler.matchWidthOrHeight = 1;
        }
        else
        {
            canvasScaler.matchWidthOrHeight = 0;
        }


        // Map and MapLevel both open the map view; Net and any other value open the menu view.
        if (Global.Instance.OpenMap == OpenPanel.Map || Global.Instance.OpenMap == OpenPanel.MapLevel)
        {
            OpenMapView();
        }
        else if (Global.Instance.OpenMap == OpenPanel.Net)
        {
            OpenMenuView();
        }
        else
        {
            OpenMenuView();
        }
        SoundManager.Instance.PlayBGM(MusicName.Music_LOBBY);
    }

    /// <summary>
    /// 打开菜单视图
    /// </summary>
    public void OpenMenuView()
    {
        otherViewRoot.gameObject.SetActive(true);
        weaponViewRoot.gameObject.SetActive(false);
        UIViewMgr.Instance.OpenWindow(UIType.MenuView, transform);
        SystemCtrlBase<MenuCtrl>.Instance.UpdateCoinsAndBanknotes();
    }

    /// <summary>
    /// 打开地图视图
    /// </summary>
    public void OpenMapView()
    {
        otherViewRoot.gameObject.SetActive(true);
        weaponViewRoot.gameObject.SetActive(false);
        UIViewMgr.Instance.OpenWindow(UIType.MapView, transform);
        SystemCtrlBase<MapCtrl>.Instance.UpdateCoinsAndBanknotes();
    }

    /// <summary>
    /// 打开武器视图
    /// </summary>
    public void OpenWeaponView()
    {
        otherViewRoot.gameObject.SetActive(false);
        weaponViewRoot.gameObject.SetActive(true);
        // The weapon view is parented to weaponViewParent, under the root shown above, instead of
        // to this transform.
        UIViewMgr.Instance.OpenWindow(UIType.WeaponView, weaponViewParent);
        SystemCtrlBase<WeaponCtrl>.Instance.UpdateCoinsAndBanknotes();
    }

    /// <summary>
    /// 打开网络对战界面
    /// </summary>
    public void OpenNetView()
    {
        // Hides the menu and starts the player search before the network view opens. Neither root
        // is toggled here.
        SystemCtrlBase<MenuCtrl>.Instance.Hide();
        SystemCtrlBase<NetGameCtrl>.Instance.SearchPlayer();
        UIViewMgr.Instance.OpenWindow(UIType.NetGameView, transform);
    }


    public void OpenInfoView(Transform t)
    {
        UIViewMgr.Instance.OpenWindow(UIType.InfoView, t);
    }

    /// <summary>
    /// 打开商店界面
    /// </summary>
    public void OpenShopView()
    {
        otherViewRoot.gameObject.SetActive(true);
        weaponViewRoot.gameObject.SetActive(false);
        UIViewMgr.Instance.OpenWindow(UIType.ShopView, transform);
        SystemCtrlBase<ShopCtrl>.Instance.UpdateCoinsAndBanknotes();
    }
}
