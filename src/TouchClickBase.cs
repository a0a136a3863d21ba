using UnityEngine;
using MoreMountains.NiceVibrations;

/// <summary>
/// Calls OnClick when a mouse or touch press hits this object's collider through Camera.main.
/// </summary>
public class TouchClickBase : MonoBehaviour
{
    protected void Update()
    {
        RaycastHit hit;
        if (Input.GetMouseButtonDown(0) && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit) && hit.transform == transform)
        {
            OnClick(hit);
        }
    }
    public virtual void OnClick(RaycastHit hit)
    {
        VibrateManager.Instance.Vibrate(HapticTypes.Selection);
    }
}
