/*
 * Loads a prefab from ResManager by path, creates an instance, parents it under the given
 * transform, activates it and returns it.
 */
using UnityEngine;
public class LoadSourceManager : Singleton<LoadSourceManager>
{
    /// <summary>
    /// 创建UI预设体
    /// </summary>
    /// <param name="path"></param>
    public GameObject LoadUIPrefab(string path, Transform parent)
    {

        GameObject tempItemObj = GameObject.Instantiate(Singleton<ResManager>.Instance.LoadPrefab(path) as GameObject);
        tempItemObj.transform.SetParent(parent);
        tempItemObj.SetActive(true);
        return tempItemObj;
    }

}
