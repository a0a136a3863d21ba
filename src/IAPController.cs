/*
 * Forwards UI button presses to the IAP, IAPManager and ADManager singletons.
 */
using UnityEngine;
using UnityEngine.UI;

public class IAPController : MonoBehaviour
{
    public void BuyZuanshi1()
    {
        IAP.Instance.BuyZuanshi1();
    }
    public void BuyZuanshi2()
    {
        IAP.Instance.BuyZuanshi2();
    }
    public void RemoveId()
    {
        IAP.Instance.RemoveId();
    }
    public void Restore()
    {
        IAPManager.Instance.Restore();
    }
    public void BuyZuanshi0()
    {
        // The ad result arrives later through HandleShowResult.
        ADManager.Instance.ShowRewardAd(HandleShowResult);
    }
    private void HandleShowResult(bool result)
    {
        // Only a successful reward ad grants currency, through IAP.SetZuanShi(5, "5").
        if (result)
        {
            //奖励
            IAP.Instance.SetZuanShi(5, "5");
        }
    }
}
