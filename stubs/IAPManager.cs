// Stand-in for the store billing SDK: every purchase stays unpaid, so finish is never called unless a test calls CompletePurchaseForTest.
using System;

public class IAPManager
{
    public static IAPManager Instance;
    public bool isTapTap;
    public string pendingProductId;
    Action<string> finish;
    public static void Init(Action<string> finish) { Instance = new IAPManager { finish = finish }; }
    public void Buy(string productId) { pendingProductId = productId; }
    public void Restore() { }
    public void CompletePurchaseForTest() { finish(pendingProductId); }
}
