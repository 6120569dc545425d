/*
 * Drives the play scene screen. Start fits the canvas to the screen the same way the lobby does,
 * picks background music from the active scene name and opens the game view. Other code reaches
 * this object through the static Instance, set in Awake, to open the result view or the network
 * result view.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// 游戏场景UI界面
/// </summary>
public class UIViewPlay : MonoBehaviour
{
    public static UIViewPlay Instance;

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
        // A screen narrower than 480:854 matches width (0); any other matches height (1). matching
        // only acts as a flag.
        if (scr < designscr)
        {
            matching = designscr / scr;
        }
        CanvasScaler canvasScaler = transform.parent.GetComponent<CanvasScaler>();
        if (matching == 0)
        {
            canvasScaler.matchWidthOrHeight = 1;
        }
        else
        {
            canvasScaler.matchWidthOrHeight = 0;
        }


        // Play0 and Play3 share the forest music, and any other scene name starts no music here.
        switch (SceneManager.GetActiveScene().name)
        {
            case "Play0":
                SoundManager.Instance.PlayBGM(MusicName.Music_forest);
                break;
            case "Play1":
                SoundManager.Instance.PlayBGM(MusicName.Music_nightcit);
                break;
            case "Play2":
                SoundManager.Instance.PlayBGM(MusicName.Music_SnowIce);
                break;
            case "Play3":
                SoundManager.Instance.PlayBGM(MusicName.Music_forest);
                break;
            case "Play4":
                SoundManager.Instance.PlayBGM(MusicName.Music_survival);
                break;
        }
        OpenGameView();
    }

    /// <summary>
    /// 打开游戏界面
    /// </summary>
    private void OpenGameView()
    {
        UIViewMgr.Instance.OpenWindow(UIType.GameView, transform);
    }

    /// <summary>
    /// 打开结算界面
    /// </summary>
    public void OpenOverView()
    {
        UIViewMgr.Instance.OpenWindow(UIType.OverView, transform);
    }

    /// <summary>
    /// 网络结算界面
    /// </summary>
    public void OpenNetView(int winid)
    {
        // Both fields are set before OpenWindow so the network controller sees the settlement and
        // the winner when its view opens.
        SystemCtrlBase<NetGameCtrl>.Instance.isSettle = true;
        SystemCtrlBase<NetGameCtrl>.Instance.winid = winid;
        UIViewMgr.Instance.OpenWindow(UIType.NetGameView, transform);
    }

}
