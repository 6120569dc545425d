/*
 * Runs a single-player level with a limited number of axes. Hit scores add up, the wind changes
 * after each throw, and the game ends when the axes run out or the score reaches the top threshold
 * ScorePrize[2]. GameOver grades the score against the three thresholds to decide the win, the
 * coins and the stars, then unlocks the next map on a win.
 */
using UnityEngine;
public class SingleTiaoZhanGameControl : GameControl
{
    public override void OnBeforeGameStart()
    {
        SystemCtrlBase<GameCtrl>.Instance.SetLevelInfoforView();
        SystemCtrlBase<GameCtrl>.Instance.InitLevelInfo(currentScore, 0, Singleton<MapManager>.Instance.currentMap.AxeNum);
        m_GamePlay.SetWindVane();
        TouchMove.Instance.SetControl(true);
        GamePlay.Instance.m_Player.SetWeaponById(Singleton<WeaponManager>.Instance.CurrentWeapon.Id);
    }
    public override void ShootHit(int score)
    {
        if (score > 0)
        {
            currentScore += score;
        }
        // Shoot has already decremented axeNum. For example, with AxeNum 5 and two throws made,
        // axeNum is 3 and usedAxeNum is 2.
        int usedAxeNum = Singleton<MapManager>.Instance.currentMap.AxeNum - axeNum;
        SystemCtrlBase<GameCtrl>.Instance.ShowScore(currentScore, score, usedAxeNum, Singleton<MapManager>.Instance.currentMap.AxeNum);

    }
    public override void ShootEnd()
    {
        if (axeNum > 0)
        {
            // Reaching the top threshold ends the level early, even with axes left.
            if (currentScore >= Singleton<MapManager>.Instance.currentMap.ScorePrize[2])
            {
                GameOver();
            }
            else
            {
                m_GamePlay.SetWindVane();
            }
        }
        else
        {
            GameOver();
        }
    }

    public override void GameOver()
    {
        UIViewPlay.Instance.OpenOverView();
        bool win;
        // Passing the lowest threshold, ScorePrize[0], counts as a win.
        if (currentScore >= Singleton<MapManager>.Instance.currentMap.ScorePrize[0])
        {
            win = true;
        }
        else
        {
            win = false;
        }
        Singleton<MapManager>.Instance.currentMap.Score = currentScore;

        int coins;
        // With thresholds of 10, 20 and 30, a score of 25 passes [1] but not [2], which gives 200
        // coins.
        if (currentScore >= Singleton<MapManager>.Instance.currentMap.ScorePrize[2])
        {
            coins = 500;
        }
        else if (currentScore >= Singleton<MapManager>.Instance.currentMap.ScorePrize[1])
        {
            coins = 200;
        }
        else if (currentScore >= Singleton<MapManager>.Instance.currentMap.ScorePrize[0])
        {
            coins = 100;
        }
        else
        {
            coins = 0;
        }

        OverArges overArges = new OverArges()
        {
            gameMode = GameMode.TiaoZhan,
            score = currentScore,
            scorePrize = Singleton<MapManager>.Instance.currentMap.ScorePrize,
            win = win,
            coins = coins
        };

        // starNum counts thresholds reached, one star each. Passing [0] and [1] but not [2] gives 2.
        for (int i = 0; i < overArges.scorePrize.Length; i++)
        {
            if (overArges.score >= overArges.scorePrize[i])
            {
                overArges.starNum++;
            }
        }

        Singleton<PlayerManager>.Instance.AddCoins(coins);

        // Only a win moves on and unlocks the next level, so Retry plays this one again.
        if (win && Singleton<MapManager>.Instance.NextMap())
        {
            Singleton<MapManager>.Instance.currentMap.Locked = false;
        }

        // Once CurrentMaxLevel is above 5, the second duel lock is cleared.
        if (Singleton<MapManager>.Instance.CurrentMaxLevel > 5)
        {
            if (Singleton<PlayerManager>.Instance.DuiZhanLocked2)
            {
                Singleton<PlayerManager>.Instance.DuiZhanLocked2 = false;
            }
        }

        DispatcherBase<UIDispatcher, object, string>.Instance.Dispatch(ConstDefine.GameOver, overArges);

    }
}
