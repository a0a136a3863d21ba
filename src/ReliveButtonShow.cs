/*
 * Hides every listed button at start when GameStatus.target still equals startTarget.
 */
using System.Collections.Generic;
using UnityEngine;

public class ReliveButtonShow : MonoBehaviour
{
    public List<GameObject> buttons = new List<GameObject>();
    // Start is called before the first frame update
    void Start()
    {
        if(GameStatus.Instance.target == GameStatus.Instance.startTarget)
        {
            foreach (var b in buttons)
            {
                b.SetActive(false);
            }
        }
    }

}
