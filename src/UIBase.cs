using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Base of every view. Awake routes each Button under the view to OnBtnClick with the button's
/// GameObject, so views switch on its name.
/// </summary>
public class UIBase : MonoBehaviour
{
    private void Awake()
    {
        foreach (Button btn in GetComponentsInChildren<Button>(true))
        {
            btn.onClick.AddListener(() => OnBtnClick(btn.gameObject));
        }
        OnAwake();
    }

    private void Start()
    {
        OnStart();
    }

    private void OnDestroy()
    {
        BeforeOnDestroy();
    }

    protected virtual void OnAwake()
    {
    }

    protected virtual void OnStart()
    {
    }

    protected virtual void BeforeOnDestroy()
    {
    }

    protected virtual void OnBtnClick(GameObject go)
    {
    }

    /// <summary>
    /// Plays the sound through SoundManager after delay seconds; 0 plays it at once.
    /// </summary>
    protected void PlayAudio(string name, float delay)
    {
        if (delay <= 0)
        {
            SoundManager.Instance.PlayAudio(name);
        }
        else
        {
            StartCoroutine(DelayPlayAudio(name, delay));
        }
    }

    IEnumerator DelayPlayAudio(string name, float delay)
    {
        yield return new WaitForSeconds(delay);
        SoundManager.Instance.PlayAudio(name);
    }

    protected void Dispatch(string key, object p)
    {
        DispatcherBase<UIDispatcher, object, string>.Instance.Dispatch(key, p);
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }
}
