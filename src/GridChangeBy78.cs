/*
 * Runs a grid puzzle of maxCol by maxRow cells. Touching the pink cell moves it to a random
 * different cell and scatters the other cells onto distinct remaining cells, while a press on this
 * object itself drops a LeftTip marker. Each cell has an ID that is turned into a column and a row
 * and placed at that cell's centre in local space.
 */
using System.Collections.Generic;
using UnityEngine;

public class GridChangeBy78 : MonoBehaviour
{
    public RectTransform pinkGrid;

    public RectTransform[] otherGrid;
    public float gridIntervalHorizontal = 66;
    public float gridIntervalVertical = 66;
    /// <summary>
    /// ID 12 is col 2, row 2 in a 5×5 grid, placed at (165, 165) with 66-unit spacing.
    /// </summary>
    private int lastPinkPosID = 12;

    private Vector2 touchPos;

    private int maxID = 25;
    private int maxCol = 5;
    private int maxRow = 5;

    void changePinkPos()
    {
        List<int> pinkPoss = new List<int>();
        for (int i = 0; i < maxID; i++)
        {
            if (i != lastPinkPosID)
            {
                pinkPoss.Add(i);
            }
        }
        // Leaving out the previous ID means the pink cell always moves to a new cell.
        int nextPinkID = pinkPoss[Random.Range(0, pinkPoss.Count)];
      
        int col = nextPinkID % maxCol;
        int row = nextPinkID/maxRow;
        pinkGrid.localPosition = new Vector3(gridIntervalHorizontal*(0.5f+ col), gridIntervalVertical*(0.5f+row), pinkGrid.localPosition.z);
        lastPinkPosID = nextPinkID;
        pinkPoss.Remove(nextPinkID);

        // Each draw removes its cell, so no two cells overlap; otherGrid may hold at most 23
        // entries, or the list runs empty and indexing throws.
        for (int i = 0; i < otherGrid.Length; i++)
        {
            int otherPinkID = pinkPoss[Random.Range(0, pinkPoss.Count)];

            int otherCol = otherPinkID % maxCol;
            int otherRow = otherPinkID / maxRow;
            otherGrid[i].localPosition = new Vector3(gridIntervalHorizontal * (0.5f + otherCol), gridIntervalVertical * (0.5f + otherRow), pinkGrid.localPosition.z);
            pinkPoss.Remove(otherPinkID);
        }

    }

    // Start is called before the first frame update
    void Start()
    {
        GetComponent<TouchChild>().TouchStartEvent += TouchStart;

        GetComponent<TouchThis>().DownEvent += TouchMothorDown;
        GetComponent<TouchThis>().UpEvent += TouchMothorUp;
        // maxID is recomputed from the grid size before the first changePinkPos call.
        maxID = maxCol * maxRow;

        int col = lastPinkPosID % maxCol;
        int row = lastPinkPosID / maxRow;
        pinkGrid.localPosition = new Vector3(gridIntervalHorizontal * (0.5f + col), gridIntervalVertical * (0.5f + row), pinkGrid.localPosition.z);
    }

    private void TouchMothorDown(Vector2 touchPos)
    {
        GameObject tips = GameObject.Instantiate<GameObject>(Resources.Load<GameObject>("Tips/LeftTip"));
        tips.transform.SetParent(GameObject.FindGameObjectWithTag("Level").transform, false);
        tips.transform.position = touchPos;
    }
    private void TouchMothorUp(Vector2 touchPos)
    {
    }

    private void TouchStart(Transform tf)
    {
        if (tf == pinkGrid.transform)
        {
            changePinkPos();
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
