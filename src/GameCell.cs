using UnityEngine;

/// <summary>
/// A target with hit points; it hides once they run out.
/// </summary>
public class GameCell : MonoBehaviour
{
    public double hp = 10;
    public void onClick(double attack)
    {
        hp -= attack;
        if (hp <= 0)
        {
            gameObject.SetActive(false);
        }
    }
}
