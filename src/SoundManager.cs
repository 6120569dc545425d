using UnityEngine;

/// <summary>
/// Plays the one-shot effects and the looping background music, each clip loaded from
/// Resources at "Audio/" + name.
/// </summary>
public class SoundManager : SingletonMono<SoundManager>
{
    private AudioSource effectSource;
    private AudioSource bgmSource;

    public override void OnAwake()
    {
        base.OnAwake();
        effectSource = gameObject.AddComponent<AudioSource>();
        bgmSource = gameObject.AddComponent<AudioSource>();
        bgmSource.loop = true;
    }

    public void PlayAudio(string name)
    {
        effectSource.PlayOneShot(Singleton<ResManager>.Instance.LoadPrefab("Audio/" + name) as AudioClip);
    }

    public void PlayBGM(string name)
    {
        bgmSource.clip = Singleton<ResManager>.Instance.LoadPrefab("Audio/" + name) as AudioClip;
        bgmSource.Play();
    }
}
