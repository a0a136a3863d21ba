using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Utils
{
    public static bool IsPhone()
    {
        return Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer;
    }
    public static void GoToScene(string name)
    {
        SceneManager.LoadScene(name);
    }
    public static void RemoveCloneStr(GameObject go)
    {
        go.name = go.name.Replace("(Clone)", "");
    }
    /// <summary>
    /// True when the day stamp saved under key is not today; a key never stamped counts as new.
    /// </summary>
    public static bool IsNewDay(string key, bool isSave = false)
    {
        bool isNew = EncryptionManager.GetDouble(key, 0) != DateTime.Today.ToOADate();
        if (isNew && isSave)
        {
            SaveNewDay(key);
        }
        return isNew;
    }
    public static void SaveNewDay(string key)
    {
        EncryptionManager.SetDouble(key, DateTime.Today.ToOADate());
        EncryptionManager.Save();
    }
    /// <summary>
    /// The pressure of the touch nearest point, capped at max; 1 when nothing touches the screen.
    /// </summary>
    public static float GetTouchPressure(Vector2 point, float max)
    {
        float pressure = 1;
        float nearest = float.MaxValue;
        foreach (var t in Input.touches)
        {
            float d = Vector3.Distance(t.position, point);
            if (d < nearest)
            {
                nearest = d;
                pressure = t.pressure;
            }
        }
        return Math.Min(pressure, max);
    }
    /// <summary>
    /// Ad buttons show until the remove-ads purchase is saved.
    /// </summary>
    public static bool AdButtonIsShow()
    {
        return EncryptionManager.GetDouble(IAP.RemoveAdKey, 0) != 1;
    }
}
