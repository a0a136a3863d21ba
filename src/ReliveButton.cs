/*
 * Relive controls. ReliveDiamond revives at most once per component and writes the diamond count
 * it read back to the game status and to encrypted storage. ReliveAd shows a reward ad and, if the
 * ad succeeds, lowers the die count by 20 and revives. IsLookAdRelive handles a yes/no prompt: No
 * opens SangDian, and Yes starts the ad when the ad button is shown.
 */
using UnityEngine;
using UnityEngine.UI;
using GallaTec;

public class ReliveButton : MonoBehaviour
{
    bool isRelive = false;
    public void ReliveDiamond()
    {
        double zuanShi = GameStatus.Instance.gameStatusData.GetNumberValue("zuanShi");
        if (isRelive)
        {
            return;
        }
        GameStatus.Instance.gameStatusData.SetNumberValue("zuanShi", zuanShi);
        Relive();
        
        EncryptionManager.SetDouble("zuanShi", zuanShi);
        EncryptionManager.Save();
        isRelive = true;
    }

    void IsLookAdRelive(SelectStatus b)
    {
        if (b == SelectStatus.No)
        {
            UIController.Instance.Push("SangDian");
        }
        else if (b == SelectStatus.Yes)
        {
            if (Utils.AdButtonIsShow())
            {
                ReliveAd();
            }
        }
    }

    public void Relive()
    {
        GameStatus.Instance.RelivePlayer();
    }
    public void ReliveAd()
    {
        ADManager.Instance.ShowRewardAd(HandleShowResult);
    }
    private void HandleShowResult(bool result)
    {
        if (result)
        {
            int num = GameStatus.Instance.GetPlayerDieNum();
            GameStatus.Instance.SetPlayerDieNum(num - 20);
            Relive();
        }
    }
}
