/*
 * Asks for confirmation with a select hint; only OK zeroes the play time and resets the
 * generator's points.
 */
using UnityEngine;

public class RePlayGame : MonoBehaviour
{
    public BoxListGenerate generarte;

    private void RePlayerEx(SelectStatus b)
    {
        if(b == SelectStatus.OK)
        {
            GameStatus.Instance.SetPlayTime(0);
            generarte.ResetPoint();
        }
    }
    public void RePlayer()
    {
        UIController.Instance.PushSelectHint("PlayGame",RePlayerEx,"重新玩");
    }
}
