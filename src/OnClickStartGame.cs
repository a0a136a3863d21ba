/*
 * Claims a level's daily reward on click when the previous level is stored as 1: it marks this
 * level claimed, grants diamonds and records the day; otherwise it shows a hint.
 */
using UnityEngine;


public class OnClickStartGame : TouchClickBase
{
    public override void OnClick(RaycastHit hit)
    {
        base.OnClick(hit);
        NewDayButton block = hit.transform.parent.GetComponent<NewDayButton>();

        if (EncryptionManager.GetDouble("level" + (block.levelNum - 1), 0) == 1)
        {
            DataManager.Instance.getData("WinLevelReward").SetNumberValue("level" + block.levelNum, 1);
            // Example: levelNum 3 gives 10 + 3 × 5 = 25 diamonds.
            int diamondNum = 10 + block.levelNum * 5;
            IAP.Instance.SetZuanShi(diamondNum, diamondNum.ToString("f0"), true);
            Utils.SaveNewDay("WinLevelReward" + block.levelNum);
            return;
        }

        string[] arr = new string[] { block.levelNum.ToString("f0") };
        UIController.Instance.PushHint("需要完成关卡2", "需要完成关卡2", arr, false, null);

    }
}
