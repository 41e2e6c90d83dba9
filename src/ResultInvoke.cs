/*
 * Turns a click on a result-screen button into one UIResult action, picked by the trigger value
 * set on each button's component.
 */
using UnityEngine;

public class ResultInvoke : MonoBehaviour {

    public enum Trigger
    {
        OnClickedBoastBtn,
        OnClickedCloseBtn,
        OnClickedOkBtn,
        OnClickedCloseRankBtn,
        OnClickedMessageBoxBtn,
        OnClickedNextMissionBtn,
        OnclickedCloseRewardBtn,
        OnClickedBoastConfirmBtn,
        OnClickedBoastCloseBtn,
        OnClickedRetryBtn,
    };

    /// <summary>
    /// Buttons whose trigger is left unset act as the OK button and close the result screen.
    /// </summary>
    public Trigger trigger = Trigger.OnClickedOkBtn;

    void OnClick()
    {
        // Every branch first checks that this component is enabled, so a disabled button ignores
        // clicks even if OnClick still arrives.
        if (base.enabled == true && trigger == Trigger.OnClickedBoastBtn)
        {
            UIResult.GetInstance().OpenBoast();
        }
        else if (base.enabled == true && trigger == Trigger.OnClickedCloseBtn)
        {
            UIResult.GetInstance().CloseResult();
        }
        else if (base.enabled == true && trigger == Trigger.OnClickedOkBtn)
        {
            // OK and Close both end up in CloseResult.
            UIResult.GetInstance().CloseResult();
        }
        else if (base.enabled == true && trigger == Trigger.OnClickedCloseRankBtn)
        {
            UIResult.GetInstance().CloseChangeRank();
        }
        else if (base.enabled == true && trigger == Trigger.OnClickedMessageBoxBtn)
        {
            UIResult.GetInstance().CloseMessageBox();
        }
        else if (base.enabled == true && trigger == Trigger.OnClickedNextMissionBtn)
        {
            UIResult.GetInstance().NextNightMission();
        }
        else if (base.enabled == true && trigger == Trigger.OnclickedCloseRewardBtn)
        {
            UIResult.GetInstance().CloseReward();
        }
        else if (base.enabled == true && trigger == Trigger.OnClickedBoastConfirmBtn)
        {
            // This button's parent must carry a ResultRankingInfo, because the ranking entry sent
            // with the boast is read from it.
            UIResult.GetInstance().SendBoast(transform.gameObject, transform.parent.gameObject.GetComponent<ResultRankingInfo>().m_RankingInfo);
        }
        else if (base.enabled == true && trigger == Trigger.OnClickedBoastCloseBtn)
        {
            UIResult.GetInstance().CloseBoast();
        }
        else if (base.enabled == true && trigger == Trigger.OnClickedRetryBtn)
        {
            UIResult.GetInstance().RetryMission();
        }
    }
}
