/*
 * Shows a one-time reward panel. The get button plays a video through AppManager, and its callback
 * adds 10000 coins, dispatches UpdateCoins and destroys the panel. The close button only destroys
 * the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class FirstFreeCoins : MonoBehaviour
{
    public Button btnGetFreeCoins10000;
    public Button btnCloseFreeCoin;
    private void Awake()
    { 
        btnGetFreeCoins10000.onClick.AddListener(GetFree);
        btnCloseFreeCoin.onClick.AddListener(() =>
        {
            GameObject.Destroy(this.gameObject);
        });
    }

    private void GetFree()
    {
        AppManager.WatchVedio_Freecoins(() => {
            Singleton<PlayerManager>.Instance.AddCoins(10000);
            DispatcherBase<UIDispatcher, object, string>.Instance.
                Dispatch(ConstDefine.UpdateCoins);
            GameObject.Destroy(this.gameObject);
        });
    }
}
