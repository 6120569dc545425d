using UnityEngine;

/// <summary>
/// Loads assets from Resources by path.
/// </summary>
public class ResManager : Singleton<ResManager>
{
    public Object LoadPrefab(string path)
    {
        return Resources.Load(path);
    }
}
