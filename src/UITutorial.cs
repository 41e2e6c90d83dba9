/*
 * Runs a six-panel intro tutorial: Initialize hides all panels and shows the first; each
 * NextTutorial call animates the current panel out and shows the next, and after the sixth panel
 * it sets the tutorial flag and requests the in-game scene once.
 */
using UnityEngine;

public class UITutorial
{
    private int m_iTutorialStep = 0;
    private bool m_bSendIngame = false;
    private GameObject[] m_oStep;

    private static UITutorial _instance = null;
    public static UITutorial GetInstance() 
	{
		if( _instance == null)
		{
			_instance = new UITutorial();
		}

		return _instance;
	}

	public void Initialize()
	{
        GameObject root = GameObject.Find("Window_Intro");
        m_oStep = new GameObject[6];
        for (int i = 0; i < 6; ++i)
        {
            m_oStep[i] = root.transform.FindChild("Step" + (i + 1)).gameObject;
            m_oStep[i].SetActive(false);
        }

        SetTutorialStep(m_iTutorialStep);
	}

    private void SetTutorialStep(int iStep)
    {
        m_oStep[iStep].SetActive(true);
        // Stores one past the shown panel's index, so after Step1 (index 0) is shown it is 1.
        m_iTutorialStep = iStep + 1;
    }

    public void NextTutorial()
    {
        if (m_iTutorialStep > 5)
        {
            // Repeated calls after the last panel change nothing.
            if (!m_bSendIngame)
            {
                m_bSendIngame = true;
                GlobalGameData.GetInstance().bTutorial = true;
                SceneManager.GetInstance().NextScene = "Scene_Ingame";
            }
        }
        else
        {
            m_oStep[m_iTutorialStep - 1].animation.Play("Eft_intro_Out");
            SetTutorialStep(m_iTutorialStep);            
        }
    }
}
