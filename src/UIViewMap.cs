/*
 * Runs the level-select map screen. It registers itself with MapCtrl on start so that controller
 * can update the coins, player icon and name, and the level hint. Button clicks are routed by
 * GameObject name to screen changes, the shop, or a free-video popup. On awake it checks that the
 * number of map entries in MapManager matches the number of map widgets, and logs an error if they
 * differ.
 */
using UnityEngine;
using UnityEngine.UI;


public class UIViewMap : UIBase
{
    [SerializeField]
    private GameObject FreeVideo;
    public Sprite mapLockedBg;

    [SerializeField]
    Image imgIcon;
    [SerializeField]
    Text txtPlayerName, txtCoins, txtCurrentLevel;
    [SerializeField]
    Text[] txtTargetScore;
    public Sprite[] scoreSprites;
    [SerializeField]
    GameObject ImgHint;
    [SerializeField]
    Text txtDes;

    public SelectedMap[] selectedMaps;

    protected override void OnStart()
    {
        base.OnStart();
        // Done in OnStart, after the awake-time count check, so MapCtrl only gets a view whose
        // layout has been checked.
        SystemCtrlBase<MapCtrl>.Instance.SetView(this);
    }

    protected override void OnBtnClick(GameObject go)
    {
        base.OnBtnClick(go);
        // Every click plays the button sound, including clicks on names the switch doesn't handle.
        PlayAudio(MusicName.Sound_Button, 0);
        switch (go.name)
        {
            case "btnCloseHint":
                OnbtnCloseHintClick();
                break;
            case "btnPlayGame":
                Dispatch(ConstDefine.LoadGameScene, null);
                break;
            case "btnBack":
                OnbtnBackClick();
                break;
            case "btnWeapon":
                OnbtnWeaponClick();
                break;
            case "btnOpenInfo":
                OnbtnOpenInfoClick();
                break;
			case "btnShop":
				// This view closes before the shop opens rather than staying underneath it.
				Close();
				UIViewLogOn.Instance.OpenShopView ();
				break;
            case "btnAddCoins":
                OnbtnFreeClick();
                break;
            default:
                break;
        }
    }

    void OnbtnFreeClick()
    {
        Instantiate(FreeVideo, transform);
    }


    void OnbtnCloseHintClick()
    {
        ImgHint.SetActive(false);
    }

    void OnbtnBackClick()
    {
        DispatcherBase<UIDispatcher, object, string>.Instance.Dispatch(ConstDefine.OpenMenu);
    }

    void OnbtnWeaponClick()
    {
        DispatcherBase<UIDispatcher, object, string>.Instance.Dispatch(ConstDefine.OpenWeapon);
    }


    protected override void OnAwake()
    {
        base.OnAwake();
        // A mismatch is only logged; the screen still opens.
        if (Singleton<MapManager>.Instance.mapList.Count != selectedMaps.Length)
        {
            Debug.LogError("数据与UI不对称");
        }
    }


    public void UpdateCoinsAndBanknotes(int coins, int banknotes)
    {
        txtCoins.text = coins.ToString();
    }

    public void ShowImgHint(int level, int PrizeID, int axeNum, int[] targetScore)
    {

        ImgHint.SetActive(true);
        txtCurrentLevel.text = @"Level "+level;

        // Fills one label per target score, so the array must not be longer than txtTargetScore.
        for (int i = 0; i < targetScore.Length; i++)
        {
            this.txtTargetScore[i].text = targetScore[i].ToString();
        }

        txtDes.text = string.Format("Achieve the target score with {0} throwing",axeNum);
    }

    public void UpdateIconAndName(Sprite icon, string str)
    {
        imgIcon.sprite = icon;
        txtPlayerName.text = str;
    }

    void OnbtnOpenInfoClick()
    {
        UIViewLogOn.Instance.OpenInfoView(transform);
    }
}
