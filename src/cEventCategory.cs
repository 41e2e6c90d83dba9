/*
 * Holds an event entry's list index, info and type; cEventCategoryInvoke on a child reads them on
 * click.
 */
using UnityEngine;

public class cEventCategory : MonoBehaviour 
{
    public int m_iIndexInList;
    public stEventInfo m_stEventInfo;
    public eEventType m_eEventType;

	// Use this for initialization
	void Start () 
    {
        // Replaces any info assigned before Start runs.
        m_stEventInfo = new stEventInfo();
	}

    void OnDestroy()
    {
    }

    void OnClick()
    {
    }
}
