/*
 * Plays the OptionEffect animation on request and stops it and hides its own object once more than
 * 2 seconds of GlobalGameData.fSystemTime have passed; a new StartAnimation call restarts that
 * timer.
 */
using UnityEngine;

public class cEvadeController : MonoBehaviour
{
    private bool m_bStartAni = false;
    private float m_fStartAni;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (m_bStartAni)
        {
            if (GlobalGameData.GetInstance().fSystemTime - m_fStartAni > 2.0f)
            {
                animation.Stop();
                transform.gameObject.SetActive(false);
            }
        }
    }

    public void StartAnimation()
    {
        m_bStartAni = true;
        m_fStartAni = GlobalGameData.GetInstance().fSystemTime;

        animation.Play("OptionEffect");
    }
}
