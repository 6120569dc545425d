/*
 * Drives the in-game HUD for single-player levels and two-player matches, and registers itself
 * with GameCtrl on awake so that controller can push updates into it. The public Show/Set/Update
 * methods write text, fill amounts and positions, and several start a timed display (score popup,
 * hand hint, wind box, set summary). Update counts those timers down or up and hides each display
 * when its time runs out. The box and set-summary displays then invoke the BoxHide or HuiHe
 * callback, which is how callers learn the display has closed. DOTween moves and scales the wind
 * vane, trophies and score popup.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UIViewGame : UIBase
{
    public GameObject WindVane;

    public GameObject btnWuFeng, btnFangDa;

    [SerializeField] GameObject LevelInfo, MultiInfo;

    [SerializeField] GameObject LeaveGame;

    [SerializeField] Text txtOnceScore, txtWuFengNum, txtFangDaNum;

    /// <summary>
    /// World position the newly spawned wind vane tweens to after its start delay.
    /// </summary>
    [SerializeField] Transform WindVanePos;

    [SerializeField]
    GameObject ZhunXin;

    [SerializeField]
    Transform m_Left, m_Right;

    /// <summary>
    /// Threshold markers that SetLevelInfo places along the bar between m_Left and m_Right.
    /// </summary>
    [SerializeField]
    GameObject Score0, Score1, Score2;

    [SerializeField] Text TargetScore, AxeNum, txtCurrentScore;

    [SerializeField] Image imgCurrentScore;

    /// <summary>
    /// While true, Update counts showScoreTimer down and hides the score popup when it drops below
    /// zero.
    /// </summary>
    private bool showScore;

    private float showScoreTimer;

    [SerializeField]
    Image iconPlay0, iconPlay1, imgPlayer0JB0, imgPlayer0JB1, imgPlayer0JB2, imgPlayer1JB0, imgPlayer1JB1, imgPlayer1JB2,
        imgTimer;
    [SerializeField]
    Text txtScore, txtDis, txtPlayer0Name,
        txtPlayer1Name;

    [SerializeField]
    GameObject Hand;

    [SerializeField] Image box;

    [SerializeField] Text txtNum;

    [SerializeField] Image icon;

    [SerializeField] Text playerName;

    [SerializeField] GameObject HuiHeInfo;

    [SerializeField] Text txtHuihe, txtPlayer0Score, txtPlayer1Score;

    [SerializeField]
    Transform AimpointR, AimpointL, AimpointU, AimpointD;

    /// <summary>
    /// Rest positions of the four crosshair pointers; UpdateAimPos offsets from these, so they must
    /// be cached before the first spread update.
    /// </summary>
    private Vector3 aimR, aimL, aimU, aimD;

    public GameObject JiangBei, HongCha;

    private void Start()
    {
        // Local positions are read here, once, so later offsets never pile up on top of each
        // other.
        aimR = AimpointR.localPosition;
        aimL = AimpointL.localPosition;
        aimU = AimpointU.localPosition;
        aimD = AimpointD.localPosition;
    }

    protected override void OnAwake()
    {
        base.OnAwake();
        // Hands this view to the game controller, which then calls the HUD methods below.
        SystemCtrlBase<GameCtrl>.Instance.SetView(this);
        ZhunXin.SetActive(false);
    }


    /// <summary>
    /// Drives four independent timed displays: the score popup and hand count down from 2 and 1.5
    /// seconds, and the box and set summary count up and hide once past 2 seconds.
    /// </summary>
    private void Update()
    {
        if (showScore)
        {
            showScoreTimer -= Time.deltaTime;
            if (showScoreTimer < 0)
            {
                // The timer is reset here as well as in ShowScore, so it starts from 2 the next
                // time the popup shows.
                showScoreTimer = 2;
                showScore = false;
                txtOnceScore.transform.gameObject.SetActive(false);
            }
        }

        if (showHand)
        {
            showHandTimer -= Time.deltaTime;
            if (showHandTimer < 0)
            {
                showHandTimer = 1.5f;
                Hand.SetActive(false);
                showHand = false;
            }
        }

        if (boxShowing)
        {
            showBoxTimer += Time.deltaTime;
            if (showBoxTimer > 2)
            {
                // HideBox clears the flag and timer and fires BoxHide.
                HideBox();
            }
        }

        if (huiheShowing)
        {
            showHuiheTimer += Time.deltaTime;
            if (showHuiheTimer > 2)
            {
                // HideHuiHe fires the HuiHe callback stored by ShowHuiHeInfo.
                HideHuiHe();
            }
        }
    }


    /// <summary>
    /// 刷新风向
    /// </summary>
    /// <param name="strength">风速</param>
    public void CreateWindVane(Vector3 rot, string strength)
    {
        // Only one vane exists at a time; any earlier one is destroyed before the new one is made.
        if (currentWindVane)
        {
            Destroy(currentWindVane);
        }

        currentWindVane = Instantiate(WindVane, transform);

        
        // Expects the prefab to have children named "Vane" and "Text"; the rotation is set in
        // world space from the Euler angles given.
        Transform t = currentWindVane.transform.Find("Vane");
        t.rotation = Quaternion.Euler(rot);
        currentWindVane.transform.Find("Text").GetComponent<Text>().text = strength;
        // Starts 300 units below this view's pivot, so the vane slides into place instead of
        // appearing there.
        currentWindVane.transform.localPosition = new Vector3(0, -300, 0);

        // MoveSomeThing waits 1.8 seconds, then tweens to WindVanePos over 0.3 seconds.
        StartCoroutine(MoveSomeThing(currentWindVane.transform, WindVanePos.position, 0.3f));
    }

    public void ShowHand(Vector3 pos)
    {
        // Calling again while the hand is visible moves it and restarts the full 1.5 seconds.
        showHand = true;
        Hand.SetActive(true);
        Hand.transform.position = pos;
        showHandTimer = 1.5f;
    }

    /// <summary>
    /// 设置单人游戏里的目标分数
    /// </summary>
    /// <param name="scores"></param>
    public void SetLevelInfo(int[] scores, int axeNum)
    {
        // Single-player mode: the multiplayer panel is destroyed, so SetMultiInfo can't be used on
        // this view afterwards.
        LevelInfo.SetActive(true);
        Destroy(MultiInfo);

        TargetScore.text = "TargetScore: " + scores[0];
        // max is a float, so the divisions below give fractions; scores needs at least three
        // entries. For {100, 200, 400}, the markers sit at 0.25, 0.5 and 1 of the way from m_Left
        // to m_Right.
        max = scores[2];
        Score0.transform.position = Vector3.Lerp(m_Left.position, m_Right.position, scores[0] / max);
        Score1.transform.position = Vector3.Lerp(m_Left.position, m_Right.position, scores[1] / max);
        Score2.transform.position = Vector3.Lerp(m_Left.position, m_Right.position, scores[2] / max);
        imgCurrentScore.fillAmount = 0;
        AxeNum.text = axeNum + @"/" + axeNum;
    }

    /// <summary>
    /// 初始化单人游戏数据
    /// </summary>
    /// <param name="currentScore"></param>
    /// <param name="currentAxe"></param>
    /// <param name="axeNum"></param>
    public void InitLevelInfo(int currentScore, int currentAxe, int axeNum)
    {
        // Depends on max from SetLevelInfo; the score label is reset to "0/max" whatever
        // currentScore is.
        AxeNum.text = currentAxe + @"/" + axeNum;
        txtCurrentScore.text = 0 + @"/" + max;
    }

    /// <summary>
    /// 显示加分分数
    /// </summary>
    /// <param name="currentScore">当前分数</param>
    /// <param name="addscore">刚才加的分数</param>
    /// <param name="currentAxe">当前轮数</param>
    /// <param name="axenum">一共的轮数</param>
    public void ShowScore(int currentScore, int addscore, int currentAxe, int axenum)
    {
        AxeNum.text = currentAxe + @"/" + axenum;
        txtCurrentScore.text = currentScore + @"/" + max;
        // For example, 100 points against a max of 400 fills a quarter of the bar.
        imgCurrentScore.fillAmount = currentScore / max;
        ShowScore(addscore);
    }


    /// <summary>
    /// 设置多人游戏数据
    /// </summary>
    /// <param name="playerid"></param>
    public void SetMultiInfo(string player0Name, string player1Name, Sprite player0Sp, Sprite player1Sp, int dis,
        int playerid)
    {
        // The local player is always labelled "You". For id 0 they take the left slot; otherwise
        // the slots swap, and the left slot shows player1Name with player1Sp while the right shows
        // player0Sp.
        if (playerid == 0)
        {
            txtPlayer0Name.text = "You";
            txtPlayer1Name.text = player1Name;
            iconPlay0.sprite = player0Sp;
            iconPlay1.sprite = player1Sp;
        }
        else
        {
            txtPlayer0Name.text = player1Name;
            txtPlayer1Name.text = "You";
            iconPlay0.sprite = player1Sp;
            iconPlay1.sprite = player0Sp;
        }

        txtDis.text = "Distance: " + dis;
        txtScore.text = "0:0";
        MultiInfo.SetActive(true);
        Destroy(LevelInfo);
    }

    /// <summary>
    /// 显示多人游戏里的积分
    /// </summary>
    /// <param name="currentScore"></param>
    /// <param name="player0Score"></param>
    /// <param name="player1Score"></param>
    public void ShowScore(int currentScore, int player0Score, int player1Score)
    {
        // The private popup treats -1 as a miss, so a currentScore of -1 shows "MISS".
        ShowScore(currentScore);

        txtScore.text = player0Score + @":" + player1Score;
    }

    /// <summary>
    /// 显示多人游戏里的回合信息
    /// </summary>
    /// <param name="huihe"></param>
    /// <param name="player0Score"></param>
    /// <param name="player1Score"></param>
    public void ShowHuiHeInfo(int huihe, int player0Score, int player1Score, bool isSettle, System.Action hideAction)
    {
        //播放回合结束音效
        if (!isSettle)
        {
            // Set sounds play for set indexes 0 and 1 only; a settle call skips the whole block.
            switch (huihe)
            {
                case 0:
                    PlayAudio(MusicName.Sound_Set2, 2);
                    break;
                case 1:
                    PlayAudio(MusicName.Sound_Set3, 2);
                    break;
                default:
                    break;
            }
            txtScore.text = "0:0";
            HuiHeInfo.SetActive(true);
            // Set index is zero-based, so huihe 0 shows "Set1".
            txtHuihe.text = "Set" + (huihe + 1);
            txtPlayer0Score.text = player0Score.ToString();
            txtPlayer1Score.text = player1Score.ToString();

            Vector3 endPosP0, endPosP1;

            // Trophy slot positions for sets 0 to 2; any other index sends the icons to the world
            // origin.
            switch (huihe)
            {
                case 0:
                    endPosP0 = imgPlayer0JB0.transform.position;
                    endPosP1 = imgPlayer1JB0.transform.position;
                    break;
                case 1:
                    endPosP0 = imgPlayer0JB1.transform.position;
                    endPosP1 = imgPlayer1JB1.transform.position;
                    break;
                case 2:
                    endPosP0 = imgPlayer0JB2.transform.position;
                    endPosP1 = imgPlayer1JB2.transform.position;
                    break;
                default:
                    endPosP0 = Vector3.zero;
                    endPosP1 = Vector3.zero;
                    break;
            }

            // The set winner gets a trophy spawned 200 units above the panel that flies to their
            // slot, and the loser gets the other icon placed straight on their slot. A tie sends a
            // trophy to both slots.
            if (player0Score > player1Score)
            {
                GameObject jb = Instantiate(JiangBei, MultiInfo.transform);
                GameObject hc = Instantiate(HongCha, MultiInfo.transform);

                hc.transform.position = endPosP1;

                jb.transform.position = HuiHeInfo.transform.position + new Vector3(0, 200, 0);

                // Waits 0.8 seconds, then moves and scales over 0.4 seconds (DelayMove takes
                // duration before delay).
                DelayMove(jb.transform, 0.4f, endPosP0, 0.8f);
            }
            else if (player0Score < player1Score)
            {
                GameObject hc = Instantiate(HongCha, MultiInfo.transform);
                GameObject jb = Instantiate(JiangBei, MultiInfo.transform);

                hc.transform.position = endPosP0;

                jb.transform.position = HuiHeInfo.transform.position + new Vector3(0, 200, 0);

                DelayMove(jb.transform, 0.4f, endPosP1, 0.8f);
            }
            else
            {
                GameObject jb0 = Instantiate(JiangBei, MultiInfo.transform);
                GameObject jb1 = Instantiate(JiangBei, MultiInfo.transform);

                jb0.transform.position = HuiHeInfo.transform.position + new Vector3(0, 200, 0);
                jb1.transform.position = HuiHeInfo.transform.position + new Vector3(0, 200, 0);

                DelayMove(jb0.transform, 0.4f, endPosP0, 0.8f);
                DelayMove(jb1.transform, 0.4f, endPosP1, 0.8f);
            }
            PlayAudio(MusicName.Sound_SettleRoundScore,0);
        }

        // Runs even for a settle call, which never activates the panel, so hideAction still fires
        // about 2 seconds later from Update.
        showHuiheTimer = 0;
        huiheShowing = true;

        // Replaces any earlier callback; only the latest one runs when the summary hides.
        HuiHe = hideAction;
    }

    /// <summary>
    /// 显示风向气泡
    /// </summary>
    /// <param name="isBlue"></param>
    /// <param name="axenum"></param>
    /// <param name="name"></param>
    /// <param name="icon"></param>
    public void ShowBox(bool isBlue, string axenum, string name, Sprite icon)
    {
        // The timer isn't reset here, so a second call while the box is already showing doesn't
        // extend its 2 seconds.
        boxShowing = true;
        box.gameObject.SetActive(true);
        txtNum.text = axenum;
        this.icon.sprite = icon;
        playerName.text = name;
    }

    public void HideBox()
    {
        // Also called from Update after 2 seconds; the BoxHide callback runs on every hide.
        boxShowing = false;
        showBoxTimer = 0;
        box.gameObject.SetActive(false);
        if (BoxHide != null)
            BoxHide();
    }

    /// <summary>
    /// 显示倒计时
    /// </summary>
    public void StartUpdateTimer()
    {
        imgTimer.fillAmount = 1;
        imgTimer.gameObject.SetActive(true);
    }

    public void UpdateImgTimer(float f)
    {
        // Caller supplies the remaining fraction, with 1 meaning full.
        imgTimer.fillAmount = f;
    }

    public void StopUpdateTimer()
    {
        imgTimer.gameObject.SetActive(false);
    }

    public void UpdateAimPos(float spread)
    {
        // Values above 1 are capped, so a pointer never moves more than 200 units from its rest
        // position.
        if (spread > 1)
        {
            spread = 1;
        }

        // For example, a spread of 0.5 pushes each pointer 100 units outward from its cached
        // position.
        AimpointR.localPosition = aimR + Vector3.right * spread * 200;
        AimpointL.localPosition = aimL - Vector3.right * spread * 200;
        AimpointU.localPosition = aimU + Vector3.up * spread * 200;
        AimpointD.localPosition = aimD - Vector3.up * spread * 200;
    }

    public void ShowOrHideZhunxin(bool b)
    {
        ZhunXin.SetActive(b);
    }

    public void UpdateWuFeng(int wufengNum)
    {
        txtWuFengNum.text = "X" + wufengNum;
    }

    public void UpdateFangDaNum(int fangdaNum)
    {
        txtFangDaNum.text = "X" + fangdaNum;
    }

    protected override void OnBtnClick(GameObject go)
    {
        base.OnBtnClick(go);
        // Dispatch is by GameObject name, so these strings must match the button names in the
        // scene.
        switch (go.name)
        {
            case "btnWuFeng":
                // Using the no-wind power-up also removes the displayed vane; with none in stock
                // nothing changes.
                Dispatch(ConstDefine.UsedWuFeng, null);
                if (currentWindVane && GamePlay.Instance.wufeng)
                {
                    Destroy(currentWindVane);
                }
                break;
            case "btnFangDa":
                Dispatch(ConstDefine.UsedFangDa, null);
                break;
            case "btnBack":
                ShowOrHideLeave(true);
                break;
            case "btnLeave":
                // Leaving loads the menu scene straight away, with no further confirmation.
                SceneManager.LoadScene("Menu");
                break;
            case "btnCancel":
                ShowOrHideLeave(false);
                break;
        }
    }


    void HideHuiHe()
    {
        huiheShowing = false;
        showHuiheTimer = 0;
        HuiHeInfo.SetActive(false);

        // The callback isn't cleared here; it stays set until the next ShowHuiHeInfo replaces it.
        if (HuiHe != null)
        {
            HuiHe();
        }


    }

    private void ShowOrHideLeave(bool isShow)
    {
        LeaveGame.gameObject.SetActive(isShow);
    }

    private void DelayMove(Transform tran, float time, Vector3 endPos, float delayTime)
    {
        StartCoroutine(MoveAfterDelay(tran, time, endPos, delayTime));
    }

    /// <summary>
    /// After the delay, the move and scale tweens run together over the same duration and end at
    /// unit scale.
    /// </summary>
    IEnumerator MoveAfterDelay(Transform tran, float time, Vector3 endPos, float delayTime)
    {
        yield return new WaitForSeconds(delayTime);
        tran.DOMove(endPos, time);
        tran.DOScale(Vector3.one, time);
    }

    /// <summary>
    /// 显示加的分数
    /// </summary>
    /// <param name="addscore"></param>
    void ShowScore(int addscore)
    {
        // -1 marks a miss; any other value is shown as the points added.
        if (addscore == -1)
        {
            txtOnceScore.text = "MISS";
        }
        else
        {
            txtOnceScore.text = addscore.ToString();
        }

        // The popup pops in at double size and shrinks back over 0.3 seconds, then stays visible
        // for 2 seconds.
        txtOnceScore.transform.localScale = Vector3.one * 2;
        txtOnceScore.transform.DOScale(Vector3.one, 0.3f);
        showScore = true;
        showScoreTimer = 2;
        txtOnceScore.transform.gameObject.SetActive(true);
    }

    /// <summary>
    /// Fixed 1.8-second wait before the tween, whatever duration is passed.
    /// </summary>
    IEnumerator MoveSomeThing(Transform t, Vector3 pos, float time)
    {
        yield return new WaitForSeconds(1.8f);

        t.DOMove(pos, time);
    }

    GameObject currentWindVane;
    /// <summary>
    /// Top target score from SetLevelInfo, stored as a float so score ratios don't truncate to
    /// zero.
    /// </summary>
    float max;
    private int playerid;
    /// <summary>
    /// Invoked each time the wind box hides, whether from the timer or a direct HideBox call.
    /// </summary>
    public System.Action BoxHide;

    #region 手

    private bool showHand;
    private float showHandTimer;

    #endregion


    #region 风向气泡

    public Sprite blue;

    private bool boxShowing;
    private float showBoxTimer;

    #endregion


    #region 游戏回合提示

    /// <summary>
    /// Invoked when the set summary hides; set through ShowHuiHeInfo.
    /// </summary>
    public System.Action HuiHe;
    private bool huiheShowing;
    private float showHuiheTimer;

    #endregion
}
