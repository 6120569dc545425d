/*
 * Runs the main menu. A central panel leads to a duel (Bout) panel and a sprint panel, and a
 * carousel of free games is paged with Last/Next. It registers with MenuCtrl on awake. On start it
 * attaches click handlers to each mode entry and begins a self-rescheduling refresh of the
 * "online" counters. Mode choices, video rewards and screen changes go out through Dispatch with
 * LoadArges payloads, and PlayerManager supplies coins, one-time flags and duel lock states.
 */
using UnityEngine;
using UnityEngine.UI;

using System;
using System.Linq;

public class UIViewMenu : UIBase
{
    [SerializeField]
    private GameObject FreeVideo, FreeCoin;

    [SerializeField]
    Image imgIcon;
    [SerializeField]
    Text txtPlayerName, txtCoins, txtMapDes;

    [SerializeField]
    GameObject Central, Bout, Sprint;
    [SerializeField]
    GameObject[] SelecetedBountModel, SelecetedSprintModel;
    [SerializeField]
    Text[] Online;

    [SerializeField]
    GameObject btnNext, btnLast;

    [SerializeField]
    SelectedFreeGame SelectedFreeGame;

    public GameObject Sign;


    protected override void OnAwake()
    {
        base.OnAwake();
        SystemCtrlBase<MenuCtrl>.Instance.SetView(this);
    }

    protected override void OnStart()
    {
        base.OnStart();
        // The carousel calls back here whenever its current item changes, so the arrow buttons can
        // be updated.
        SelectedFreeGame.CurrentItemChange = CurrentItemChange;

        foreach (var go in SelecetedBountModel)
        {
            // A Button is added at runtime to each entry, and the lambda captures that entry so
            // the handler can tell which one was clicked by its name.
            go.AddComponent<Button>().onClick.AddListener(() => OnSelectedBoutMode(go));
        }

        foreach (var go in SelecetedSprintModel)
        {
            go.AddComponent<Button>().onClick.AddListener(() => OnSelectedSprintMode(go));
        }

        // The carousel is assumed to start on its first item, so the Last arrow begins hidden.
        btnLast.gameObject.SetActive(false);
        UpdateOnline();
    }

    protected override void OnBtnClick(GameObject go)
    {
        base.OnBtnClick(go);
        PlayAudio(MusicName.Sound_Button, 0);
        switch (go.name)
        {
            case "btnBout":
                OnbtnBoutClick();
                break;
            case "btnSprint":
                OnbtnSprintClick();
                break;
            case "btnMap":
                OnbtnMapClick();
                break;
            case "btnWeapon":
                Dispatch(ConstDefine.OpenWeapon, null);
                break;
            case "btnFree":
                OnbtnFreeClick();
                break;
            case "btnAddCoins":
                OnbtnFreeClick();
                break;
            case "btnMiniGame":
                Dispatch(ConstDefine.OpenMiniGame, null);
                break;
            case "btnFreePlay":
                OnbtnFreePlayClick();
                break;
            case "btnBack":
                OnbtnBackClick();
                break;
            case "btnSign":
                OnbtnSignClick();
                break;
            case "btnOpenInfo":
                OnbtnOpenInfoClick();
                break;
            case "btnVideoCoins":
                // The 500 passed here is the payload for the coin-reward video event.
                Dispatch(ConstDefine.WatchVideo_AddCoins, 500);
                break;
			case "btnShop":
				Close ();
				UIViewLogOn.Instance.OpenShopView ();
				break;
            case "btnLast":
                OnbtnLastClick();
                break;
            case "btnNext":
                OnbtnNextClick();
                break;
            default:
                break;
        }
    }

    public void UpdateCoinsAndBanknotes(int coins, int banknotes)
    {
        txtCoins.text = coins.ToString();
    }

    public void UpdatetxtMapDes(int level, int alllevel)
    {
        txtMapDes.text = string.Format("Challenge \n Single Player \n{0}/{1}", level, alllevel);
    }

