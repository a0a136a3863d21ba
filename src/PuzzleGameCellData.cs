/*
 * Serializable state of one puzzle cell: grid indices and counts, sibling and layer order,
 * original and current x, y, z positions, cell size, group id and invalid keys.
 */
using System.Collections.Generic;
using UnityEngine;
[System.Serializable]
public class PuzzleGameCellData
{
    public bool isOver;
    public int xId;
    public int yId;
    public int numX;
    public int numY;
    public int siblingIndex;
    public int layerIndex;
    public float[] originPosition = new float[3];
    public float[] cellSize = new float[2];
    public string puzzlesTransformId = "";
    
    public float[] position = new float[3];

    public List<string> invalidKey = new List<string>();
    public bool isBoundary;

}
