/*
 * On start, hides every listed target when IAPManager.Instance.isTapTap is true, and otherwise
 * leaves them untouched.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//该脚本用来检查是否是TapTap版本
public class TapTap : MonoBehaviour
{
    public List<Transform> targets = new List<Transform>();
    void Start()
    {
        if (IAPManager.Instance.isTapTap)
        {
            foreach(var i in targets)
            {
                i.gameObject.SetActive(false);
            }
        }
    }
}
