/*
 * Pairs a puzzle group object with serializable data. Init creates the data with a fresh GUID id,
 * and ReadySave copies the current sibling index and world position into it. Reset adopts saved
 * data and moves the transform back. ReadySave and Reset read puzzleCellGroupData, so Init or
 * Reset must run before ReadySave.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class PuzzleGameCellGroupData
{
    
    public string groupId;
    public bool isBgGroup;
    public int siblingIndex;
    public float[] position = new float[3];

}


public class PuzzleGameCellGroup : MonoBehaviour
{
    public PuzzleGameCellGroupData puzzleCellGroupData;
    public List<GameObject> cells = new List<GameObject>();
    public string Init()
    {
        puzzleCellGroupData = new PuzzleGameCellGroupData();
        puzzleCellGroupData.groupId = System.Guid.NewGuid().ToString();
        return puzzleCellGroupData.groupId;
    }

    public void ReadySave()
    {
        puzzleCellGroupData.siblingIndex = transform.GetSiblingIndex();
        puzzleCellGroupData.position[0] = transform.position.x;
        puzzleCellGroupData.position[1] = transform.position.y;
        puzzleCellGroupData.position[2] = transform.position.z;
    }

    public void Reset(PuzzleGameCellGroupData p)
    {
        puzzleCellGroupData = p;
        // Only the position is restored here; the stored siblingIndex is not applied.
        transform.position = new Vector3(puzzleCellGroupData.position[0], puzzleCellGroupData.position[1], puzzleCellGroupData.position[2]);
    }

    public void AddCell(GameObject o)
    {
        cells.Add(o);
    }
}
