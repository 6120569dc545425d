/*
 * Generic event hub with a lazily created singleton of T. Listeners are kept in lists keyed by X,
 * and each list is invoked in the order its listeners were added, receiving a payload of type P.
 * An empty list is removed, so a key exists only while it has at least one listener.
 */
using System;
using System.Collections.Generic;

public class DispatcherBase<T, P, X> : IDisposable where T : new() where P : class
{
    public delegate void OnActionHandler(P p);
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

    Dictionary<X, List<OnActionHandler>> dic = new Dictionary<X, List<OnActionHandler>>();

    /// <summary>
    /// The same handler may be added twice, and it then runs twice per dispatch.
    /// </summary>
    public void AddEventListener(X key, OnActionHandler handler)
    {
        if (dic.ContainsKey(key))
        {
            dic[key].Add(handler);
        }
        else
        {
            List<OnActionHandler> list = new List<OnActionHandler>();
            list.Add(handler);
            dic[key] = list;
        }
    }

    public void RemoveEventListener(X key, OnActionHandler handler)
    {
        if (dic.ContainsKey(key))
        {
            List<OnActionHandler> list = dic[key];
            // Removes only the first matching entry. An unknown key or handler does nothing.
            list.Remove(handler);
            if (list.Count == 0)
            {
                dic.Remove(key);
            }
        }
    }

    public void Dispatch(X x, P p)
    {
        if (dic.ContainsKey(x))
        {
            List<OnActionHandler> list = dic[x];

            if (list != null && list.Count > 0)
            {
                // Count is read on every pass, so a handler added for this key during dispatch
                // still runs in the same pass.
                for (int i = 0; i < list.Count; i++)
                {
                    list[i].Invoke(p);
                }
            }
        }
    }

    public void Dispatch(X x)
    {
        // Passing null is allowed because P is constrained to reference types.
        Dispatch(x, null);
    }

    public void Dispose()
    {

    }
}
