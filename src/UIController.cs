using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using GallaTec;

/// <summary>
/// A stack of panels made under the canvas from the "UIPrefabs/&lt;name&gt;" prefabs.
/// </summary>
public class UIController : Singleton<UIController>
{
    List<KeyValuePair<string, GameObject>> panels = new List<KeyValuePair<string, GameObject>>();

    public GameObject Push(string name)
    {
        GameObject panel = GameObjManager.Instance.GetGameObj("UIPrefabs/" + name, GameObjManager.Instance.canvas);
        panels.Add(new KeyValuePair<string, GameObject>(name, panel));
        return panel;
    }
    /// <summary>
    /// Closes the topmost panel of that name; nothing happens when none is shown.
    /// </summary>
    public void Pop(string name)
    {
        int i = panels.FindLastIndex(p => p.Key == name);
        if (i >= 0)
        {
            GameObjManager.Instance.RecycleObj(panels[i].Value);
            panels.RemoveAt(i);
        }
    }
    public bool PopTop()
    {
        if (panels.Count == 0)
        {
            return false;
        }
        Pop(panels.Last().Key);
        return true;
    }
    public GameObject PushHint(string name)
    {
        return Push(name);
    }
    /// <summary>
    /// Shows the "Hint" panel with the localized text, formatted with args when there are any.
    /// </summary>
    public GameObject PushHint(string name, string text, string[] args, bool isClose, Action callBack)
    {
        GameObject hint = Push("Hint");
        hint.GetComponent<Text>().text = Localize(text, args);
        return hint;
    }
    /// <summary>
    /// Shows the "SelectHint" panel; its buttons answer OK or No.
    /// </summary>
    public GameObject PushSelectHint(string name, Action<SelectStatus> callBack, string text)
    {
        return ShowSelectHint(callBack, SelectStatus.OK, Localize(text, null));
    }
    /// <summary>
    /// Shows the "SelectHint" panel; its buttons answer Yes or No.
    /// </summary>
    public GameObject PushSelectHint(string name, Action<SelectStatus> callBack, string text, string[] args, string yesText, string noText)
    {
        return ShowSelectHint(callBack, SelectStatus.Yes, Localize(text, args));
    }
    GameObject ShowSelectHint(Action<SelectStatus> callBack, SelectStatus yesStatus, string text)
    {
        GameObject hint = Push("SelectHint");
        hint.GetComponent<Text>().text = text;
        hint.GetComponent<SelectHint>().Init(callBack, yesStatus);
        return hint;
    }
    string Localize(string text, string[] args)
    {
        string value = LocalizationManager.Instance.GetLocalizedValue(text);
        return args == null ? value : string.Format(value, args);
    }
}
