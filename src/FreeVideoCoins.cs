/*
 * Runs a coin panel with two rewards: a video button that grants 500 coins and closes the panel,
 * and a timed free-coins button. Global.Instance.nextFreeCoinsTime drives the timed part. While it
 * is above zero, the image with the countdown text stands in for the button, and Update swaps them
 * back once it reaches zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class FreeVideoCoins : MonoBehaviour
{
    public Button btnVideoCoins;
    public Button btnFreeClose;
    public Button btnFreeCoins;
    public Image imgFreeCoins;
    public Text txtFreeCoinsTimer;
    private void Awake()
    {
        btnVideoCoins.onClick.AddListener(GetFree);
        btnFreeClose.onClick.AddListener(() =>
        {
            Object.Destroy(gameObject);
        });
        btnFreeCoins.onClick.AddListener(OnbtnFreeCoinsClick);
    }

    // Start is called before the first frame update
    private void Start()
    {
        // If a countdown is still running when the panel opens, the panel starts in the waiting
        // state; otherwise the scene's initial active states stay as they are.
        if (Global.Instance.nextFreeCoinsTime > 0)
        {
            imgFreeCoins.gameObject.SetActive(true);
            btnFreeCoins.gameObject.SetActive(false);
        }
    }

    // Update is called once per frame
    private void Update()
    {
        if (imgFreeCoins.gameObject.activeSelf)
        {
            // Update only acts while the image is active, so after swapping back it stops touching
            // the timer text until the button is clicked again.
            if (Global.Instance.nextFreeCoinsTime <= 0)
            {
                btnFreeCoins.gameObject.SetActive(true);
                imgFreeCoins.gameObject.SetActive(false);
            }
            txtFreeCoinsTimer.text = GameObjectUtil.TimeStr(Global.Instance.nextFreeCoinsTime);
        }
    }

    private void OnbtnFreeCoinsClick()
    {
        // UpdateCoins is dispatched after GetFreeCoins so that listeners such as WeaponCtrl
        // refresh their coin text from PlayerManager.
        Global.Instance.GetFreeCoins();
        txtFreeCoinsTimer.gameObject.SetActive(true);
        btnFreeCoins.gameObject.SetActive(false);
        imgFreeCoins.gameObject.SetActive(true);
        DispatcherBase<UIDispatcher, object, string>.Instance.Dispatch(ConstDefine.UpdateCoins);
    }

    private void GetFree()
    {
        AppManager.WatchVedio_Freecoins(() =>
        {
            Singleton<PlayerManager>.Instance.AddCoins(500);
            DispatcherBase<UIDispatcher, object, string>.Instance.Dispatch(ConstDefine.UpdateCoins);
            Destroy(gameObject);
        });
    }
}