    public void UpdateBout(bool duilocked0, bool duilocked1, bool duilocked2, bool duilocked3, bool duilocked4)
    {
        // Only entries 1 to 4 are updated; entry 0 is never marked locked, and the array needs at
        // least five elements.
        SelecetedBountModel[1].transform.Find("TextDes").gameObject.SetActive(duilocked1);
        SelecetedBountModel[2].transform.Find("TextDes").gameObject.SetActive(duilocked2);
        SelecetedBountModel[3].transform.Find("TextDes").gameObject.SetActive(duilocked3);
        SelecetedBountModel[4].transform.Find("TextDes").gameObject.SetActive(duilocked4);

        // Locked entries get the "LOCKED" label, and an unlocked entry keeps whatever label it
        // already has.
        if (duilocked1)
        {
            SelecetedBountModel[1].transform.Find("Button/Text").GetComponent<Text>().text = "LOCKED";
        }

        if (duilocked2)
        {
            SelecetedBountModel[2].transform.Find("Button/Text").GetComponent<Text>().text = "LOCKED";
        }

        if (duilocked3)
        {
            SelecetedBountModel[3].transform.Find("Button/Text").GetComponent<Text>().text = "LOCKED";
        }

        if (duilocked4)
        {
            SelecetedBountModel[4].transform.Find("Button/Text").GetComponent<Text>().text = "LOCKED";
        }
    }

    void CurrentItemChange(int id)
    {
        // Reads the carousel's own index rather than the id argument, treating 0 as the first item
        // and 4 as the last.
        if (SelectedFreeGame.currentItemID == 0)
        {
            btnLast.gameObject.SetActive(false);
            btnNext.gameObject.SetActive(true);
        }
        else if (SelectedFreeGame.currentItemID == 4)
        {
            btnLast.gameObject.SetActive(true);
            btnNext.gameObject.SetActive(false);
        }
        else
        {
            btnLast.gameObject.SetActive(true);
            btnNext.gameObject.SetActive(true);
        }
    }

    void OnbtnLastClick()
    {
        SelectedFreeGame.Last();
    }

    void OnbtnNextClick()
    {
        SelectedFreeGame.Next();
    }

    private void OnbtnMapClick()
    {
        Dispatch(ConstDefine.OpenMap, null);
    }

    private void UpdateOnline()
    {
        for (int i = 0; i < Online.Length; i++)
        {
            // Random.Range with ints excludes the upper bound, so each counter shows a number from
            // 30 to 79.
            Online[i].text = UnityEngine.Random.Range(30, 80) + "";
        }

        // Reschedules itself every 10 to 14 seconds for as long as this component is active.
        Invoke("UpdateOnline", UnityEngine.Random.Range(10, 15));
    }

    public void OnbtnBoutClick()
    {
        Central.SetActive(false);
        Bout.SetActive(true);
        // The free-coin popup appears at most once, when coins are under 1000; the flag on
        // PlayerManager stops it from appearing again.
        if (Singleton<PlayerManager>.Instance.Coins < 1000 && !Singleton<PlayerManager>.Instance.ShowFreeCoins)
        {
            Instantiate(FreeCoin, transform);
            Singleton<PlayerManager>.Instance.ShowFreeCoins = true;
        }

        // Lock states are reapplied each time the duel panel opens.
        UpdateBout(Singleton<PlayerManager>.Instance.DuiZhanLocked0, Singleton<PlayerManager>.Instance.DuiZhanLocked1,Singleton<PlayerManager>.Instance.DuiZhanLocked2, Singleton<PlayerManager>.Instance.DuiZhanLocked3, Singleton<PlayerManager>.Instance.DuiZhanLocked4);
    }

    public void UpdateIconAndName(Sprite icon, string str)
    {
        imgIcon.sprite = icon;
        txtPlayerName.text = str;
    }

