/*
 * Holds inspector references to a target object and a text object.
 */
using UnityEngine;
using UnityEngine.UI;

public class Achievement : MonoBehaviour
{
    public GameObject target;
    public GameObject textObj;
    private bool isInit;
}
