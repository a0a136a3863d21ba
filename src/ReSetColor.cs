/*
 * Resets the color of every object in the generator's objList through its RandomColor component.
 */
using UnityEngine;

public class ReSetColor : MonoBehaviour
{
    public BoxListGenerate generarte;

    public void Reset()
    {
        foreach(var i in generarte.objList)
        {
            i.GetComponent<RandomColor>().ResetColor();
        }
    }
}
