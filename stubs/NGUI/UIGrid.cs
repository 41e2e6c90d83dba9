// Stand-in for the NGUI UI library: UIGrid, lays its children out in cells (NGUI's defaults: one
// horizontal row of 200 x 200 cells, inactive children skipped, transform order).
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
    // Lay the children out again on the next Update.
    public bool repositionNow = false;

    private float mCellWidth = 200f;
    private float mCellHeight = 200f;
    private int mMaxPerLine = 0;
    private bool mHideInactive = true;

    void Start()
    {
        Reposition();
    }

    void Update()
    {
        if (repositionNow)
        {
            Reposition();
        }
    }

    private void Reposition()
    {
        repositionNow = false;
        int x = 0;
        int y = 0;
        for (int i = 0; i < transform.childCount; ++i)
        {
            Transform t = transform.GetChild(i);
            if (mHideInactive && !t.gameObject.activeSelf)
            {
                continue;
            }
            float depth = t.localPosition.z;
            t.localPosition = new Vector3(mCellWidth * x, -mCellHeight * y, depth);
            if (++x >= mMaxPerLine && mMaxPerLine > 0)
            {
                x = 0;
                ++y;
            }
        }
    }
}
