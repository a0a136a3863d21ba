using UnityEngine;

namespace GallaTec
{
    /// <summary>
    /// Registers "levelData": how many puzzle forms are free, and the saved unlock-all purchases.
    /// </summary>
    public class GameBaseDataManager : Singleton<GameBaseDataManager>
    {
        public GameBaseDataManager()
        {
            DataBase levelData = DataManager.Instance.addData("levelData", null);
            levelData.SetNumberValue("freeForm", 3);
            levelData.SetNumberValue("ipaAllForm", EncryptionManager.GetDouble("ipaAllForm", 0));
            levelData.SetNumberValue("ipaAllLevel", EncryptionManager.GetDouble("ipaAllLevel", 0));
        }
        public string GetBaseStoreUrl()
        {
            return "market://details?id=" + Application.identifier;
        }
    }
}
