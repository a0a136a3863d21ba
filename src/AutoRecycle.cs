using UnityEngine;
using GallaTec;

/// <summary>
/// Gives its pooled object back to GameObjManager once time has passed after Init.
/// </summary>
public class AutoRecycle : MonoBehaviour
{
    public float time = 2;
    public void Init()
    {
        Timer.Instance.DelayInvoke(time, delegate
        {
            GameObjManager.Instance.RecycleObj(gameObject);
        });
    }
}
