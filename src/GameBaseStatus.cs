namespace GallaTec
{
    /// <summary>
    /// The names of the start scene and of the scene a level runs in.
    /// </summary>
    public class GameBaseStatus : Singleton<GameBaseStatus>
    {
        string startSceneName;
        string runSceneName;
        public void SetStartScene(string name)
        {
            startSceneName = name;
        }
        public string GetStartSceneName()
        {
            return startSceneName;
        }
        public void SetRunSceneName(string name)
        {
            runSceneName = name;
        }
        public string GetRunSceneName()
        {
            return runSceneName;
        }
    }
}
