/*
 * Shows the reward panel with the difficulty name and stored level. In Start it grants a level
 * bonus of 10 + level × 5 diamonds plus a difficulty bonus of GameLevel × 15.
 */
using UnityEngine;
using GallaTec;
using UnityEngine.UI;

public class OverLayer2 : MonoBehaviour
{
    public Text gameLevelText;
    public Text levelText;
    public Text lvZText;
    public Text gameLevelZText;
    // Start is called before the first frame update
    void Start()
    {
        string gameLevelStr = "简单";
        int gameLevel = (int)(GameStatus.Instance.gameStatusData.GetNumberValue("GameLevel"));
        switch (gameLevel)
        {
            case 2:
                gameLevelStr = "普通";
                break;
            case 3:
                gameLevelStr = "困难";
                break;
            default:
                break;

        }

        double level = GameStatus.Instance.gameStatusData.GetNumberValue("level");
        gameLevelText.text = LocalizationManager.Instance.GetLocalizedValue("游戏难度") + " : " + LocalizationManager.Instance.GetLocalizedValue(gameLevelStr);
        levelText.text = LocalizationManager.Instance.GetLocalizedValue("完成关卡") + " : " + level.ToString("f0");
        // Example: level 4 on difficulty 2 gives 30 + 30 = 60 diamonds; the cast drops any
        // fraction.
        int lvDiamondNum = (int)(10 + level * 5);
        lvZText.text = "+ " + lvDiamondNum.ToString("f0");
        int diamondNum = gameLevel * 15;
        gameLevelZText.text = "+ " + diamondNum.ToString("f0");

        IAP.Instance.SetZuanShi(diamondNum + lvDiamondNum, "", false);
    }

}
