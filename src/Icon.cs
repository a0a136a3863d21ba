/*
 * Button for one form. Reset sets its key and click callback, a click passes the icon to that
 * callback, and the key also serves as the localization key for the icon's shown name.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using GallaTec;

/// <summary>
/// A puzzle form's button: a click hands the icon to its onClick.
/// </summary>
public class Icon : MonoBehaviour, IPointerClickHandler
{
    public string key;
    Action<Icon> onClick;
    public void Reset(string key, Action<Icon> onClick)
    {
        this.key = key;
        this.onClick = onClick;
    }
    public void OnPointerClick(PointerEventData eventData)
    {
        // Reset must run before any click, since onClick is unset until then.
        onClick(this);
    }
    public string GetName()
    {
        return LocalizationManager.Instance.GetLocalizedValue(key);
    }
    public void setIconColor(Color color)
    {
        GetComponent<Image>().color = color;
    }
    public void ShowLock()
    {
        // Expects a child named "Lock". Find with a plain name searches direct children only.
        transform.Find("Lock").gameObject.SetActive(true);
    }
    public void HideLock()
    {
        transform.Find("Lock").gameObject.SetActive(false);
    }
}
