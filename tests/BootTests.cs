using System;
using System.IO;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using GallaTec;
using GameLib;
using Xunit;

public class BootTests
{
    [Fact]
    public void BootCreatesRootsDataSlotsAndDailyRewards()
    {
        var main = Host.Boot(beforeBoot: () =>
        {
            Host.Reload();
            Utils.SaveNewDay("WinLevelReward2");
            EncryptionManager.SetDouble("WinLevelReward3", DateTime.Today.AddDays(-1).ToOADate());
            EncryptionManager.Save();
        });
        Assert.Equal("MainGameObject", main.name);
        Assert.Equal("MainCanvas(Clone)", GameObjManager.Instance.canvas.name);
        foreach (var slot in new[] { "Scale2D", "WinLevelReward", "SelectLevelData", "TouchStatus", "IsJump", "levelData", "GameStatus" })
        {
            Assert.NotNull(DataManager.Instance.getData(slot));
        }
        Assert.Equal("WaterGameScene", GameBaseStatus.Instance.GetStartSceneName());
        Assert.NotNull(main.GetComponentInChildren<SteamManager>());
        var reward = DataManager.Instance.getData("WinLevelReward");
        Assert.Equal(1, reward.GetNumberValue("level2"));
        Assert.Equal(0, reward.GetNumberValue("level3"));

        // A second InitGame in the same process only refreshes the scale.
        var data = DataManager.Instance;
        Screen.width = 2160;
        new GameObject("InitGame").AddComponent<InitGame>();
        Screen.width = 1080;
        Assert.Same(data, DataManager.Instance);
        Assert.Equal(2, data.getData("Scale2D").GetNumberValue("scale"), 3);
    }

    [Fact]
    public void PhoneBootKeepsTheWebViewAndLoadsNoSteam()
    {
        var main = Host.Boot(RuntimePlatform.Android);
        Assert.Same(main.GetComponent<WebViewObject>(), WebViewManager.view);
        Assert.Null(main.GetComponentInChildren<SteamManager>());
    }

    [Fact]
    public void BackKeyOpensAndClosesTheMainMenu()
    {
        Host.Boot();
        Host.Press(KeyCode.Escape);
        Assert.Equal(new[] { "MainMenu" }, Host.Shown());
        Host.Press(KeyCode.Escape);
        Assert.Empty(Host.Shown());
        Assert.False(UIController.Instance.PopTop());
    }

    [Fact]
    public void QuitAndPauseSaveThePlayerPositionEncrypted()
    {
        var main = Host.Boot();
        var player = new GameObject("Player");
        player.transform.position = new Vector3(1, 2, 3);
        main.SendMessage("OnApplicationQuit");
        player.transform.position = new Vector3(5, 6, 7);
        main.SendMessage("OnApplicationPause", false);
        Host.Reload();
        Assert.Equal(1, EncryptionManager.GetDouble("WaterGameScene0PlayerPx", 0));
        Assert.Equal(3, EncryptionManager.GetDouble("WaterGameScene0PlayerPz", 0));
        main.SendMessage("OnApplicationPause", true);
        Host.Reload();
        Assert.Equal(6, EncryptionManager.GetDouble("WaterGameScene0PlayerPy", 0));
        string onDisk = Encoding.UTF8.GetString(File.ReadAllBytes(Path.Combine(Application.persistentDataPath, "save.dat")));
        Assert.DoesNotContain("PlayerPx", onDisk);
    }

    [Fact]
    public void SteamIsNotInitializedWithoutAClient()
    {
        Host.Boot();
        Assert.False(SteamManager.Initialized);
    }

    [Fact]
    public void DataBaseBindingReportsChangesUntilUnbound()
    {
        var data = new DataBase();
        data.SetNumberValue("a", 1);
        int calls = 0;
        Action<DataBase> listener = d =>
        {
            calls++;
            Assert.Equal(calls == 1, d.initBind);
            Assert.Equal(calls == 2, d.ChangeDic.ContainsKey("b"));
        };
        data.Bind(listener);
        data.SetNumberValue("b", 2);
        data.Unbind(listener);
        data.SetNumberValue("b", 3);
        Assert.Equal(2, calls);
        Assert.Same(data.GetDataValue("child"), data.GetDataValue("child"));
    }

    [Fact]
    public void DayStampsMakeANewDayOnlyOnceADay()
    {
        Host.Boot();
        Assert.True(Utils.IsNewDay("stamp"));
        Utils.SaveNewDay("stamp");
        Assert.False(Utils.IsNewDay("stamp"));
        EncryptionManager.SetDouble("stamp", DateTime.Today.AddDays(-1).ToOADate());
        Assert.True(Utils.IsNewDay("stamp"));
    }

    [Fact]
    public void PanelStackPopsByNameAndIgnoresPanelsNotShown()
    {
        Host.Boot();
        UIController.Instance.Push("MainMenu");
        UIController.Instance.Push("SangDian");
        UIController.Instance.Pop("Relive");
        UIController.Instance.Pop("MainMenu");
        Assert.Equal(new[] { "SangDian" }, Host.Shown());
        Assert.True(UIController.Instance.PopTop());
        Assert.Empty(Host.Shown());
    }

    [Fact]
    public void PoolReusesRecycledObjects()
    {
        var main = Host.Boot();
        var first = GameObjManager.Instance.GetGameObj("UIPrefabs/MainMenu", GameObjManager.Instance.canvas);
        GameObjManager.Instance.RecycleObj(first);
        Assert.False(first.activeSelf);
        Assert.Same(main.transform, first.transform.parent);
        Assert.Same(first, GameObjManager.Instance.GetGameObj("UIPrefabs/MainMenu", GameObjManager.Instance.canvas));
        Assert.NotSame(first, GameObjManager.Instance.GetGameObj("UIPrefabs/MainMenu", GameObjManager.Instance.canvas));
    }
}
