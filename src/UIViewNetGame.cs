/*
 * Drives the versus screen for a coin-staked match in one of two modes chosen by Init. In
 * pre-match mode, Update spins a search marker for a few seconds and then reveals the AI opponent.
 * It then drains both stakes into a shared pot while coin sprites fly to the center, and after a
 * pause dispatches NetLoadGameScene. In settle mode it pays the pot out to the slot given by
 * winid, or splits it on a draw, then shows the replay buttons and disables itself. OnBtnClick
 * routes presses by GameObject name.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class UIViewNetGame : UIBase
{
    [HideInInspector]
    public bool isSearch = true;
    [SerializeField]
    private Button btnGetFree, btnAgain;
    [SerializeField]
    private Text txtPlayer0Name, txtPlayer1Name, txtPlayer0Coins, txtPlayer1Coins, txtAwardCoins;
    [SerializeField]
    private Image imgPlayer0Icon, imgPlayer1Icon, imgSearch;
    [SerializeField]
    private Transform rightPos, leftPos, targetPos;

    /// <summary>
    /// Coins is the per-player stake passed to Init as price; AllCoins is the pot, twice that, so a
    /// price of 100 gives a pot of 200.
    /// </summary>
    private int Coins, AllCoins;
    private bool playAudio = true;
    [SerializeField]
    private GameObject coins;
    [SerializeField]
    private GameObject showImgGO;
    private float searchTimer;
    public int myId;
    private float timer;
    private int spawnFrame;
    private bool showImg;
    private float waitTimer;
    private string aiName;
    private Sprite aiSprite;
    /// <summary>
    /// Chooses the flow in Update: false runs the search and stake animation, true runs the payout
    /// animation.
    /// </summary>
    public bool isSettle;
    /// <summary>
    /// 0 pays slot 0, 1 pays slot 1 and 2 splits the pot; any other value animates no coins and
    /// never shows the buttons.
    /// </summary>
    private int winid;

    /// <summary>
    /// Buttons are matched by GameObject name, so renaming one in the scene stops its handler from
    /// running; every press plays the button sound first.
    /// </summary>
    protected override void OnBtnClick(GameObject go)
    {
        base.OnBtnClick(go);
        PlayAudio(MusicName.Sound_Button, 0);
        switch (go.name)
        {
            case "btnBack":
                OnbtnBackClick();
                break;
            case "btnAgain":
                OnbtnAgainClick();
                break;
            case "btnGetFree":
                OnbtnGetFreeClick();
                break;
        }
    }

    protected override void OnStart()
    {
        base.OnStart();
        SystemCtrlBase<NetGameCtrl>.Instance.SetView(this);
    }

    public void Init(bool isSettle, int myId, int price, string playerName, Sprite playerSprite,
        string aiName, Sprite aiSprite, int winId)
    {
        this.isSettle = isSettle;
        this.winid = winId;
        this.aiName = aiName;
        this.aiSprite = aiSprite;
        // Random.Range with int arguments excludes the upper bound, so the search lasts 2, 3 or 4
        // whole seconds.
        searchTimer = Random.Range(2, 5);
        showImg = false;
        waitTimer = 0;
        timer = 0f;
        this.myId = myId;
        Coins = price;
        AllCoins = price * 2;
        if (myId == 0)
        {
            txtPlayer0Name.text = playerName;
            imgPlayer0Icon.sprite = playerSprite;
            // The spinning marker goes on the opponent's icon, the slot opposite myId, and is
            // centred there by zeroing its local position below.
            imgSearch.transform.parent = imgPlayer1Icon.transform;
        }
        else
        {
            txtPlayer1Name.text = playerName;
            imgPlayer1Icon.sprite = playerSprite;
            imgSearch.transform.parent = imgPlayer0Icon.transform;
        }
        imgSearch.transform.localPosition = Vector3.zero;
        // Settle mode starts at the end state of the pre-match flow: the local player is
        // relabelled "You", the opponent is already shown, both stakes read 0 and the full pot is
        // on display.
        if (isSettle)
        {
            if (myId == 0)
            {
                txtPlayer0Name.text = "You";
            }
            else
            {
                txtPlayer1Name.text = "You";
            }

            imgSearch.gameObject.SetActive(false);
            // Find looks for a direct child named "Image"; if none exists it returns null and this
            // line throws.
            transform.Find("Image").gameObject.SetActive(false);
            showImgGO.SetActive(true);

            txtPlayer0Coins.text = 0.ToString();
            txtPlayer1Coins.text = txtPlayer0Coins.text;
            txtAwardCoins.text = AllCoins.ToString();
            if (myId == 0)
            {
                txtPlayer1Name.text = aiName;
                imgPlayer1Icon.sprite = aiSprite;
            }
            else
            {
                txtPlayer0Name.text = aiName;
                imgPlayer0Icon.sprite = aiSprite;
            }
        }
        else
        {
            // Before the match both slots show the full stake, and the pot image stays hidden
            // until the drain finishes.
            showImgGO.SetActive(false);
            txtPlayer0Coins.text = Coins.ToString();
            txtPlayer1Coins.text = txtPlayer0Coins.text;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (!isSettle)
        {
            if (isSearch)
            {
                searchTimer -= Time.deltaTime;

                imgSearch.transform.Rotate(Vector3.forward * 60 * Time.deltaTime);
                // When the countdown passes zero, the opponent's name and icon replace the marker,
                // the same values settle mode sets in Init.
                if (searchTimer < 0)
                {
                    isSearch = false;
                    imgSearch.gameObject.SetActive(false);
                    if (myId == 0)
                    {
                        txtPlayer1Name.text = aiName;
                        imgPlayer1Icon.sprite = aiSprite;
                    }
                    else
                    {
                        txtPlayer0Name.text = aiName;
                        imgPlayer0Icon.sprite = aiSprite;
                    }
                }
            }
            else
            {
                // At 0.4 per second, timer reaches 1 after 2.5 s; Mathf.Lerp clamps t, so from
                // then on the texts hold 0 and AllCoins.
                timer += Time.deltaTime * .4f;
                txtPlayer0Coins.text = ((int)Mathf.Lerp(Coins, 0, timer)).ToString();
                txtPlayer1Coins.text = txtPlayer0Coins.text;
                txtAwardCoins.text = ((int)Mathf.Lerp(0, AllCoins, timer)).ToString();
                if (timer < 1)
                {
                    // spawnFrame starts at 0, so the first pair appears on the fifth frame;
                    // resetting it to 1 makes later pairs come every fourth frame, one coin from
                    // each side toward targetPos.
                    spawnFrame++;
                    if (spawnFrame % 5 == 0)
                    {
                        spawnFrame = 1;
                        CreateOnceSpawnCoins(targetPos, rightPos.position, targetPos.position);
                        CreateOnceSpawnCoins(targetPos, leftPos.position, targetPos.position);
                    }
                }
                else
                {
                    // showImg latches after the dispatch, so NetLoadGameScene is sent only once;
                    // playAudio likewise plays the start sound once, 0.8 s into the wait.
                    if (!showImg)
                    {
                        waitTimer += Time.deltaTime;
                        if (!showImgGO.activeSelf)
                        {
                            showImgGO.SetActive(true);
                        }
                        if (waitTimer > 2)
                        {
                            showImg = true;
                            Dispatch(ConstDefine.NetLoadGameScene, null);
                        }
                        else if (waitTimer > 0.8f && playAudio)
                        {
                            playAudio = false;
                            PlayAudio(MusicName.Sound_PVPStart, 0);
                        }
                    }
                }
            }
        }
        else
        {
            //result
            timer += Time.deltaTime * 0.4f;
            // The payout reaches 1 after 2.5 s and the view finishes at 1.2, 3 s in; clearing
            // enabled stops Update, so this block runs only once.
            if (timer >= 1.2f)
            {
                enabled = false;
                // Global.adNum is also advanced by UIViewOver; each time it reaches 2 it is reset
                // and AppManager.LoadGame is called.
                Global.adNum++;
                if (Global.adNum == 2)
                {
                    Global.adNum = 0;
                    AppManager.LoadGame(() => Debug.Log("show"));
                }
            }
            else
            {
                // The winner's text counts up from 0 to AllCoins while the pot counts down, and
                // coins fly from the pot to the winner's icon and are hidden when they land.
                if (winid == 0)
                {
                    txtPlayer0Coins.text = ((int)Mathf.Lerp(0, AllCoins, timer)).ToString();
                    txtAwardCoins.text = ((int)Mathf.Lerp(AllCoins, 0, timer)).ToString();
                    if (timer < 1)
                    {
                        spawnFrame++;
                        if (spawnFrame % 5 == 0)
                        {
                            spawnFrame = 1;
                            CreateOnceSpawnCoins(txtPlayer0Coins.transform.parent,
                                targetPos.position, imgPlayer0Icon.transform.position, true);
                        }
                    }
                    else
                    {
                        // Between timer 1 and 1.2 the buttons are set active on every frame;
                        // btnGetFree goes through Unity's object truth test, so an unassigned one
                        // is skipped.
                        if (btnGetFree)
                            btnGetFree.gameObject.SetActive(true);
                        btnAgain.gameObject.SetActive(true);
                    }
                }
                else if (winid == 1)
                {
                    txtPlayer1Coins.text = ((int)Mathf.Lerp(0, AllCoins, timer)).ToString();
                    txtAwardCoins.text = ((int)Mathf.Lerp(AllCoins, 0, timer)).ToString();
                    if (timer < 1)
                    {
                        spawnFrame++;
                        if (spawnFrame % 5 == 0)
                        {
                            spawnFrame = 1;
                            CreateOnceSpawnCoins(txtPlayer1Coins.transform.parent,
                                targetPos.position, imgPlayer1Icon.transform.position, true);
                        }
                    }
                    else
                    {
                        if (btnGetFree)
                            btnGetFree.gameObject.SetActive(true);
                        btnAgain.gameObject.SetActive(true);
                    }
                }
                else if (winid == 2)
                {
                    // On a draw each slot gets back its own stake, Coins, while the pot of twice
                    // that empties.
                    txtPlayer0Coins.text = ((int)Mathf.Lerp(0, Coins, timer)).ToString();
                    txtPlayer1Coins.text = ((int)Mathf.Lerp(0, Coins, timer)).ToString();
                    txtAwardCoins.text = ((int)Mathf.Lerp(AllCoins, 0, timer)).ToString();
                    if (timer < 1)
                    {
                        spawnFrame++;
                        if (spawnFrame % 5 == 0)
                        {
                            spawnFrame = 1;
                            CreateOnceSpawnCoins(txtPlayer1Coins.transform.parent,
                                targetPos.position, imgPlayer1Icon.transform.position, true);
                            CreateOnceSpawnCoins(txtPlayer0Coins.transform.parent,
                               targetPos.position, imgPlayer0Icon.transform.position, true);
                        }
                    }
                    else
                    {
                        btnAgain.gameObject.SetActive(true);
                        if (btnGetFree)
                            btnGetFree.gameObject.SetActive(true);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Instantiates the coin prefab under parent, places it at spawnPos in world space and tweens
    /// it to movetoPos over half a second with DOTween; when hide is true it is deactivated, not
    /// destroyed, on arrival.
    /// </summary>
    private void CreateOnceSpawnCoins(Transform parent, Vector3 spawnPos, Vector3 movetoPos, bool hide = false)
    {
        var go = Instantiate(coins, parent);
        go.transform.SetPositionAndRotation(spawnPos, Quaternion.identity);
        go.transform.DOMove(movetoPos, .5f).OnComplete(() =>
        {
            if (hide)
            {
                go.SetActive(false);
            }
        });
    }

    protected override void BeforeOnDestroy()
    {
        base.BeforeOnDestroy();
        txtPlayer0Name = null;
        txtPlayer1Name = null;
        txtPlayer0Coins = null;
        txtPlayer1Coins = null;
        txtAwardCoins = null;
        imgPlayer0Icon = null;
        imgPlayer1Icon = null;
        imgSearch = null;
        coins = null;
        showImgGO = null;
        rightPos = null;
        leftPos = null;
        targetPos = null;
    }

    private void OnbtnBackClick()
    {
        SceneManager.LoadScene("Menu");
    }
    private void OnbtnAgainClick()
    {
        // Unlike Back, this records OpenPanel.Net in Global.Instance.OpenMap before loading Menu.
        Global.Instance.OpenMap = OpenPanel.Net;
        SceneManager.LoadScene("Menu");
    }

    private void OnbtnGetFreeClick()
    {
        // The 500 coins are added only inside the callback handed to the video call.
        AppManager.WatchVedio_Freecoins(() =>
        {
            PlayerManager.Instance.AddCoins(500);
        });
    }
}
