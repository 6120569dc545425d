/*
 * Runs a duel in which the player and an AI take turns throwing over several rounds.
 * OnBeforeGameStart uses Global.playerId to choose who throws first, and each ShootEnd starts the
 * other side's turn through AIShowTime or PlayerShowTime. When both sides have thrown twice,
 * ShowHuiHeEnd records the round totals and either settles the match or shows the round result.
 * Each turn has a 20 s countdown that scores 0 if nobody throws. Scores are always shown with the
 * blue side first.
 */
using System.Collections.Generic;
using UnityEngine;
public class MultiBoutGameControl : GameControl
{
    /// <summary>
    /// True while the AI's throw is being played. ShootEnd flips it when the next turn starts.
    /// </summary>
    public bool currentAi;

    private int aiAllScore;
    private int playerAllScore;

    private int HuiHe;

    /// <summary>
    /// Both counters start at 1 and rise after each turn begins, so a value of 3 means two throws
    /// have been taken. They are displayed as n/2.
    /// </summary>
    private int aiAxeId, playerAxeId;

    /// <summary>
    /// Round wins for each side. A drawn round counts as a win for both.
    /// </summary>
    private int aiWinHuiHeNum, playerWinHuiHeNum;

    private bool playerBlue;

    /// <summary>
    /// Two entries per round, blue side first, passed to the game-over screen.
    /// </summary>
    private List<int> ScoreList;

    /// <summary>
    /// Set in ShowHuiHeEnd to 0 when the player wins, 2 when the AI wins and 1 for a draw.
    /// </summary>
    private int wlp;

    private bool startTimer;
    /// <summary>
    /// Seconds left in the current turn. The UI receives the remaining fraction, timer / 20.
    /// </summary>
    private float timer = 20;

    public override void OnBeforeGameStart()
    {
        ScoreList = new List<int>();
        aiAxeId = playerAxeId = 1;
        HuiHe = 0;
        SystemCtrlBase<GameCtrl>.Instance.SetMultiInfo();
        // A playerId of 0 puts the player on blue and has them throw first. Any other value puts
        // the AI first.
        currentAi = Global.Instance.playerId != 0;
        playerBlue = Global.Instance.playerId == 0;
        TouchMove.Instance.SetNotControl(SystemCtrlBase<GameCtrl>.Instance.NotCanControl);
        SoundManager.Instance.PlayAudio(MusicName.Sound_Set1);
        if (currentAi)
        {
            AIShowTime();
        }
        else
        {
            PlayerShowTime();
        }
    }
    public override void GameUpdate()
    {
        base.GameUpdate();
        if (startTimer)
        {
            timer -= Time.deltaTime;
            SystemCtrlBase<GameCtrl>.Instance.UpdateImgTimer(timer / 20);
            // On timeout the timer resets, the player's aim is cancelled and ShanSuo(null) is
            // started so that ShootEnd still follows. The 0 score adds nothing to either total.
            if (timer < 0)
            {
                timer = 20;
                startTimer = false;
                m_GamePlay.m_Player.NotShoot();
                GamePlay.Instance.StartCoroutine(GamePlay.Instance.ShanSuo(null));
                ShootHit(0);
            }
        }
    }
    public override void OnShoot()
    {
        base.OnShoot();
        // A real throw stops the countdown, so the timeout path fires only when no axe was thrown.
        startTimer = false;
        timer = 20;
        SystemCtrlBase<GameCtrl>.Instance.StopUpdateTimer();
    }
    public override void ShootHit(int score)
    {
        base.ShootHit(score);
        if (currentAi)
        {
            if (score > 0)
            {
                aiAllScore += score;
            }
        }
        else
        {
            if (score > 0)
            {
                playerAllScore += score;
            }
        }

        if (playerBlue)
        {
            SystemCtrlBase<GameCtrl>.Instance.ShowScore(score, playerAllScore, aiAllScore);
        }
        else
        {
            SystemCtrlBase<GameCtrl>.Instance.ShowScore(score, aiAllScore, playerAllScore);
        }
    }
    public override void ShootEnd()
    {
        if (currentAi)
        {
            // With the AI first, the counters go AI 2, player 2, AI 3, player 3. Only after the
            // fourth throw are both at 3, and the round ends.
            if (aiAxeId >= 3 && playerAxeId >= 3)
            {
                ShowHuiHeEnd();
            }
            else
            {
                PlayerShowTime();
                currentAi = false;
            }
        }
        else
        {
            if (aiAxeId >= 3 && playerAxeId >= 3)
            {
                ShowHuiHeEnd();
            }
            else
            {
                AIShowTime();
                currentAi = true;
            }
        }
    }
    public override void GameOver()
    {
        UIViewPlay.Instance.OpenOverView();
        OverArges overArges = new OverArges()
        {
            gameMode = GameMode.DuiZhanBout,
            wlp = wlp,
            scoreList = ScoreList
        };

        if (wlp == 0)
        {
            Singleton<PlayerManager>.Instance.DuiZhanWinNum++;

            // The first duel win clears DuiZhanLocked1.
            if (Singleton<PlayerManager>.Instance.DuiZhanLocked1)
            {
                Singleton<PlayerManager>.Instance.DuiZhanLocked1 = false;
            }
        }

        SystemCtrlBase<NetGameCtrl>.Instance.NetWinOrLose(wlp);
        DispatcherBase<UIDispatcher, object, string>.Instance.Dispatch(ConstDefine.GameOver, overArges);
    }

