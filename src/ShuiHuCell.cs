/*
 * Cell bound to the game-status entry "jinBi" plus the index passed to Init, which also loads its
 * penhu sprite. Each change copies attack and level. While level is at least 0.1, Update restarts
 * both animations whenever the Rotation clip is not playing, first passing attack to the GameCell
 * on zhiWu when zhiWu is set.
 */
using UnityEngine;

public class ShuiHuCell : MonoBehaviour
{
    public Animation anim;
    public Animation anim2;
    int index;
    string cellName;
    double attack;
    double level;
    public SpriteRenderer sprite;
	GameObject zhiWu;
    public void Init(int i)
    {
        index = i;
        cellName = "jinBi" + i;
        GameStatus.Instance.gameStatusData.GetDataValue(cellName).Bind(Change);
        sprite.sprite = LoadObjManager.Instance.GetLoadObj<Sprite>(string.Format("Textures/shuihu/penhu_{0}", index));
    }

    void Change(DataBase data)
    {
        // attack is read on the first bind or when attackNum changes; level is read on every
        // change.
        if (data.initBind || data.ChangeDic.ContainsKey("attackNum"))
        {
            attack = data.GetNumberValue("attackNum");
        }
        level = data.GetNumberValue("level");
    }
    void OnDestroy()
    {
        GameStatus.Instance.gameStatusData.GetDataValue(cellName).Unbind(Change);
    }
    public void Attack()
    {
        anim.Play();
        anim2.Play();
    }
    private void Update()
    {
        if (level < 0.1)
        {
            return;
        }
        if (!anim.IsPlaying("Rotation"))
        {
            if (zhiWu != null)
            {
                zhiWu.GetComponent<GameCell>().onClick(attack);
            }
            Attack();
        }
    }
}
