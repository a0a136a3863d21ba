using UnityEngine;
using GallaTec;

public class NewDayButton : MonoBehaviour
{
    public int levelNum;
    public SpriteRenderer sprite;
    // Start is called before the first frame update
    void Start()
    {
        DataManager.Instance.getData("WinLevelReward").Bind(Change);
        // While the previous level has no saved value, the sprite is made fully opaque. Visibility
        // still follows the Change binding.
        if (EncryptionManager.GetDouble("level" + (levelNum - 1), 0) == 0)
        {
            sprite.color = new Color(1, 1, 1, 1);
            return;
        }

    }
    void OnDestroy()
    {
        DataManager.Instance.getData("WinLevelReward").Unbind(Change);
    }

    void Change(DataBase data)
    {
        // Level 1 needs no earlier level. On a new day it appears while unclaimed and hides once
        // claimed. On other days it falls through to the general check below.
        if(levelNum == 1 && Utils.IsNewDay("WinLevelReward" + levelNum, false))
        {
            if(data.GetNumberValue("level" + levelNum) == 0)
            {
                gameObject.SetActive(true);
            }
            else
            {
                gameObject.SetActive(false);
            }
        }
        else
        {
            // Other levels show only if this level is unclaimed, the previous one is claimed (1),
            // and it is a new day for this key.
            if((data.GetNumberValue("level" + levelNum) == 0) 
            && (data.GetNumberValue("level" + (levelNum - 1)) == 1) 
            && (Utils.IsNewDay("WinLevelReward" + levelNum, false)))
            {
                gameObject.SetActive(true);
            }
            else
            {
                gameObject.SetActive(false);
            }
           
        }
    }
}
