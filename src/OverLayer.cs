/*
 * Fills the end-of-level panel. The completed level shown is the stored level plus one, and death
 * and replay counts are read from encrypted storage under the save-start key plus the stored
 * level. Difficulty 2 and 3 get their own localized names, and any other value keeps the default.
 * Pressing Return starts the next level while the continue button is shown; otherwise it closes
 * the OverLayerEx layer and returns to the start scene.
 */
using UnityEngine;
using GallaTec;
using UnityEngine.UI;

public class OverLayer : MonoBehaviour
{
    public Text dieText;
    public Text gameLevelText;
    public Text levelText;
    public Text rePlayText;
    public Text lvZText;
    public Text gameLevelZText;
    public GameObject continueButton;
    // Start is called before the first frame update
    void Start()
    {
        double level = GameStatus.Instance.gameStatusData.GetNumberValue("level") + 1;
        // The continue button is hidden once the completed level reaches GameStatus.maxLevel.
        if(level >= GameStatus.Instance.maxLevel)
        {
            continueButton.SetActive(false);
        }
        string key = GameStatus.Instance.GetSaveStartKey() + (level - 1).ToString("f0");
        dieText.text = LocalizationManager.Instance.GetLocalizedValue("死亡次数") + " : " + EncryptionManager.GetInt(key + "DieNum", 0);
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
        gameLevelText.text = LocalizationManager.Instance.GetLocalizedValue("游戏难度") + " : " + LocalizationManager.Instance.GetLocalizedValue(gameLevelStr);


        rePlayText.text = LocalizationManager.Instance.GetLocalizedValue("重新玩次数") + " : " + EncryptionManager.GetInt(key + "RePlayerNum", 0);
        levelText.text = LocalizationManager.Instance.GetLocalizedValue("完成关卡") + " : " + level.ToString("f0");

        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Return))
        {

            if (continueButton.activeSelf == true)
            {
                // This is one more than the completed level shown: stored level 3 displays 4 and
                // passes 5.
                int count = (int)(GameStatus.Instance.gameStatusData.GetNumberValue("level") + 2);

                GameStatus.Instance.StartGame(count, false);
            }
            else
            {
                UIController.Instance.Pop("OverLayerEx");
                Utils.GoToScene(GameBaseStatus.Instance.GetStartSceneName());
            }
        }
    }
}