    private void OnbtnSprintClick()
    {
        Central.SetActive(false);
        Sprint.SetActive(true);
    }

    void OnbtnFreeClick()
    {
        Instantiate(FreeVideo, transform);
    }

    void OnbtnFreePlayClick()
    {
        // Watching the video starts a duel with the same values as duel entry 0 apart from price:
        // scene 0, distance 30, price 1000.
        Dispatch(ConstDefine.WatchVideo_PlayGame, new LoadArges { gameMode = GameMode.DuiZhanBout, price = 1000, sceneid = 0, dis = 30 });
    }

    void OnbtnBackClick()
    {
        // Back leaves the duel or the sprint panel; from the central panel it does nothing.
        if (Bout.gameObject.activeSelf || Sprint.gameObject.activeSelf)
        {
            Bout.gameObject.SetActive(false);
            Sprint.gameObject.SetActive(false);
            Central.gameObject.SetActive(true);
        }
    }

    void OnbtnSignClick()
    {
        // Created under the parent, not this view, so the sign popup doesn't live inside the
        // menu's hierarchy.
        Instantiate(Sign, transform.parent);
    }

    void OnSelectedBoutMode(GameObject go)
    {
        // Each duel entry sets its own price, scene and distance; for example, btn2 gives price
        // 1500, scene 2, distance 70. Names outside btn0 to btn4 do nothing.
        switch (go.name)
        {
            case "btn0":
                Dispatch(ConstDefine.OpenBout, new LoadArges { gameMode = GameMode.DuiZhanBout, price = 500, sceneid = 0, dis = 30 });
                break;
            case "btn1":
                Dispatch(ConstDefine.OpenBout, new LoadArges { gameMode = GameMode.DuiZhanBout, price = 1000, sceneid = 1, dis = 50 });
                break;
            case "btn2":
                Dispatch(ConstDefine.OpenBout, new LoadArges { gameMode = GameMode.DuiZhanBout, price = 1500, sceneid = 2, dis = 70 });
                break;
            case "btn3":
                Dispatch(ConstDefine.OpenBout, new LoadArges { gameMode = GameMode.DuiZhanBout, price = 2000, sceneid = 3, dis = 80 });
                break;
            case "btn4":
                Dispatch(ConstDefine.OpenBout, new LoadArges { gameMode = GameMode.DuiZhanBout, price = 2500, sceneid = 4, dis = 100 });
                break;
        }
    }

    void OnSelectedSprintMode(GameObject go)
    {
        // Sprint entries cost 1000 times the entry number plus one (btn3 gives 4000) and set no
        // distance. They go out through the same OpenBout event, with the mode marked as sprint.
        switch (go.name)
        {
            case "btn0":
                Dispatch(ConstDefine.OpenBout, new LoadArges { gameMode = GameMode.DuiZhanSprint, price = 1000, sceneid = 0 });
                break;
            case "btn1":
                Dispatch(ConstDefine.OpenBout, new LoadArges { gameMode = GameMode.DuiZhanSprint, price = 2000, sceneid = 1 });
                break;
            case "btn2":
                Dispatch(ConstDefine.OpenBout, new LoadArges { gameMode = GameMode.DuiZhanSprint, price = 3000, sceneid = 2 });
                break;
            case "btn3":
                Dispatch(ConstDefine.OpenBout, new LoadArges { gameMode = GameMode.DuiZhanSprint, price = 4000, sceneid = 3 });
                break;
            case "btn4":
                Dispatch(ConstDefine.OpenBout, new LoadArges { gameMode = GameMode.DuiZhanSprint, price = 5000, sceneid = 4 });
                break;
        }
    }

    /// <summary>
    /// 打开登陆
    /// </summary>
    void OnbtnOpenInfoClick()
    {
        UIViewLogOn.Instance.OpenInfoView(transform);
    }
}
