/*
 * Loading animation: every 0.65 seconds it flips the active state of the next object in puzzles,
 * wrapping to the first after the last. Subtracting 0.65 keeps the leftover frame time.
 */
using UnityEngine;

public class PuzzleLoading : MonoBehaviour
{
    int index;
    public GameObject[] puzzles;
    float time;
    // Update is called once per frame
    void Update()
    {
        time += Time.deltaTime;
        if(time >= 0.65f)
        {
            time -= 0.65f;
            if(index >= puzzles.Length)
            {
                index = 0;
            }
            puzzles[index].SetActive(!puzzles[index].activeSelf);
            index ++;
        }
    }
}
