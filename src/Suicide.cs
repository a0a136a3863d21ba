using UnityEngine;

public class Suicide : MonoBehaviour
{
    public void GoToSuicide()
    {
        // The callback sets the player status to 0 when the answer is OK.
        UIController.Instance.PushSelectHint("SuicideCallBack", SuicideCallBack, "确定让角色死亡么");
    }

    void SuicideCallBack(SelectStatus b)
    {
        if (b == SelectStatus.OK)
        {
            GameStatus.Instance.SetPlayerStatus(0);
        }
    }
}
