using UnityEngine;
using System;

/// <summary>
/// One row of the friend ranking. It keeps the friend's ranking entry and, after a wing has been
/// sent, counts down to the time the next one may be sent.
/// </summary>
public class WaitRoomFriends : MonoBehaviour
{
    public stRankingInfo m_RankingInfo;

    private long m_lNextTime = 0;
    private UILabel m_UILabel = null;

    /// <summary>
    /// sNextTime is the next send time in server Unix seconds, as text. The label shows the time
    /// left as hours:minutes:seconds.
    /// </summary>
    public void StartNextTime(string sNextTime, UILabel label)
    {
        m_lNextTime = (long)Convert.ToDouble(sNextTime);
        m_UILabel = label;
    }

    void Update()
    {
        if (m_UILabel == null)
            return;

        long nRemain = m_lNextTime - TimeManager.GetCurrentTimestamp();

        // When the wait is over the row offers the send button again, as a row built with the
        // time "0" does.
        if (nRemain <= 0)
        {
            m_UILabel.gameObject.SetActive(false);
            transform.FindChild("Get_On").gameObject.SetActive(true);
            m_UILabel = null;
            return;
        }

        m_UILabel.text = string.Format("{0:00}:{1:00}:{2:00}", nRemain / 3600, nRemain % 3600 / 60, nRemain % 60);
    }
}
