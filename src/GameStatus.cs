using UnityEngine;
using GallaTec;

/// <summary>
/// The player's progress: diamonds, the zero-based "level" and the difficulty "GameLevel", kept in the
/// "GameStatus" data and saved through EncryptionManager, with per-level counts saved under the start
/// scene's key.
/// </summary>
public class GameStatus : Singleton<GameStatus>
{
    public DataBase gameStatusData;
    public int maxLevel = 10;
    /// <summary>
    /// The checkpoint the player revives at, and the level's start point.
    /// </summary>
    public Transform target;
    public Transform startTarget;
    public float playTime;
    int playerStatus = 1;

    public GameStatus()
    {
        gameStatusData = DataManager.Instance.addData("GameStatus", null);
        gameStatusData.SetNumberValue("zuanShi", EncryptionManager.GetDouble("zuanShi", 0));
        gameStatusData.SetNumberValue("level", EncryptionManager.GetDouble("level", 0));
        gameStatusData.SetNumberValue("GameLevel", EncryptionManager.GetDouble("GameLevel", 1));
    }
    public void SetStartScene(string name)
    {
        GameBaseStatus.Instance.SetStartScene(name);
    }
    public string GetSaveStartKey()
    {
        return GameBaseStatus.Instance.GetStartSceneName();
    }
    string GetLevelKey()
    {
        return GetSaveStartKey() + gameStatusData.GetNumberValue("level").ToString("f0");
    }
    public int GetPlayerStatus()
    {
        return playerStatus;
    }
    /// <summary>
    /// 1 is alive, 0 dead; dying counts one more death for the level and offers a relive.
    /// </summary>
    public void SetPlayerStatus(int status)
    {
        playerStatus = status;
        if (status == 0)
        {
            SetPlayerDieNum(GetPlayerDieNum() + 1);
            UIController.Instance.Push("Relive");
        }
    }
    public int GetPlayerDieNum()
    {
        return EncryptionManager.GetInt(GetLevelKey() + "DieNum", 0);
    }
    public void SetPlayerDieNum(int num)
    {
        EncryptionManager.SetDouble(GetLevelKey() + "DieNum", num);
        EncryptionManager.Save();
    }
    public void RelivePlayer()
    {
        GameObject.Find("Player").transform.position = target.position;
        playerStatus = 1;
        UIController.Instance.Pop("Relive");
    }
    public void SavePlayerPosition()
    {
        GameObject player = GameObject.Find("Player");
        if (player == null)
        {
            return;
        }
        string key = GetLevelKey();
        EncryptionManager.SetDouble(key + "PlayerPx", player.transform.position.x);
        EncryptionManager.SetDouble(key + "PlayerPy", player.transform.position.y);
        EncryptionManager.SetDouble(key + "PlayerPz", player.transform.position.z);
        EncryptionManager.Save();
    }
    /// <summary>
    /// Setting 0 restarts the level's play time, which counts as one more replay.
    /// </summary>
    public void SetPlayTime(float time)
    {
        playTime = time;
        if (time == 0)
        {
            string key = GetLevelKey() + "RePlayerNum";
            EncryptionManager.SetDouble(key, EncryptionManager.GetInt(key, 0) + 1);
            EncryptionManager.Save();
        }
    }
    /// <summary>
    /// Stores the one-based level as the zero-based "level" and loads the run scene.
    /// </summary>
    public void StartGame(int level, bool isNew)
    {
        gameStatusData.SetNumberValue("level", level - 1);
        EncryptionManager.SetDouble("level", level - 1);
        EncryptionManager.Save();
        Utils.GoToScene(GameBaseStatus.Instance.GetRunSceneName());
    }
}
