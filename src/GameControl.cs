/*
 * Base for per-mode game rules. It exposes empty virtual hooks that subclasses override, and it
 * grabs GamePlay.Instance when constructed. CreateGameControl maps a GameMode to its subclass,
 * with both DuiZhan modes sharing MultiBoutGameControl.
 */
using UnityEngine;

public class GameControl
{
    protected GamePlay m_GamePlay;
    public int currentScore;
    public int axeNum;
    public bool currentPlayerControl=true;

    public GameControl()
    {
        m_GamePlay = GamePlay.Instance;
    }

    public virtual void OnBeforeGameStart()
    { }

    public virtual void GameUpdate()
    { }

    public virtual void GameOver()
    {
    }

    public virtual void OnShoot()
    {
    }

    public virtual void ShootHit(int score)
    {
    }

    public virtual void ShootEnd()
    { }

    public static GameControl CreateGameControl(GameMode gm)
    {
        GameControl control = null;
        switch (gm)
        {
            case GameMode.TiaoZhan:
                control = new SingleTiaoZhanGameControl();
                break;
            case GameMode.Time:
                control = new SingleTimeGameControl();
                break;
            case GameMode.DuiZhanBout:
            case GameMode.DuiZhanSprint:
                control = new MultiBoutGameControl();
                break;
        }
        // Any mode not listed gives null, so callers must handle a missing control.
        return control;
    }
}
