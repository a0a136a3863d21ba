using UnityEngine;

namespace GallaTec
{
    public class ScoreTheGameManager
    {
        static ScoreTheGameManager instance;
        public static ScoreTheGameManager Instance => instance ??= new ScoreTheGameManager();
        /// <summary>
        /// Opens the game's store page, where it can be scored.
        /// </summary>
        public void GoToStoreScore()
        {
            Application.OpenURL(GameBaseDataManager.Instance.GetBaseStoreUrl());
        }
    }
}
