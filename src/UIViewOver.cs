/*
 * Shows the end-of-round screen in one of two modes selected by ShowView. For DuiZhanBout it shows
 * the result banner and per-set scores and tallies set wins into left and right. Three seconds
 * later it hands a winner id to UIViewPlay.Instance.OpenNetView. For TiaoZhan it shows the score,
 * targets, star image and win or lose buttons, while Update counts the coin reward up before
 * advancing the shared ad counter.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UIViewOver : UIBase
{
    [SerializeField]
    private GameObject Single, Multi;
    [SerializeField]
    private Image imgSucc;
    [SerializeField]
    private Text txtCoins, txtScore;
    [SerializeField]
    private Text txtTargetScore0, txtTargetScore1, txtTargetScore2;
    [SerializeField]
    private Image imgGetScore;
    [SerializeField]
    private Button btnNext, btnRetry;

    /*连续对战*/
    [SerializeField]
    private Image imgBiaoti;
    [SerializeField]
    private Text txtPlay0JiangBeiNum, txtPlay1JiangBeiNum;
    [SerializeField]
    private Text txt0Bifen, txt1Bifen, txt2Bifen;/*比分*/
    /// <summary>
    /// Set-win tallies filled by GetLeftAndRight; nothing resets them, so they accumulate if
    /// ShowView runs more than once.
    /// </summary>
    private int left, right;

    [SerializeField]
    private Sprite[] scoreSprites;
    [SerializeField]
    public Sprite win, lose, dogfall;

    private bool showSingle;
    /*金币增加*/
    private int coins;
    /// <summary>
    /// Used only by the single-mode count-up in Update; it starts at 0 and is never reset.
    /// </summary>
    private float timer;
    private bool showMulti;

    protected override void OnStart()
    {
        base.OnStart();
        SystemCtrlBase<OverCtrl>.Instance.SetView(this);
    }

    // Update is called once per frame
    void Update()
    {
        if (showSingle)
        {
            // The count advances in real time, so the coins reach their full value at 1 s and the
            // block stops at 1.1 s; each time Global.adNum, shared with UIViewNetGame, reaches 2,
            // AppManager.LoadGame is called.
            timer += Time.deltaTime;
            txtCoins.text = ((int)Mathf.Lerp(0, coins, timer)).ToString();
            if (timer > 1.1f)
            {
                showSingle = false;
                Global.adNum++;
                if (Global.adNum == 2)
                {
                    Global.adNum = 0;
                    AppManager.LoadGame(() => Debug.Log(""));
                }
            }
        }
    }

    protected override void OnBtnClick(GameObject go)
    {
        base.OnBtnClick(go);
        PlayAudio(MusicName.Sound_Button, 0);
        switch (go.name)
        {
            case "btnMenu":
                OnbtnMenuClick();
                break;
            case "btnNext":
                OnbtnNextClick();
                break;
            case "btnRetry":
                OnbtnRetryClick();
                break;
            case "btnGetFree":
                OnbtnGetFreeClick();
                break;
        }
    }

    public void ShowView(OverArges overArges)
    {
        switch (overArges.gameMode)
        {
            case GameMode.DuiZhanBout:
                Multi.SetActive(true);
                Single.SetActive(false);
                // wlp 0 is a win, 1 a draw and 2 a loss; a draw plays no sound, and any other
                // value leaves the banner sprite unchanged but still shows it.
                switch (overArges.wlp)
                {
                    case 0:
                        imgBiaoti.sprite = win;
                        PlayAudio(MusicName.SoundResult_Win_Human, 0);
                        break;
                    case 1:
                        imgBiaoti.sprite = dogfall;
                        break;
                    case 2:
                        imgBiaoti.sprite = lose;
                        PlayAudio(MusicName.SoundResult_Lose_Human, 0);
                        break;
                }
                imgBiaoti.gameObject.SetActive(true);
                // scoreList holds left and right scores in pairs, one pair per set, so it needs at
                // least four entries; a third set is shown only when six entries give count 3.
                List<int> list = overArges.scoreList;
                txt0Bifen.text = list[0] + " SET1 " + list[1];
                txt1Bifen.text = list[2] + " SET2 " + list[3];
                int count = list.Count / 2;
                if (count == 3)
                {
                    txt2Bifen.text = list[4] + " SET3 " + list[5];
                }
                else
                {
                    txt2Bifen.gameObject.SetActive(false);
                }
                for (int i = 0; i < count; i++)
                {
                    // For example [3,1,2,2] gives set 1 to left and a tie in set 2, which counts
                    // for both sides, so left is 2 and right is 1.
                    GetLeftAndRight(list[i * 2], list[i * 2 + 1]);
                }
                txtPlay0JiangBeiNum.text = left.ToString();
                txtPlay1JiangBeiNum.text = right.ToString();
                // Invoke finds ShowSettle by its name string, so renaming the method stops it from
                // being called.
                Invoke("ShowSettle", 3f);

                break;
            case GameMode.TiaoZhan:
                Multi.SetActive(false);
                showSingle = true;
                Single.SetActive(true);

                /*设置分数*/
                txtScore.text = "Your Score " + overArges.score;
                /*硬币增加*/
                coins = overArges.coins;
                // scorePrize must hold at least three entries.
                txtTargetScore0.text = overArges.scorePrize[0].ToString();
                txtTargetScore1.text = overArges.scorePrize[1].ToString();
                txtTargetScore2.text = overArges.scorePrize[2].ToString();
                if (overArges.starNum > 0)
                {
                    // starNum is 1-based, so starNum 1 shows scoreSprites[0]; zero hides the image.
                    imgGetScore.sprite = scoreSprites[overArges.starNum - 1];
                }
                else
                {
                    imgGetScore.gameObject.SetActive(false);
                }
                if (overArges.win)
                {
                    imgSucc.sprite = win;
                    btnNext.gameObject.SetActive(true);
                    btnRetry.gameObject.SetActive(false);
                    PlayAudio(MusicName.Sound_GWin, 0);
                }
                else
                {
                    imgSucc.sprite = lose;
                    btnRetry.gameObject.SetActive(true);
                    btnNext.gameObject.SetActive(false);
                    PlayAudio(MusicName.Sound_GLose, 0);
                }
                break;
        }

    }


    /// <summary>
    /// Yields 1 if right won more sets, 0 if left did and 2 if they are equal, the same ids
    /// UIViewNetGame's settle animation branches on.
    /// </summary>
    private void ShowSettle()
    {
        int winId = 0;
        if (right > left)
        {
            winId = 1;
        }
        else if (right < left)
        {
            winId = 0;
        }
        else
        {
            winId = 2;
        }
        UIViewPlay.Instance.OpenNetView(winId);
    }

    private void GetLeftAndRight(int leftT, int rightT)
    {
        if (leftT > rightT)
        {
            left++;
        }
        else if (leftT < rightT)
        {
            right++;
        }
        else
        {
            right++;
            left++;
        }
    }

    private void OnbtnMenuClick()
    {
        // Menu and Next differ only in the panel they record in Global.Instance.OpenMap; Retry
        // sets none and reloads the active scene by name.
        Global.Instance.OpenMap = OpenPanel.MapLevel;
        SceneManager.LoadScene("Menu");
    }
    private void OnbtnNextClick()
    {
        Global.Instance.OpenMap = OpenPanel.Map;
        SceneManager.LoadScene("Menu");
    }
    private void OnbtnRetryClick()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    private void OnbtnGetFreeClick()
    {
        AppManager.WatchVedio_Freecoins(() =>
        {
            PlayerManager.Instance.AddCoins(500);
        });
    }
}
