using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using GallaTec;
using Xunit;

public class FountainTests
{
    [Fact]
    public void FountainSpraysPooledDropsScaledByPressure()
    {
        var main = Host.Boot();
        var fountain = Host.Add<AudioSource>("Fountain").gameObject.AddComponent<Fountain>();
        fountain.audioC = fountain.gameObject.AddComponent<AudioStatusBase>();
        fountain.particle = fountain.gameObject.AddComponent<ParticleSystem>();
        var main0 = fountain.particle.main;
        main0.startSpeed = 10;
        var emission0 = fountain.particle.emission;
        emission0.rateOverTime = 20;
        fountain.target = new GameObject("Target").transform;
        fountain.target.position = new Vector3(2, 3, 0);
        fountain.objPath = "Prefabs/WaterDrop";
        fountain.randomForce = 0;
        fountain.maxTime = 0.05f;
        Input.touches = new[] { new Touch { position = new Vector2(100, 100), pressure = 3 } };
        Host.Step();

        fountain.OnPointerDown(new PointerEventData { position = new Vector2(100, 100) });
        Assert.True(fountain.particle.isPlaying && fountain.GetComponent<AudioSource>().isPlaying);
        Rigidbody[] Drops() => fountain.target.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.GetComponent<Rigidbody>()).ToArray();
        Host.Step();
        var first = Drops().Single();
        Assert.Equal(new Vector3(2, 3, 0), first.transform.position);
        // Force 50 + (3 - 1) x 10 = 70 over one 0.02 s step.
        Assert.Equal(1.4f, first.velocity.y, 4);
        Host.Step();
        Host.Step();
        Assert.Equal(2, Drops().Length);
        Assert.Equal(13, fountain.particle.main.startSpeed.constantMax, 4);
        Assert.Equal(32, fountain.particle.emission.rateOverTime.constantMax, 4);

        Input.touches = new[] { new Touch { position = new Vector2(100, 100), pressure = 0.5f } };
        Host.Step(0.05f);
        Assert.Equal(0.5f, Drops().Last().velocity.y, 4);
        Input.touches = new[] { new Touch { position = new Vector2(100, 100), pressure = 9 } };
        Host.Step(0.05f);
        Assert.Equal(1.8f, Drops().Last().velocity.y, 4);

        fountain.OnPointerUp(null);
        Assert.False(fountain.particle.isPlaying || fountain.GetComponent<AudioSource>().isPlaying);
        Host.Step(2.1f);
        Assert.Empty(Drops());
        Assert.Same(main.transform, first.transform.parent);
        int made = GameObject.all.Count(g => g.name == "WaterDrop");
        fountain.OnPointerDown(new PointerEventData());
        Host.Step();
        Assert.Single(Drops());
        Assert.Equal(made, GameObject.all.Count(g => g.name == "WaterDrop"));
    }

    [Fact]
    public void MagicCellBindsThroughTheTimerAndFollowsItsLevel()
    {
        Host.Boot();
        var data = Host.Status.GetDataValue("zuanShi2");
        data.SetNumberValue("attackNum", 5);
        var cell = Host.Add<MofaCell>("Mofa");
        cell.index = 2;
        cell.obj = new GameObject("shown");
        Timer.Instance.enabled = false;
        Host.Step();
        Assert.True(cell.obj.activeSelf);
        Timer.Instance.enabled = true;
        Host.Step();
        Assert.False(cell.obj.activeSelf);
        data.SetNumberValue("level", 1);
        Assert.True(cell.obj.activeSelf);

        var attack = typeof(MofaCell).GetField("attack", BindingFlags.NonPublic | BindingFlags.Instance);
        Assert.Equal(5.0, attack.GetValue(cell));
        data.SetNumberValue("attackNum", 7);
        Assert.Equal(7.0, attack.GetValue(cell));
        attack.SetValue(cell, 0.0);
        data.SetNumberValue("level", 0);
        Assert.Equal(0.0, attack.GetValue(cell));
        Assert.False(cell.obj.activeSelf);
    }

    [Fact]
    public void WaterCellReplaysItsAnimationsWhileOwned()
    {
        Host.Boot();
        var cell = Host.Add<SpriteRenderer>("ShuiHu").gameObject.AddComponent<ShuiHuCell>();
        cell.sprite = cell.GetComponent<SpriteRenderer>();
        cell.anim = Host.Add<Animation>("anim");
        cell.anim2 = Host.Add<Animation>("anim2");
        cell.anim.clipName = cell.anim2.clipName = "Rotation";
        cell.anim.length = cell.anim2.length = 0.5f;
        cell.Init(1);
        var data = Host.Status.GetDataValue("jinBi1");
        data.SetNumberValue("level", 0.05);
        Host.Step();
        Assert.False(cell.anim.IsPlaying("Rotation"));
        data.SetNumberValue("level", 1);
        Host.Step();
        Assert.True(cell.anim.IsPlaying("Rotation") && cell.anim2.IsPlaying("Rotation"));
        Host.Step(0.6f);
        Assert.True(cell.anim.IsPlaying("Rotation") && cell.anim2.IsPlaying("Rotation"));
        data.SetNumberValue("level", 0);
        Host.Step(0.6f);
        Assert.False(cell.anim.IsPlaying("Rotation"));
    }

    static string Printed(Action action)
    {
        var output = new StringWriter();
        var console = Console.Out;
        Console.SetOut(output);
        action();
        Console.SetOut(console);
        return output.ToString();
    }

    [Fact]
    public void ShareOpensTheStoreOffPhones()
    {
        Host.Boot();
        var share = Host.Add<Share>("Share");
        Assert.Contains("OpenURL market://details?id=" + Application.identifier, Printed(() => share.ShareGame()));
    }

    [Fact]
    public void ShareOnPhonesCapturesTheBoundsAndSharesThePicture()
    {
        Host.Boot(RuntimePlatform.Android);
        var share = Host.Add<Share>("Share");
        share.screenshotCamera = Host.Add<Camera>("ShareCamera");
        share.screenshotCamera.gameObject.SetActive(false);
        share.Bounds = Host.Add<BoxCollider2D>("Bounds");
        share.Bounds.size = new Vector2(40.96f, 10);
        share.logo = new GameObject("Logo");
        string printed = Printed(() => share.ShareGame());
        Assert.Equal(2048, ScreenshotController.Instance.lastRect.width, 1);
        Assert.Equal(500, ScreenshotController.Instance.lastRect.height, 1);
        Assert.Contains("Share Scan the QR code to download the game " + Application.persistentDataPath + "/share.png", printed);
        Assert.Equal("Shared", Host.Panel("shareHint").GetComponent<Text>().text);
        Assert.False(share.logo.activeSelf || share.screenshotCamera.gameObject.activeSelf);

        Assert.Contains("Share market://details?id=", Printed(() => share.ShareGame(true)));
        ScreenshotController.Instance.lastRect = default;
        share.ShareGame();
        Assert.Equal(2048, ScreenshotController.Instance.lastRect.width, 1);
    }
}
