/*
 * Init must run first, since Instance is null until then. GetGameObj either reuses the newest
 * recycled object for a path or loads and instantiates a new one. It then records the object's
 * path in inUse, reparents the object and activates it. RecycleObj reverses this: it deactivates
 * the object, moves it under the pool root and files it by the path it came from.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace GallaTec
{
    /// <summary>
    /// Pools prefab instances by their path: recycled objects wait inactive under the pool root.
    /// </summary>
    public class GameObjManager
    {
        public static GameObjManager Instance;
        public RectTransform canvas;
        Transform poolRoot;
        Dictionary<GameObject, string> inUse = new Dictionary<GameObject, string>();
        Dictionary<string, List<GameObject>> recycled = new Dictionary<string, List<GameObject>>();

        public static void Init(Transform poolRoot, RectTransform canvas)
        {
            Instance = new GameObjManager { poolRoot = poolRoot, canvas = canvas };
        }
        public GameObject GetGameObj(string path, Transform parent)
        {
            GameObject obj;
            if (recycled.TryGetValue(path, out var free) && free.Count > 0)
            {
                // Taking from the list's end means removal shifts no elements.
                obj = free[free.Count - 1];
                free.RemoveAt(free.Count - 1);
            }
            else
            {
                obj = Object.Instantiate(Resources.Load<GameObject>(path));
                Utils.RemoveCloneStr(obj);
            }
            inUse[obj] = path;
            obj.transform.SetParent(parent);
            obj.SetActive(true);
            return obj;
        }
        public void RecycleObj(GameObject obj)
        {
            // Objects not handed out by GetGameObj, or already recycled, are ignored, so recycling
            // twice never puts a duplicate in the pool.
            if (!inUse.TryGetValue(obj, out string path))
            {
                return;
            }
            inUse.Remove(obj);
            obj.SetActive(false);
            obj.transform.SetParent(poolRoot);
            if (!recycled.ContainsKey(path))
            {
                recycled[path] = new List<GameObject>();
            }
            recycled[path].Add(obj);
        }
        public void RecycleObjAllByKey(string path)
        {
            // ToList copies the matches first, because RecycleObj removes entries from inUse
            // during the loop.
            foreach (var obj in inUse.Where(p => p.Value == path).Select(p => p.Key).ToList())
            {
                RecycleObj(obj);
            }
        }
    }
}