    private void AIShowTime()
    {
        startTimer = true;
        SystemCtrlBase<GameCtrl>.Instance.StartUpdateTimer();
        m_GamePlay.SetWindVane();
        GamePlay.Instance.m_Player.SetWeaponById(Global.Instance.aiWeaponID);
        TouchMove.Instance.SetNotControl(SystemCtrlBase<GameCtrl>.Instance.NotCanControl);
        currentPlayerControl = false;
        SystemCtrlBase<GameCtrl>.Instance.ShowBox(playerBlue, aiAxeId + "/" + 2, Global.Instance.AiName, Global.Instance.AiIcon);
        GamePlay.Instance.m_Player.SetAiOrPlayer(true);
        // The AI's throw is started at once. The counter rises only after that.
        GamePlay.Instance.m_AIControl.Shoot();
        aiAxeId++;


    }
    private void PlayerShowTime()
    {
        startTimer = true;
        SystemCtrlBase<GameCtrl>.Instance.StartUpdateTimer();
        GamePlay.Instance.m_Player.SetAiOrPlayer(false);
        GamePlay.Instance.m_Player.SetWeaponById(Singleton<WeaponManager>.Instance.CurrentWeapon.Id);
        m_GamePlay.SetWindVane();
        currentPlayerControl = true;
        SystemCtrlBase<GameCtrl>.Instance.ShowBox(playerBlue, playerAxeId + "/" + 2, "You", Global.Instance.PlayerIcon);
        playerAxeId++;
    }
    private void ShowHuiHeEnd()
    {
        // Resets the throw counters so that the ShootEnd callback below starts a new round with
        // the side that did not throw last.
        aiAxeId = playerAxeId = 1;
        if (playerBlue)
        {
            ScoreList.Add(playerAllScore);
            ScoreList.Add(aiAllScore);
        }
        else
        {
            ScoreList.Add(aiAllScore);
            ScoreList.Add(playerAllScore);
        }

        if (playerAllScore > aiAllScore)
        {
            playerWinHuiHeNum++;
        }
        else if (playerAllScore < aiAllScore)
        {
            aiWinHuiHeNum++;
        }
        else
        {
            playerWinHuiHeNum++;
            aiWinHuiHeNum++;
        }

        // HuiHe starts at 0, so the first round can never settle the match. After the second round
        // (HuiHe 1) the match settles only on a two-win lead, such as 2-0. After the third round
        // it always settles, and 1-1-style ties in wins become a draw with wlp = 1.
        if (HuiHe == 1)
        {
            if (playerWinHuiHeNum - aiWinHuiHeNum >= 2)
            {
                wlp = 0;
                Settle();
                return;
            }
            else if (aiWinHuiHeNum - playerWinHuiHeNum >= 2)
            {
                wlp = 2;
                Settle();
                return;
            }
        }
        else if (HuiHe == 2)
        {
            if (playerWinHuiHeNum > aiWinHuiHeNum)
            {
                wlp = 0;
                Settle();
                return;
            }
            else if (playerWinHuiHeNum < aiWinHuiHeNum)
            {
                wlp = 2;
                Settle();
                return;
            }
            else
            {
                wlp = 1;
                Settle();
                return;
            }
        }
        // The round-info view is given ShootEnd as its callback, so closing it starts the next
        // turn.
        if (playerBlue)
        {
            SystemCtrlBase<GameCtrl>.Instance.ShowHuiHeInfo(HuiHe, playerAllScore, aiAllScore, false, ShootEnd);
        }
        else
        {
            SystemCtrlBase<GameCtrl>.Instance.ShowHuiHeInfo(HuiHe, aiAllScore, playerAllScore, false, ShootEnd);
        }

        // Settle returns before this point, so the final screen still shows the totals of the last
        // round.
        playerAllScore = 0;
        aiAllScore = 0;
        HuiHe++;
    }

    private void Settle()
    {
        if (playerBlue)
        {
            SystemCtrlBase<GameCtrl>.Instance.ShowHuiHeInfo(HuiHe, playerAllScore, aiAllScore, true, GameOver);
        }
        else
        {
            SystemCtrlBase<GameCtrl>.Instance.ShowHuiHeInfo(HuiHe, aiAllScore, playerAllScore, true, GameOver);
        }
    }
}
