/*
 * Click handler that only runs the base TouchClickBase click behavior.
 */
using UnityEngine;


public class OnClickGameCell : TouchClickBase
{
    public override void OnClick(RaycastHit hit)
    {
        base.OnClick(hit);

    }
}
