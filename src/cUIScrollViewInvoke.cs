/*
 * Routes a scroll view's row-refill request to the UI singleton that owns that list type. It
 * returns that singleton's success flag, which tells cUIScrollViewController whether to reposition
 * the row.
 */
using UnityEngine;
using System.Collections;

public class cUIScrollViewInvoke : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
    {
	    
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    /// <summary>
    /// Friends, Invite and Gift go to UIWaitRoom and Boast goes to UIResult; any other type returns
    /// false, so the row stays put.
    /// </summary>
    public bool UpdateList(eListType type, ArrayList arr)
    {
        switch (type)
        {
            case eListType.eListType_Friends: return UIWaitRoom.GetInstance().UpdateScrollViewFriendsList(arr);
            case eListType.eListType_Invite: return UIWaitRoom.GetInstance().UpdateScrollViewInviteList(arr);
            case eListType.eListType_Boast: return UIResult.GetInstance().UpdateScrollBoastList(arr);
            case eListType.eListType_Gift: return UIWaitRoom.GetInstance().UpdateScrollGiftList(arr);
        }
        return false;
    }

    /// <summary>
    /// Unlike UpdateList, these handlers discard the refill result.
    /// </summary>
    void OnFriendsList(ArrayList arr)
    {
        UIWaitRoom.GetInstance().UpdateScrollViewFriendsList(arr);
    }

    void OnInviteList(ArrayList arr)
    {
        UIWaitRoom.GetInstance().UpdateScrollViewInviteList(arr);
    }

    void OnResultBoastList(ArrayList arr)
    {
        UIResult.GetInstance().UpdateScrollBoastList(arr);
    }
}
