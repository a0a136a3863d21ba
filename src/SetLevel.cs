/*
 * Level setup screen: shows the chosen level's image scaled to its frame, a scrollable row of
 * shape icons, and a preview grid of puzzle pieces over the image. Start loads the image and
 * icons, selects the first icon and resets the slider. Picking an icon sets form and rebuilds the
 * preview; changeNum turns the slider value into square cell counts and rebuilds it too. StartGame
 * either prompts to unlock a locked shape or stores numX, numY and form in SelectLevelData and
 * loads GameScene.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GallaTec;
using DG.Tweening;
using UnityEngine.UI;

public class SetLevel : MonoBehaviour
{
    public RectTransform scrollViewContent;
    public RectTransform cellTarget;

    public Slider slider;
    /// <summary>
    /// Number of shape icons created; each gets the key "form" plus its index.
    /// </summary>
    public int formNum = 12;
    private AudioStatusBase audioManager;

    string formName;
    /// <summary>
    /// Range for the cell count on the image's shorter side.
    /// </summary>
    public int minNum = 2;
    public int maxNum = 9;

    float cutNum;
    Vector3 spriteSize;
    /// <summary>
    /// rowNum counts cells along the image width (x) and rankNum along its height (y); cell sizes
    /// are in sprite-bound units.
    /// </summary>
    int rowNum;
    int rankNum;
    float cellWidth;
    float cellHeight;
    float cellScale;
    float spScale;
    public Text numText;
    public Material openMaterial;
    void Start()
    {
        audioManager = transform.GetComponent<AudioStatusBase>();
        SelectLevelData = DataManager.Instance.getData("SelectLevelData");
        InitImage();
        InitScrollView();
        // This runs before the slider reset, while rowNum and rankNum are still 0, so this first
        // updateCell creates no cells.
        changeForm(scrollViewContent.GetChild(0).GetComponent<Icon>());
        ResetCellNum();
    }


    void InitImage()
    {
        string levelStr = SelectLevelData.GetStringValue("Level");
        Transform bg = transform.Find("ImageBase");
        Transform sp = bg.Find("Image");
        Image im = sp.GetComponent<Image>();
        Sprite spp = LoadObjManager.Instance.GetLoadObj<Sprite>("Textures/Level_" + levelStr);
        im.sprite = spp;
        // The unlocked material is used when this level's entry, or ipaAllLevel, in levelData is
        // 1.
        if(DataManager.Instance.getData("levelData").GetNumberValue(levelStr) == 1 || DataManager.Instance.getData("levelData").GetNumberValue("ipaAllLevel") == 1)
        {
            im.material = openMaterial;
        }
        im.SetNativeSize();
        spriteSize = spp.bounds.size;
        spScale = 1;
        Rect rect = bg.GetComponent<RectTransform>().rect;
        // Fits the side that limits: a rect of 800×600 and a sprite of 10×5 (aspect 2 ≥ 1.33) fit
        // the width, giving 800 / 100 / 10 = 0.8.
        if (rect.width / rect.height <= (spriteSize.x / spriteSize.y))
        {
            spScale = rect.width / 100 / spriteSize.x;
        }
        else
        {
            spScale = rect.height / 100 / spriteSize.y;
        }
        sp.localScale = new Vector3(spScale, spScale, 1);
    }
    void InitScrollView()
    {
        GridLayoutGroup glg = scrollViewContent.GetComponent<GridLayoutGroup>();
        //最后得出的文本框长度 = X轴的填充数量 * （物体的宽度 + 物体的spacing.X ）+ 向左的padding + 向右的padding
        float width = glg.spacing.x * (formNum - 1) + 100 * formNum + glg.padding.left + glg.padding.right;
        // Example: 12 icons with spacing 10 and no padding give 110 + 1200 = 1310.
        scrollViewContent.sizeDelta = new Vector2(width, scrollViewContent.sizeDelta.y);
        for (int i = 0; i < formNum; i++)
        {
            GameObject frame = GameObjManager.Instance.GetGameObj("UIPrefabs/Icon", scrollViewContent);
            Icon icon = frame.GetComponent<Icon>();
            // changeForm parses the key "form" + i back into the form index.
            icon.Reset("form" + i, changeForm);
        }
        DataManager.Instance.getData("levelData").Bind(ChangeLevelData);
    }
    void ChangeLevelData(DataBase data)
    {
        // Runs on the initial bind and whenever ipaAllForm is among the changed keys.
        if(data.initBind || data.ChangeDic.ContainsKey("ipaAllForm"))
        {
            DataBase da = DataManager.Instance.getData("levelData");
            double freeForm = da.GetNumberValue("freeForm");
            bool isAllForm = da.GetNumberValue("ipaAllForm") == 1;
            int index = 0;
            foreach (RectTransform rect in scrollViewContent)
            {
                // Example: freeForm 3 without ipaAllForm leaves icons 0–2 open and locks those
                // from 3 on, following the child order of scrollViewContent.
                if(isAllForm == false && index >= freeForm)
                {
                    rect.GetComponent<Icon>().ShowLock();
                }
                else
                {
                    rect.GetComponent<Icon>().HideLock();
                }
                index ++;
            }
        }
    }

    void changeForm(Icon icon)
    {
        foreach (RectTransform rect in scrollViewContent)
        {
            rect.GetComponent<Icon>().setIconColor(new Color(0.7f, 0.7f, 0.7f, 1));
        }
        icon.setIconColor(new Color(1f, 1f, 1f, 1));
        // Strips the four-character "form" prefix, so the key "form5" gives form 5.
        form = int.Parse(icon.key.Remove(0, 4));
        formName = icon.GetName();
        updateCell();
    }
    Vector2 subSize;
    int form;
    Vector3 subVector;
    void updateCell()
    {
        GameObjManager.Instance.RecycleObjAllByKey("UIPrefabs/Image");
        // subSize is the part of the image that the whole cells leave uncovered.
        subSize = new Vector2(spriteSize.x - rowNum * cellWidth, spriteSize.y - rankNum * cellHeight);
        // This is half the distance between the first and last cell positions. With 4 cells of
        // width 2, (8 − 2 − 0) × 50 = 300, so cells sit at −300, −100, 100 and 300.
        subVector = new Vector3(spriteSize.x - cellWidth - subSize.x , spriteSize.y - cellHeight  - subSize.y, 0)* 50;
        // Form 0 uses plain square cells; every other form uses interlocking pieces from its own
        // texture folder.
        switch (form)
        {
            case 0:
                Load0();
                return;
            default:
                Load1();
                break;
        }
    }

    DataBase SelectLevelData;
    bool isChangePlay;
    public void changeNum(bool play)
    {
        int oldRowNum = rowNum;
        int oldRankNum = rankNum;
        // The slider picks the count on the shorter side: with the default range, value 0 gives 2
        // and value 1 gives 9.
        rowNum = rankNum = Mathf.FloorToInt((maxNum - minNum) * slider.value + 2);
        if (spriteSize.x >= spriteSize.y)
        {
            cellHeight = cellWidth = spriteSize.y / rankNum;
            rowNum = Mathf.FloorToInt(spriteSize.x / cellWidth);
        }
        else
        {
            cellWidth = cellHeight = spriteSize.x / rowNum;
            rankNum = Mathf.FloorToInt(spriteSize.y / cellHeight);
        }
        // Slider moves that leave the grid unchanged stop here, with no sound and no rebuild.
        if (oldRowNum == rowNum && oldRankNum == rankNum)
        {
            return;
        }
        // No sound plays for the first change that gets past the check above; every later change
        // plays it.
        if(isChangePlay)
        {
            audioManager.play();
        }
        isChangePlay = true;
        numText.text = (rowNum * rankNum).ToString();
        updateCell();
    }

    void ResetCellNum()
    {
        // If changeNum then runs, (9 − 2) × 1/7 + 2 gives 3 cells on the shorter side with the
        // default range.
        slider.value = 1f / (maxNum - minNum);
    }

    GameObject GetPuzzleCell(int w, int h, Sprite sp)
    {
        GameObject cell = GameObjManager.Instance.GetGameObj("UIPrefabs/Image", cellTarget);
        Image im = cell.GetComponent<Image>();
        im.sprite = sp;
        im.SetNativeSize();
        // This local shadows the field; this.subVector is the centring offset from updateCell, and
        // positions are cell units times 100.
        Vector3 subVector = new Vector3(cellWidth * w, cellHeight * h, 0);
        cell.transform.localScale = new Vector3(cellScale, cellScale, 1);
        cell.transform.localPosition = subVector * 100 - this.subVector;
        return cell;
    }
    void Load0()
    {
        Sprite sp = LoadObjManager.Instance.GetLoadObj<Sprite>("Textures/Puzzle0/puzzle_s");
        // Plain pieces are scaled to the cell size divided by 1.1.
        cellScale = cellWidth / 1.1f;
        for(int i = 0; i < rowNum; i ++)
        {
            for(int j = 0; j < rankNum; j ++)
            {
                GetPuzzleCell(i, j, sp);
            }
        }
    }

    void Load1()
    {
        int last = 0;
        // pre holds, for each y index, the edge the cell at the previous x chose toward the next
        // x; last holds the edge the previous y cell chose toward the next y.
        List<int> pre = new List<int>();
        for (int j = 0; j < rankNum; j++)
        {
            pre.Add(0);
        }

        if (spriteSize.x >= spriteSize.y)
        {
            // This equals cellHeight / 0.68, or cellWidth / 0.68 for tall images, because the
            // covered size is the cell count times the cell size.
            cellScale = (spriteSize.y - subSize.y) / 0.68f / rankNum;
        }
        else
        {
            cellScale = (spriteSize.x - subSize.x) / 0.68f / rowNum;
        }

        int rowNum2 = rowNum - 1;
        int rankNum2 = rankNum - 1;

        for (int i = 0; i < rowNum; i++)
        {
            last = 0;
            for (int j = 0; j < rankNum; j++)
            {
                // A shared edge is negated from the neighbour's side, so a tab (1) meets a slot
                // (−1); on the first x or y the value is 0.
                int nex = - pre[j];
                int las = - last;

                // Edges on the last x or y are 0; inner edges are 1 or −1 with even chance, since
                // Random.Range(1, 3) returns 1 or 2.
                int curNex = i == rowNum2 ? 0 : ((UnityEngine.Random.Range(1, 3) == 1) ? -1 : 1);
                int curLast = j == rankNum2 ? 0 : ((UnityEngine.Random.Range(1, 3) == 1) ? -1 : 1);

                last = curLast;
                pre[j] = curNex;
                // Example: curLast 1, curNex −1, las 0 and nex 0 load "puzzle_s_1-100" from the
                // form's folder.
                Sprite sp = LoadObjManager.Instance.GetLoadObj<Sprite>(string.Format("Textures/Puzzle{0}/puzzle_s_{1}{2}{3}{4}", form, curLast, curNex, las, nex));
                GetPuzzleCell(i, j, sp);
            }
        }
    }
    

    void OnDestroy()
    {
        // Returns the pooled preview cells and icons, and drops the levelData binding added in
        // InitScrollView.
        GameObjManager.Instance.RecycleObjAllByKey("UIPrefabs/Image");
        GameObjManager.Instance.RecycleObjAllByKey("UIPrefabs/Icon");
        DataManager.Instance.getData("levelData").Unbind(ChangeLevelData);
    }

    public void StartGame()
    {
        
        DataBase da = DataManager.Instance.getData("levelData");
        double freeForm = da.GetNumberValue("freeForm");
        bool isAllForm = da.GetNumberValue("ipaAllForm") == 1;
        // Forms at index freeForm and above need ipaAllForm; the prompt carries a price and the
        // form name twice.
        if (isAllForm == false && form >= freeForm)
        {
            string[] arr = new string[] { "2.99$", formName, formName };
            UIController.Instance.PushSelectHint("needFinishLevel", BuyAllForm, "需要购买图形", arr, "购买", "去看广告");
        }
        else
        {
            StartGameEx();
        }
        
    }
    void StartGameEx()
    {
        SelectLevelData.SetNumberValue("numX", rowNum);
        SelectLevelData.SetNumberValue("numY", rankNum);
        SelectLevelData.SetNumberValue("form", form);
        Utils.GoToScene("GameScene");
    }
    void BuyAllForm(SelectStatus b)
    {
        // No does nothing; Yes shows a reward ad, and a completed ad starts the game through
        // HandleShowResult.
        if (b == SelectStatus.No)
        {
            return;
        }
        if (b == SelectStatus.Yes)
        {
            ADManager.Instance.ShowRewardAd(HandleShowResult);
        }
    }
    private void HandleShowResult(bool result)
    {
        if (result)
        {
            StartGameEx();
        }
    }
}
