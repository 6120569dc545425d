/*
 * Two lazy singleton bases. Singleton creates a plain instance with new on first access.
 * SingletonMono creates a scene-persistent GameObject carrying the component and forwards Unity
 * lifecycle calls to virtual hooks.
 */
using System;
using UnityEngine;

public class Singleton<T> : IDisposable where T : new()
{
    static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new T();
            }

            return instance;
        }
    }

    public virtual void Dispose()
    {

    }

}

public class SingletonMono<T> : MonoBehaviour where T : MonoBehaviour
{
    static T instance;

    public static T Instance
    {
        get
        {
            // instance is set only by this getter. A copy already placed in a scene is not
            // registered, so first access creates a fresh object.
            if (instance == null)
            {
                GameObject obj = new GameObject(typeof(T).Name);
                DontDestroyOnLoad(obj);
                instance = obj.GetOrCreateComponent<T>();
            }

            return instance;
        }
    }

    /// <summary>
    /// Subclasses override OnAwake and the other hooks instead of declaring Awake themselves, which
    /// would hide these forwarding methods.
    /// </summary>
    void Awake()
    {
        OnAwake();
    }
    void Start()
    {
        OnStart();
    }

    void Update()
    {
        OnUpdate();
    }

    void OnDestroy()
    {
        BeforeOnDestroy();
    }
    public virtual void OnAwake()
    {

    }

    public virtual void OnStart()
    {

    }

    public virtual void OnUpdate()
    {

    }

    public virtual void BeforeOnDestroy()
    {

    }
}
