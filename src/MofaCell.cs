/*
 * Keeps a cell in step with the game-status entry named "zuanShi" plus its index. Once bound, each
 * change copies the attack number and level, and shows obj only while level is above zero. While
 * level is at least 0.1, Update counts frame time and calls Attack every half second.
 */
using UnityEngine;


public class MofaCell : MonoBehaviour
{
    public int index;
    string cellName;
    double attack;
    double level;
    public GameObject obj;
    public Transform target;

    void Start()
    {
        cellName = "zuanShi" + index;
        Timer.Instance.DelayInvoke(0f, delegate {

            GameStatus.Instance.gameStatusData.GetDataValue(cellName).Bind(Change);

        });
    }
    void Change(DataBase data)
    {
        if(data.initBind || data.ChangeDic.ContainsKey("attackNum"))
        {
            attack = data.GetNumberValue("attackNum");
        }
        level = data.GetNumberValue("level");
        if (obj != null)
        {
            if (level > 0)
            {
                obj.SetActive(true);
            }
            else
            {
                obj.SetActive(false);
            }
        }
    }
    void OnDestroy()
    {
        GameStatus.Instance.gameStatusData.GetDataValue(cellName).Unbind(Change);
    }

    float time;
    public void Attack()
    {

    }
    void Update()
    {
        if(level < 0.1)
        {
            return;
        }
        time += Time.deltaTime;
        if(time > 0.5f)
        {
            Attack();
            // Subtracting keeps the leftover time, so a frame that pushes the total to 0.6 s
            // leaves 0.1 s toward the next call.
            time -= 0.5f;
        }
    }
	
}
