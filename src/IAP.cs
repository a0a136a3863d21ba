/// <summary>
/// The shop's products: purchases are asked of IAPManager, which calls Finish once one is paid.
/// </summary>
public class IAP
{
    public const string RemoveAdKey = "RemoveAd";
    static IAP instance;
    public static IAP Instance => instance ??= new IAP();

    public void BuyZuanshi1()
    {
        IAPManager.Instance.Buy("zuanshi1");
    }
    public void BuyZuanshi2()
    {
        IAPManager.Instance.Buy("zuanshi2");
    }
    public void RemoveId()
    {
        IAPManager.Instance.Buy("removead");
    }
    public void Finish(string productId)
    {
        switch (productId)
        {
            case "zuanshi1":
                SetZuanShi(100, "100");
                break;
            case "zuanshi2":
                SetZuanShi(500, "500");
                break;
            case "removead":
                EncryptionManager.SetDouble(RemoveAdKey, 1);
                EncryptionManager.Save();
                break;
        }
    }
    /// <summary>
    /// Adds num diamonds, saved; with hint, a hint shows text.
    /// </summary>
    public void SetZuanShi(int num, string text, bool hint = true)
    {
        DataBase data = GameStatus.Instance.gameStatusData;
        double zuanShi = data.GetNumberValue("zuanShi") + num;
        data.SetNumberValue("zuanShi", zuanShi);
        EncryptionManager.SetDouble("zuanShi", zuanShi);
        EncryptionManager.Save();
        if (hint)
        {
            UIController.Instance.PushHint("zuanShi", text, null, false, null);
        }
    }
}
