/*
 * Gives its SpriteRenderer a random, fully opaque color on each ResetColor.
 */
using UnityEngine;

public class RandomColor : MonoBehaviour
{
    public void ResetColor()
    {
        GetComponent<SpriteRenderer>().color = new Color(Random.value, Random.value, Random.value, 1);
    }
}
