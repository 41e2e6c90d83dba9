/*
 * Plays a named animation with a point value in the Bonus_Score1 child label, then stops it and
 * hides its own object once more than 1.5 seconds of GlobalGameData.fSystemTime have passed.
 */
using UnityEngine;

public class cEffectAddController : MonoBehaviour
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
            if (GlobalGameData.GetInstance().fSystemTime - m_fStartAni > 1.5f)
            {
                animation.Stop();
                transform.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// The int and float overloads differ only in how point is printed, e.g. 30 gives "30" and 1.5f
    /// gives "1.5", with no "+" added. A repeat call restarts the 1.5-second timer.
    /// </summary>
    public void StartAnimation(string aniname, int point)
    {
        m_bStartAni = true;
        m_fStartAni = GlobalGameData.GetInstance().fSystemTime;

        animation.Play(aniname);
        transform.FindChild("Bonus_Score1").gameObject.SetActive(true);
        transform.FindChild("Bonus_Score1").GetComponent<UILabel>().text = point.ToString();
    }


    public void StartAnimation(string aniname, float point)
    {
        m_bStartAni = true;
        m_fStartAni = GlobalGameData.GetInstance().fSystemTime;

        animation.Play(aniname);
        transform.FindChild("Bonus_Score1").gameObject.SetActive(true);
        transform.FindChild("Bonus_Score1").GetComponent<UILabel>().text = point.ToString();
    }
}
