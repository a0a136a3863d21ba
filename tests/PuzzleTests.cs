/*
 * Tests the puzzle screens. The first test builds a SetLevel layout by hand and checks image
 * fitting, form icons with locks and highlight colours, and the slider-driven cell count. It also
 * checks StartGame: a free form goes straight to GameScene, while a locked one asks first and
 * needs a rewarded ad. Further tests cover how piece groups save and restore their place, and the
 * looping loading animation.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class PuzzleTests
{
    /// <summary>
    /// Adds a RectTransform with the given size; width and height default to 0.
    /// </summary>
    static RectTransform Rect(string name, Transform parent, float w = 0, float h = 0)
    {
        var rect = Host.Add<RectTransform>(name, parent);
        rect.sizeDelta = new Vector2(w, h);
        return rect;
    }

    [Fact]
    public void LevelSetupLaysOutFormsAndCellsAndStartsFreeOrRewardedForms()
    {
        Host.Boot();
        // Level "1" is chosen in SelectLevelData before SetLevel's first frame.
        DataManager.Instance.getData("SelectLevelData").SetStringValue("Level", "1");
        var setLevel = Host.Add<AudioSource>("SetLevel").gameObject.AddComponent<SetLevel>();
        setLevel.gameObject.AddComponent<AudioStatusBase>();
        var image = Rect("Image", Rect("ImageBase", setLevel.transform, 500, 500));
        image.gameObject.AddComponent<Image>();
        setLevel.scrollViewContent = Rect("Content", null);
        setLevel.scrollViewContent.gameObject.AddComponent<GridLayoutGroup>();
        setLevel.cellTarget = Rect("Cells", null);
        setLevel.slider = Host.Add<Slider>("Slider");
        // Each slider change calls changeNum(true), which updates the visible cells, the count
        // label and the sound.
        setLevel.slider.onValueChanged.AddListener(v => setLevel.changeNum(true));
        setLevel.numText = Host.Add<Text>("Count");
        Host.Step();

        // The 800x600 image fits its 500-wide frame: 5 / 8.
        Assert.Equal(new Vector3(0.625f, 0.625f, 1), image.localScale);
        var icons = setLevel.scrollViewContent.Cast<Transform>().Select(t => t.GetComponent<Icon>()).ToArray();
        Assert.Equal(12, icons.Length);
        // The first three of the twelve icons are free; every icon from index 3 on shows its Lock.
        Assert.Equal(new[] { false, false, false, true }, icons.Take(4).Select(i => i.transform.Find("Lock").gameObject.activeSelf));
        Assert.True(icons.Skip(3).All(i => i.transform.Find("Lock").gameObject.activeSelf));
        // The selected icon is white and the others are 0.7 grey.
        Assert.Equal(new Color(1, 1, 1, 1), icons[0].GetComponent<Image>().color);
        Assert.Equal(new Color(0.7f, 0.7f, 0.7f, 1), icons[1].GetComponent<Image>().color);
        int Cells() => setLevel.cellTarget.Cast<Transform>().Count(t => t.gameObject.activeSelf);
        // Either starting count is accepted, but the label must always equal the number of active
        // cells.
        Assert.Contains(setLevel.numText.text, new[] { "4", "12" });
        Assert.Equal(setLevel.numText.text, Cells().ToString());
        Assert.False(setLevel.GetComponent<AudioSource>().isPlaying);

        int few = Cells();
        // A slider value of 1 shows more cells and plays the sound that setup left silent.
        setLevel.slider.value = 1;
        Assert.True(Cells() > few);
        Assert.Equal(setLevel.numText.text, Cells().ToString());
        Assert.True(setLevel.GetComponent<AudioSource>().isPlaying);

        // Clicking a locked icon still selects it and turns icon 0 grey.
        icons[5].OnPointerClick(null);
        Assert.Equal(new Color(1, 1, 1, 1), icons[5].GetComponent<Image>().color);
        Assert.Equal(new Color(0.7f, 0.7f, 0.7f, 1), icons[0].GetComponent<Image>().color);
        Assert.Equal(setLevel.numText.text, Cells().ToString());
        SceneManager.LoadScene("WaterGameScene");
        // With the prompt accepted but no ad reward, the locked form does not start.
        setLevel.StartGame();
        Host.Answer(yes: true);
        Assert.Equal("WaterGameScene", SceneManager.GetActiveScene().name);
        ADManager.Instance.rewardForTest = true;
        setLevel.StartGame();
        Host.Answer(yes: true);
        Assert.Equal("GameScene", SceneManager.GetActiveScene().name);
        var selected = DataManager.Instance.getData("SelectLevelData");
        // The rewarded start records form 5 and a 9-row grid whose numX times 9 equals the active
        // cells.
        Assert.Equal(5, selected.GetNumberValue("form"));
        Assert.Equal(9, selected.GetNumberValue("numY"));
        Assert.Equal(Cells(), selected.GetNumberValue("numX") * 9);

        ADManager.Instance.rewardForTest = false;
        SceneManager.LoadScene("WaterGameScene");
        // Free icon 1 starts with no prompt and records form 1.
        icons[1].OnPointerClick(null);
        setLevel.StartGame();
        Assert.Equal("GameScene", SceneManager.GetActiveScene().name);
        Assert.Equal(1, selected.GetNumberValue("form"));

        // Setting ipaAllForm unlocks every icon, with no frame step in between.
        DataManager.Instance.getData("levelData").SetNumberValue("ipaAllForm", 1);
        Assert.True(icons.All(i => !i.transform.Find("Lock").gameObject.activeSelf));
    }

    [Fact]
    public void PieceGroupsSaveAndRestoreTheirPlace()
    {
        Host.Boot();
        var parent = new GameObject("Groups").transform;
        Host.Add<PuzzleGameCellGroup>("First", parent);
        var group = Host.Add<PuzzleGameCellGroup>("Second", parent);
        string id = group.Init();
        // Each Init call returns a new id, and the id round-trips through Guid parsing unchanged.
        Assert.NotEqual(id, group.Init());
        Assert.Equal(group.puzzleCellGroupData.groupId, System.Guid.Parse(group.puzzleCellGroupData.groupId).ToString());
        group.transform.position = new Vector3(1, 2, 3);
        group.ReadySave();
        // ReadySave records sibling index 1 (the second child) and the position as an x, y, z
        // array.
        Assert.Equal(1, group.puzzleCellGroupData.siblingIndex);
        Assert.Equal(new[] { 1f, 2f, 3f }, group.puzzleCellGroupData.position);
        var moved = Host.Add<PuzzleGameCellGroup>("Moved");
        // Reset on a different group puts it at the saved position.
        moved.Reset(group.puzzleCellGroupData);
        Assert.Equal(new Vector3(1, 2, 3), moved.transform.position);
        moved.AddCell(new GameObject("cell"));
        Assert.Single(moved.cells);
    }

    [Fact]
    public void LoadingAnimationTogglesOneObjectEveryStepAndWraps()
    {
        Host.Boot();
        var loading = Host.Add<PuzzleLoading>("Loading");
        loading.puzzles = new[] { new GameObject("a"), new GameObject("b") };
        // With steps of 0.6, 0.1, 0.65 and 0.65 s: a is on at 0.6 s and off at 0.7 s, b is off at
        // 1.35 s, and at 2.0 s a is on again while b stays off.
        Host.Step(0.6f);
        Assert.True(loading.puzzles[0].activeSelf);
        Host.Step(0.1f);
        Assert.False(loading.puzzles[0].activeSelf);
        Host.Step(0.65f);
        Assert.False(loading.puzzles[1].activeSelf);
        Host.Step(0.65f);
        Assert.True(loading.puzzles[0].activeSelf);
        Assert.False(loading.puzzles[1].activeSelf);
    }
}
