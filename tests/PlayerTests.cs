/*
 * Tests the player side of the game, each starting from Host.Boot. Each test builds the smallest
 * object set it needs by hand: a Rigidbody2D player with PlayerController, phone buttons and
 * tagged colliders. It drives them with frame steps, pointer calls and SendMessage trigger calls.
 * It then checks velocities, follow targets, GameStatus values, saved EncryptionManager entries
 * and which canvas panels are shown. Saved values are only read after Host.Reload.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using MoreMountains.NiceVibrations;
using Xunit;

public class PlayerTests
{
    static PlayerController Player()
    {
        // Rigidbody2D goes on first, so PlayerController is added to an object that already has
        // its body and a Player-tagged BoxCollider2D.
        var player = Host.Add<Rigidbody2D>("Player").gameObject;
        player.AddComponent<BoxCollider2D>().tag = "Player";
        return player.AddComponent<PlayerController>();
    }
    static PlayerControllerPhone Button(System.Action<PlayerControllerPhone> flag)
    {
        // The flag callback sets the one boolean (isJump, isFall, isRunEx or isSkill) that picks
        // the button's action, before any frame runs.
        var button = Host.Add<PlayerControllerPhone>("Button");
        flag(button);
        return button;
    }
    static Collider2D Tagged(string tag, Vector3 position)
    {
        // The object's name and tag are the same string; the collider is passed as the other party
        // in trigger messages.
        var c = Host.Add<BoxCollider2D>(tag);
        c.tag = tag;
        c.transform.position = position;
        return c;
    }

    [Fact]
    public void PhoneButtonsActOncePerPress()
    {
        Host.Boot();
        var body = Player().GetComponent<Rigidbody2D>();
        var jump = Button(b => b.isJump = true);
        var fall = Button(b => b.isFall = true);
        var sprint = Button(b => b.isRunEx = true);
        // One frame lets the player and buttons initialise before the first press.
        Host.Step();
        jump.OnPointerDown(null);
        Host.Step();
        Assert.True(body.velocity.y > 0);
        // Velocity is zeroed and another frame runs with no new press; it staying zero shows a
        // held press jumps once, not every frame.
        body.velocity = Vector2.zero;
        Host.Step();
        Assert.Equal(Vector2.zero, body.velocity);
        // OnPointerExit releases the button, so the next OnPointerDown counts as a fresh press and
        // jumps again.
        jump.OnPointerExit(null);
        jump.OnPointerDown(null);
        Host.Step();
        Assert.True(body.velocity.y > 0);
        // The fall button gives a negative y velocity, and the sprint button gives a positive x
        // velocity.
        fall.OnPointerDown(null);
        Host.Step();
        Assert.True(body.velocity.y < 0);
        sprint.OnPointerDown(null);
        Host.Step();
        Assert.True(body.velocity.x > 0);
    }

    [Fact]
    public void CompanionFollowsThePlayerAndChasesTheFartherEnemy()
    {
        Host.Boot();
        var controller = Player();
        var friendObj = Host.Add<AudioSource>("FlyFriend").gameObject;
        // The companion starts at x = 1, right of the player at the origin.
        friendObj.transform.position = new Vector3(1, 0, 0);
        var friend = friendObj.AddComponent<FlyFriend>();
        friend.follow = friendObj.AddComponent<FollowingPlayer>();
        friend.music = friendObj.AddComponent<AudioStatusBase>();
        friend.eye1 = new GameObject("eye1").transform;
        friend.eye2 = new GameObject("eye2").transform;
        controller.flyFriend = friend;
        // The near enemy is 1 unit from the companion and the far one is 5 units away; both are
        // reported through OnTriggerEnter2D.
        var near = Tagged("TriggerEnemy", new Vector3(1, 1, 0));
        var far = Tagged("TriggerEnemy", new Vector3(6, 0, 0));
        var farEnemy = far.gameObject.AddComponent<TriggerEnemyBase>();
        near.gameObject.AddComponent<TriggerEnemyBase>();
        friendObj.SendMessage("OnTriggerEnter2D", near);
        friendObj.SendMessage("OnTriggerEnter2D", far);
        Host.Step();
        Assert.Same(controller.transform, friend.follow.target);
        // With no skill used it follows the player, moves left from x = 1, and flips its scale and
        // eye1 to negative x to face that way.
        Assert.True(friendObj.transform.position.x < 1);
        Assert.True(friendObj.transform.localScale.x < 0 && friend.eye1.localScale.x < 0);

        // The isSkill button sends the companion after the farther enemy (x = 6) and starts its
        // AudioSource.
        var skill = Button(b => b.isSkill = true);
        Host.Step();
        skill.OnPointerDown(null);
        Host.Step();
        Assert.Same(far.transform, friend.follow.target);
        Assert.True(friendObj.GetComponent<AudioSource>().isPlaying);
        Host.Step();
        // Once it faces the enemy on its right, its scale, eye2's scale and eye1's right vector
        // all turn positive.
        Assert.True(friend.eye1.right.x > 0 && friendObj.transform.localScale.x > 0 && friend.eye2.localScale.x > 0);
        // A single 2.1 s step ends the chase, and the target goes back to the player.
        Host.Step(2.1f);
        Assert.Same(controller.transform, friend.follow.target);

        // Explore starts the same chase without the button; switching the enemy's type to EnemyOff
        // hands the companion back to the player.
        friend.Explore();
        Host.Step();
        Assert.Same(far.transform, friend.follow.target);
        farEnemy.type = TriggerEnemyType.EnemyOff;
        Host.Step();
        Assert.Same(controller.transform, friend.follow.target);

        // A chased enemy destroyed mid-chase hands the companion back to the player.
        farEnemy.type = TriggerEnemyType.EnemyOn;
        friend.Explore();
        Host.Step();
        Object.Destroy(far.gameObject);
        Host.Step();
        Assert.Same(controller.transform, friend.follow.target);
    }

    [Fact]
    public void EnemyKillsThePlayerOnceAndOffersARelive()
    {
        Host.Boot();
        // GameLevel 3 is set before the trigger's first frame; after that frame the radius is
        // checked to 4 decimals.
        Host.Status.SetNumberValue("GameLevel", 3);
        var trigger = Host.Add<CircleCollider2D>("DieTrigger").gameObject;
        trigger.AddComponent<PlayerDieTrigger>();
        Host.Step();
        Assert.Equal(0.65f, trigger.GetComponent<CircleCollider2D>().radius, 4);
        // A Wall-tagged collider leaves the player alive (status 1).
        trigger.SendMessage("OnTriggerEnter2D", Tagged("Wall", Vector3.zero));
        Assert.Equal(1, GameStatus.Instance.GetPlayerStatus());
        var enemy = Tagged("Enemy", Vector3.zero);
        // Enter and Stay both arrive from the same enemy, yet the death count saved is 1, so the
        // kill is counted once.
        trigger.SendMessage("OnTriggerEnter2D", enemy);
        trigger.SendMessage("OnTriggerStay2D", enemy);
        Assert.Equal(0, GameStatus.Instance.GetPlayerStatus());
        Host.Reload();
        Assert.Equal(1, GameStatus.Instance.GetPlayerDieNum());
        // After the death only the Relive panel is active on the canvas.
        Assert.Equal(new[] { "Relive" }, Host.Shown());
    }

    [Fact]
    public void SuicideKillsOnOKAndKeepsThePlayerOnNo()
    {
        Host.Boot();
        var suicide = Host.Add<Suicide>("Suicide");
        // Each GoToSuicide opens a SelectHint prompt; No leaves status 1, and Yes sets it to 0.
        suicide.GoToSuicide();
        Host.Answer(yes: false);
        Assert.Equal(1, GameStatus.Instance.GetPlayerStatus());
        suicide.GoToSuicide();
        Host.Answer(yes: true);
        Assert.Equal(0, GameStatus.Instance.GetPlayerStatus());
    }

    [Fact]
    public void CheckpointSavesAndGreetsOnlyTheFirstTime()
    {
        Host.Boot();
        var start = new GameObject("Start").transform;
        // Target and startTarget are the same start transform, so no checkpoint has been reached
        // yet.
        GameStatus.Instance.target = GameStatus.Instance.startTarget = start;
        // This ReliveButtonShow sees its first frame before any checkpoint and hides its button;
        // the one added at the end, after the checkpoint, shows it.
        var hidden = Host.Add<ReliveButtonShow>("Buttons");
        hidden.buttons.Add(new GameObject("relive"));
        var checkpoint = Host.Add<AudioSource>("Checkpoint").gameObject;
        checkpoint.transform.position = new Vector3(4, 5, 0);
        checkpoint.AddComponent<AudioStatusBase>();
        var relive = checkpoint.AddComponent<ReliveTarget>();
        relive.obj = new GameObject("flag");
        relive.obj.SetActive(false);
        Host.Step();
        Assert.False(hidden.buttons[0].activeSelf);

        var player = Player().GetComponent<BoxCollider2D>();
        // The player's collider entering turns on the flag, makes the checkpoint the respawn
        // target, fires a Selection haptic and plays the sound.
        checkpoint.SendMessage("OnTriggerEnter2D", player);
        Assert.True(relive.obj.activeSelf);
        Assert.Same(checkpoint.transform, GameStatus.Instance.target);
        Assert.Equal(HapticTypes.Selection, VibrateManager.Instance.lastVibration);
        Assert.True(checkpoint.GetComponent<AudioSource>().isPlaying);
        Host.Reload();
        // The checkpoint's y of 5 is saved under WaterGameScene0RelivePy.
        Assert.Equal(5, EncryptionManager.GetDouble("WaterGameScene0RelivePy", 0));

        // Clearing the last vibration and stopping the sound lets a second entry prove that
        // neither greeting repeats.
        VibrateManager.Instance.lastVibration = null;
        checkpoint.GetComponent<AudioSource>().Stop();
        checkpoint.SendMessage("OnTriggerEnter2D", player);
        Assert.Null(VibrateManager.Instance.lastVibration);
        Assert.False(checkpoint.GetComponent<AudioSource>().isPlaying);

        var shown = Host.Add<ReliveButtonShow>("Buttons");
        shown.buttons.Add(new GameObject("relive"));
        Host.Step();
        Assert.True(shown.buttons[0].activeSelf);
    }

    [Fact]
    public void ReliveByDiamondOnceOrByAnAdThatRewards()
    {
        Host.Boot();
        var player = Player().transform;
        GameStatus.Instance.target = new GameObject("Checkpoint").transform;
        GameStatus.Instance.target.position = new Vector3(3, 0, 0);
        // The player starts dead (status 0) with 24 recorded deaths, and the respawn target at (3,
        // 0, 0).
        GameStatus.Instance.SetPlayerDieNum(24);
        GameStatus.Instance.SetPlayerStatus(0);
        var button = Host.Panel("Relive").GetComponent<ReliveButton>();
        // The diamond relive moves the player to the target, revives it and hides every panel.
        button.ReliveDiamond();
        Assert.Equal(new Vector3(3, 0, 0), player.position);
        Assert.Equal(1, GameStatus.Instance.GetPlayerStatus());
        Assert.Empty(Host.Shown());

        GameStatus.Instance.SetPlayerStatus(0);
        // A second diamond relive and an unrewarded ad both leave the player dead; with
        // rewardForTest, ReliveAd revives it and the count drops from 26 to 6.
        button.ReliveDiamond();
        button.ReliveAd();
        Assert.Equal(0, GameStatus.Instance.GetPlayerStatus());
        Assert.Equal(26, GameStatus.Instance.GetPlayerDieNum());
        ADManager.Instance.rewardForTest = true;
        button.ReliveAd();
        Assert.Equal(1, GameStatus.Instance.GetPlayerStatus());
        Assert.Equal(6, GameStatus.Instance.GetPlayerDieNum());
    }

    static OverLayer OverLayer()
    {
        // Wires the four Text fields and the continue button that OverLayer writes to or toggles.
        var layer = Host.Add<OverLayer>("OverLayer");
        layer.dieText = Host.Add<Text>("die");
        layer.gameLevelText = Host.Add<Text>("gameLevel");
        layer.levelText = Host.Add<Text>("level");
        layer.rePlayText = Host.Add<Text>("replay");
        layer.continueButton = new GameObject("continue");
        return layer;
    }

    [Fact]
    public void LevelOverScreenShowsCountsAndContinues()
    {
        Host.Boot();
        Host.Status.SetNumberValue("level", 2);
        Host.Status.SetNumberValue("GameLevel", 2);
        // Counts are stored under the scene name plus the level index, here 2.
        EncryptionManager.SetDouble("WaterGameScene2DieNum", 3);
        EncryptionManager.SetDouble("WaterGameScene2RePlayerNum", 1);
        var layer = OverLayer();
        Host.Step();
        Assert.Equal("Deaths : 3", layer.dieText.text);
        Assert.Equal("Replays : 1", layer.rePlayText.text);
        Assert.Equal("Difficulty : Normal", layer.gameLevelText.text);
        // With level 2 stored, the screen reports 3 levels completed, and GameLevel 2 reads as
        // Normal.
        Assert.Equal("Levels completed : 3", layer.levelText.text);
        // Switching to GameScene first makes the later change to WaterGameScene observable.
        SceneManager.LoadScene("GameScene");
        // Return moves the level on from 2 to 3 and loads WaterGameScene.
        Host.Press(KeyCode.Return);
        Assert.Equal(3, Host.Status.GetNumberValue("level"));
        Assert.Equal("WaterGameScene", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void LastLevelHidesContinueAndReturnsToTheStart()
    {
        Host.Boot();
        // maxLevel - 1 is the last level, so continue is hidden and Return leaves the level
        // unchanged.
        Host.Status.SetNumberValue("level", GameStatus.Instance.maxLevel - 1);
        var layer = OverLayer();
        Host.Step();
        Assert.False(layer.continueButton.activeSelf);
        SceneManager.LoadScene("GameScene");
        Host.Press(KeyCode.Return);
        Assert.Equal(GameStatus.Instance.maxLevel - 1, Host.Status.GetNumberValue("level"));
        Assert.Equal("WaterGameScene", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void ResultScreenPaysLevelAndDifficultyDiamonds()
    {
        Host.Boot();
        // Level 4 with GameLevel 2 pays 30 for the level plus 30 for difficulty, saving 60
        // diamonds in zuanShi.
        Host.Status.SetNumberValue("level", 4);
        Host.Status.SetNumberValue("GameLevel", 2);
        var layer = Host.Add<OverLayer2>("OverLayer2");
        layer.gameLevelText = Host.Add<Text>("gameLevel");
        layer.levelText = Host.Add<Text>("level");
        layer.lvZText = Host.Add<Text>("lvZ");
        layer.gameLevelZText = Host.Add<Text>("gameLevelZ");
        Host.Step();
        Assert.Equal("+ 30", layer.lvZText.text);
        Assert.Equal("+ 30", layer.gameLevelZText.text);
        Host.Reload();
        Assert.Equal(60, EncryptionManager.GetDouble("zuanShi", 0));
        Assert.Empty(Host.Shown());
    }

    [Fact]
    public void ReplayResetsBoxesOnOKAndColoursChange()
    {
        Host.Boot();
        var boxes = Host.Add<BoxListGenerate>("Boxes");
        // Three boxes are made from the prefab path; box 2's generated position is kept to compare
        // after the replay.
        boxes.objPath = "Prefabs/WaterDrop";
        boxes.num = 3;
        var replay = Host.Add<RePlayGame>("Replay");
        replay.generarte = boxes;
        Host.Step();
        var box = boxes.objList[2].transform;
        var point = box.position;
        box.position = new Vector3(9, 9, 0);
        replay.RePlayer();
        // Answering No leaves the moved box where it is; Yes returns it to its generated position
        // and saves a replay count of 1.
        Host.Answer(yes: false);
        Assert.Equal(new Vector3(9, 9, 0), box.position);
        replay.RePlayer();
        Host.Answer(yes: true);
        Assert.Equal(point, box.position);
        Host.Reload();
        Assert.Equal(1, EncryptionManager.GetDouble("WaterGameScene0RePlayerNum", 0));

        var colours = Host.Add<ReSetColor>("Colours");
        colours.generarte = boxes;
        foreach (var b in boxes.objList)
        {
            b.AddComponent<SpriteRenderer>();
            b.AddComponent<RandomColor>();
        }
        // Reset gives every box's SpriteRenderer a colour other than opaque white.
        colours.Reset();
        Assert.All(boxes.objList, b => Assert.NotEqual(new Color(1, 1, 1, 1), b.GetComponent<SpriteRenderer>().color));
    }
}
