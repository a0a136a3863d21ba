using UnityEngine;

public class Suicide : MonoBehaviour
{
    public void GoToSuicide()
    {
        // The callback sets the player status to 0 when the answer is No.
        UIController.Instance.PushSelectHint("SuicideCallBack", SuicideCallBack, "确定让角色死亡么");
    }

    void SuicideCallBack(SelectStatus b)
    {
        if (b == SelectStatus.No)
        {
            GameStatus.Instance.SetPlayerStatus(0);
        }
    }
}
