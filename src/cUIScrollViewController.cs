/*
 * Recycles a fixed pool of row objects so a vertical list shows m_iListTotalCount items with only
 * m_iViewCount rows. Each frame Update compares the list's y with the last seen value. When a row
 * scrolls a full row past the top, that pooled child moves to the bottom and is refilled with the
 * next data index. Scrolling back does the reverse. Refills go through
 * cUIScrollViewInvoke.UpdateList with [row GameObject, data index]; a false result leaves the row
 * and both indices unchanged.
 */
using UnityEngine;
using System.Collections;

public class cUIScrollViewController : MonoBehaviour 
{
    public eMovement m_eMovement = eMovement.eMovement_Vertical;

    /// <summary>
    /// Height of one row in the list's local units.
    /// </summary>
    public float m_iListSize;
    /// <summary>
    /// Number of pooled rows; the Grid child must have at least this many children.
    /// </summary>
    public int m_iViewCount;

    /// <summary>
    /// Stays 10 until Init sets the real item count.
    /// </summary>
    private int m_iListTotalCount = 10;

    public GameObject m_oListObject;
    public GameObject m_oList;
    public UIScrollView m_ScrollView;

    /// <summary>
    /// Data index of the row currently at the top.
    /// </summary>
    private int m_iCurMainIndex = 0;
    /// <summary>
    /// Cyclic index of the Grid child to recycle next.
    /// </summary>
    private int m_iCurListCount = 0;

    private Vector3 m_vOldPos;
    /// <summary>
    /// Baseline for the row thresholds, taken at Start.
    /// </summary>
    private Vector3 m_vInitPos;
    private int m_iOldListCount = 0;

    public GameObject m_oInvoke;
    public string m_sInvoke;

    public eListType m_eListType;

	// Use this for initialization
    void Start()
    {
        m_vOldPos = m_oList.transform.localPosition;
        m_vInitPos = m_oList.transform.localPosition;
    }

    public void Init(int iListCount)
    {
        m_iListTotalCount = iListCount;
    }

	// Update is called once per frame
    void Update()
    {
        // Update acts only when m_eMovement is vertical.
        if (m_eMovement == eMovement.eMovement_Vertical)
        {
            if (m_vOldPos.y != m_oList.transform.localPosition.y)
            { 
                if (m_vOldPos.y < m_oList.transform.localPosition.y)
                {
                    // Stops when the bottom row already shows the last item; this returns before
                    // m_vOldPos is updated.
                    if (m_iCurMainIndex + m_iViewCount >= m_iListTotalCount) return;

                    // Example: size 100, top index 0, start y 0, now y 250. Since 100 < 250,
                    // iCount = (250-100)/100 = 1, and the loop runs twice.
                    if (m_vInitPos.y + ((m_iCurMainIndex + 1) * m_iListSize) < m_oList.transform.localPosition.y)
                    {
                        int iCount = (int)((m_oList.transform.localPosition.y - (m_vInitPos.y + ((m_iCurMainIndex + 1) * m_iListSize))) / m_iListSize);
                        for (int i = 0; i < iCount + 1; i++)
                        {
                            Debug.Log("m_iCurListCount   :  " + m_iCurListCount + "     m_iOldListCount    :  " + m_iOldListCount);


                            if (m_iCurListCount >= m_iViewCount) m_iCurListCount = 0;

                            ArrayList list = new ArrayList();

                            list.Add(m_oList.transform.FindChild("Grid").GetChild(m_iCurListCount).gameObject);
                            list.Add((m_iCurMainIndex + m_iViewCount));

                            if (m_oInvoke.GetComponent<cUIScrollViewInvoke>().UpdateList(m_eListType, list))
                            {
                                // With a view count of 5 and a top index of 0, child 0 takes data
                                // index 5 at y -500, directly below the last visible row.
                                Vector3 vPos = new Vector3(0, -(m_iListSize * (m_iViewCount + m_iCurMainIndex)), 0);

                                m_oList.transform.FindChild("Grid").GetChild(m_iCurListCount).localPosition = vPos;

                                m_iCurMainIndex++;
                                m_iCurListCount++;
                            }
                        }
                    }
                }
                else if (m_vOldPos.y > m_oList.transform.localPosition.y)
                {
                    // The pool index wrapped to 0 on the way down, so recycling continues from the
                    // last child.
                    if (m_iCurListCount == 0 && m_iCurMainIndex > 0)
                    {
                        m_iCurListCount = m_iViewCount;
                    }

                    // The list has moved below the top row's edge, so the row above must be
                    // filled.
                    if (m_vInitPos.y + (m_iCurMainIndex * m_iListSize) > m_oList.transform.localPosition.y)
                    {
                        int iCount = (int)((m_vInitPos.y + (m_iCurMainIndex * m_iListSize) - m_oList.transform.localPosition.y) / m_iListSize);
                        // Runs up to iCount + 3 times, but stops early once the pool index runs
                        // out or wraps.
                        for (int i = 0; i < iCount + 3; i++)
                        {
                            Debug.Log("m_iCurListCount   :  " + m_iCurListCount + "     m_iOldListCount    :  " + m_iOldListCount);

                            if (m_iCurListCount <= 0) break;

                            ArrayList list = new ArrayList();

                            list.Add(m_oList.transform.FindChild("Grid").GetChild(m_iCurListCount - 1).gameObject);
                            list.Add((m_iCurMainIndex - 1));

                            if (m_oInvoke.GetComponent<cUIScrollViewInvoke>().UpdateList(m_eListType, list))
                            {
                                // Example: top index 5, pool index 5. Child 4 takes data 4 at y
                                // -400, then both indices become 4.
                                Vector3 vPos = new Vector3(0, -(m_iListSize * (m_iCurMainIndex - 1)), 0);

                                m_oList.transform.FindChild("Grid").GetChild(m_iCurListCount - 1).localPosition = vPos;

                                m_iCurMainIndex--;
                                m_iCurListCount--;
                                if (m_iCurListCount == 0 && m_iCurMainIndex > 0)
                                {
                                    m_iCurListCount = m_iViewCount;
                                    break;
                                }
                            }
                        }
                    }
                }

                // Updated only after a move was handled, so the next frame compares against this
                // position.
                m_vOldPos = m_oList.transform.localPosition;
            }

        }
    }

    void OnDrag(Vector2 delta)
    {
    }
}
