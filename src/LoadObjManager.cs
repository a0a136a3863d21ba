using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Loads resources once and hands out the cached object afterwards.
/// </summary>
public class LoadObjManager
{
    static LoadObjManager instance;
    public static LoadObjManager Instance => instance ??= new LoadObjManager();
    Dictionary<string, Object> loaded = new Dictionary<string, Object>();
    public T GetLoadObj<T>(string path) where T : Object
    {
        if (!loaded.ContainsKey(path))
        {
            loaded[path] = Resources.Load<T>(path);
        }
        return (T)loaded[path];
    }
}
