using System.Collections.Generic;
using UnityEngine;
using GallaTec;

/// <summary>
/// Makes num boxes from objPath in a row from its position, each remembering its starting point.
/// </summary>
public class BoxListGenerate : MonoBehaviour
{
    public string objPath;
    public int num;
    public float space = 1;
    public List<GameObject> objList = new List<GameObject>();
    List<Vector3> points = new List<Vector3>();
    void Start()
    {
        for (int i = 0; i < num; i++)
        {
            GameObject box = GameObjManager.Instance.GetGameObj(objPath, transform);
            box.transform.position = transform.position + new Vector3(i * space, 0, 0);
            objList.Add(box);
            points.Add(box.transform.position);
        }
    }
    public void ResetPoint()
    {
        for (int i = 0; i < objList.Count; i++)
        {
            objList[i].transform.position = points[i];
        }
    }
}
