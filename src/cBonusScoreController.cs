/*
 * Shows a "+score" label while the BonusScore animation plays, then stops the animation and hides
 * its own object once more than 2 seconds of GlobalGameData.fSystemTime have passed.
 */
using UnityEngine;

public class cBonusScoreController : MonoBehaviour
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

    public void StartAnimation(int sScore)
    {
        // e.g. 250 shows "+250". The object is not reactivated here, so it must already be active
        // for the animation to play.
        transform.gameObject.GetComponent<UILabel>().text = "+" + sScore.ToString();
        m_fStartAni = GlobalGameData.GetInstance().fSystemTime;
        m_bStartAni = true;

        animation.Play("BonusScore");
    }
}
