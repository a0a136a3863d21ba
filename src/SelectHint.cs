using System;
using UnityEngine;

/// <summary>
/// The select hint panel: its yes and no buttons close it and answer the callback.
/// </summary>
public class SelectHint : MonoBehaviour
{
    Action<SelectStatus> callBack;
    SelectStatus yesStatus;
    public void Init(Action<SelectStatus> callBack, SelectStatus yesStatus)
    {
        this.callBack = callBack;
        this.yesStatus = yesStatus;
    }
    public void Yes()
    {
        Select(yesStatus);
    }
    public void No()
    {
        Select(SelectStatus.No);
    }
    public void Select(SelectStatus status)
    {
        UIController.Instance.Pop("SelectHint");
        callBack(status);
    }
}
