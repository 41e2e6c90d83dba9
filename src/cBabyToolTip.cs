/*
 * Keeps a flag that SetToolTipTime turns on and Update turns off 3.5 seconds later by
 * GlobalGameData.fSystemTime; e.g. set at 10.0, it clears once that clock reaches 13.5.
 */
using UnityEngine;


public class cBabyToolTip : MonoBehaviour {
    private float m_fStartTime;
    private bool m_bStartTime = false;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update () {
        if (m_bStartTime)
        {
            if (GlobalGameData.GetInstance().fSystemTime - 3.5f >= m_fStartTime)
            {
                m_bStartTime = false;
                m_fStartTime = 0.0f;
            }
        }


    }

    public void SetToolTipTime()
    {
        m_fStartTime = GlobalGameData.GetInstance().fSystemTime;
        m_bStartTime = true;
    }
}
