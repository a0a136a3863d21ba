/*
 * Handles the back key for the UI stack and saves the player position when the application quits
 * or is paused.
 */
using UnityEngine;
using GallaTec;

public class MainGameObj : MonoBehaviour
{
    private void Start()
    {
        PopDayReward();
    }
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape pops the top UI; with nothing to pop, it opens MainMenu.
            if (!UIController.Instance.PopTop())
            {
                UIController.Instance.Push("MainMenu");
            }
        }
    }
    private void PopDayReward()
    {
    }

    private void OnApplicationQuit()
    {
        GameStatus.Instance.SavePlayerPosition();
    }
    private void OnApplicationPause(bool pauseStatus)
    {
        if(pauseStatus)
        {
            GameStatus.Instance.SavePlayerPosition();
        }
    }
}
