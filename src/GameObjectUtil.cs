/*
 * Extension helpers: one fetches or adds a component, and the others format a count of seconds as
 * hours, minutes and seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public static class GameObjectUtil
{
    public static T GetOrCreateComponent<T>(this GameObject obj) where T : MonoBehaviour
    {
        T res = obj.GetComponent<T>();
        if (res == null)
        {
            res = obj.AddComponent<T>();
        }
        return res;
    }

    public static string TimeStr(this float f)
    {
        // The float is truncated first, so 59.9 seconds prints as 00:00:59.
        int h = (int)f / 3600;
        int m = ((int)f-3600*h) / 60;
        int s = (int)f - 3600 * h - m * 60;
        return h.ToString("00") + ":" + m.ToString("00") + ":" + s.ToString("00");
    }
    public static string TimeStr(this int i)
    {
        // For example, 3725 gives h = 1, m = 2 and s = 5, which prints as "01:02:05". The "00"
        // format pads to at least two digits, so hours above 99 print in full.
        int h = i / 3600;
        int m = (i - 3600 *h) / 60;
        int s = i - 3600 * h - m * 60;
        return h.ToString("00") + ":" + m.ToString("00") + ":" + s.ToString("00");
    }
}
