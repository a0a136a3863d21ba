/*
 * Sets up the global game systems once per process; on later loads it only refreshes Scale2D. The
 * first Awake creates the persistent MainGameObject and MainCanvas and hands them to
 * GameObjManager. It then initialises the data, status, UI, audio, platform, purchase and ad
 * managers in a fixed order.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using GallaTec;
using GameLib;

public class InitGame : MonoBehaviour
{
    /// <summary>
    /// These flags are static, so they survive scene reloads and every later InitGame skips setup.
    /// </summary>
    private static bool isInit;
    private static bool isSend;
    void Awake()
    {

        if (isInit)
        {
            Scale2D.Update();
        }
        else
        {
            BuglyManager.Init();
            
            isInit = true;
            EncryptionManager.Init("YOUR_ENCRYPTION_KEY", "YOUR_ENCRYPTION_IV");
            DataManager.Init();
            DataManager dm = DataManager.Instance;
            GameObject res = Instantiate(Resources.Load<GameObject>("Prefabs/MainGameObject"));
            MainGameObj main = res.GetComponent<MainGameObj>();
            Utils.RemoveCloneStr(res);
            // Both created roots are marked DontDestroyOnLoad, so they persist across scenes.
            DontDestroyOnLoad(res);
            GameObject mc = Instantiate(Resources.Load<GameObject>("UIPrefabs/MainCanvas"));
            DontDestroyOnLoad(mc);
            GameObjManager.Init(res.transform, mc.GetComponent<RectTransform>());
            Timer.Instance = res.AddComponent<Timer>();
            GameBaseDataManager.Init();
            NativeSocialShareManager.Instance = res.GetComponent<NativeSocialShareManager>();

            // Data groups are registered after DataManager.Init; WinLevelReward is read back in
            // the level loop below.
            dm.addData("Scale2D", null);
            dm.addData("WinLevelReward", null);
            dm.addData("SelectLevelData", null);

            GameBaseStatus.Init();
            GravityManager.Init();
            GameStatus.Init();
            
            VibrateManager.Init();

            //解锁的关卡初始化
            for (int i = 1; i <= GameStatus.Instance.maxLevel; i++)
            {
                // Runs after GameStatus.Init, which supplies maxLevel. With maxLevel 3, keys
                // WinLevelReward1 to WinLevelReward3 are checked, and each one not reporting a new
                // day sets its levelN entry to 1.
                if (!Utils.IsNewDay("WinLevelReward" + i))
                {
                    DataManager.Instance.getData("WinLevelReward").SetNumberValue("level" + i, 1);
                }
            }
            
            //设置触摸区域
            dm.addData("TouchStatus", null);
            IconManager.Init();
            Scale2D.Init();
            UIController.Init();
            dm.addData("IsJump", null);
            AudioManager.Init(res);
            
            GuideManager.Init();
            HintManager.Init();
            GameStatus.Instance.SetStartScene("WaterGameScene");
            GameBaseStatus.Instance.SetRunSceneName("WaterGameScene");
            
            // Desktop builds get a SteamManager under the persistent root; phones instead hand the
            // root's WebViewObject to WebViewManager.
            if (!Utils.IsPhone())
            {
                Instantiate(Resources.Load<GameObject>("Prefabs/SteamManager"), res.transform);
            }
            else
            {
                WebViewManager.Init(res.GetComponent<WebViewObject>());
            }

            // IAP.Instance.Finish is passed as the purchase callback.
            IAPManager.Init(IAP.Instance.Finish);

            ADManager.Init();

            FireBaseManager.Init();
        }
        
    }
    private void Start()
    {
        if (!isSend)
        {
            isSend = true;
        }
    }
}
