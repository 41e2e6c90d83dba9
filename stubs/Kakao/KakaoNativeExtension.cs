// Stand-in for the Kakao Game SDK for Unity (KakaoNativeExtension): a plain local sign-in and social
// service in place of the Kakao app. It signs in one local user, keeps a small friend list, takes
// messages, invites and story posts for those friends, and answers on the next frame, as the
// native side's answers reach Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class KakaoNativeExtension : MonoBehaviour
{
    // Tests: the user closes the Kakao sign-in screen, so the sign-in fails.
    public static bool UserCancelsSignIn = false;

    static KakaoNativeExtension s_hInstance;

    public static KakaoNativeExtension Instance
    {
        get
        {
            if (s_hInstance == null)
            {
                GameObject hObject = new GameObject("KakaoNativeExtension");
                s_hInstance = hObject.AddComponent<KakaoNativeExtension>();
                DontDestroyOnLoad(hObject);
            }
            return s_hInstance;
        }
    }

    // The session of the signed-in user; empty when nobody is signed in.
    public string accessToken = string.Empty;

    // The service's account on this device and its Kakao friends.
    KakaoLocalUser m_hAccount = new KakaoLocalUser { userId = "88000001", nickName = "Local Player" };
    List<KakaoFriends.Friend> m_listAppFriends = new List<KakaoFriends.Friend>
    {
        new KakaoFriends.Friend { userid = "88000002", nickname = "Hana" },
        new KakaoFriends.Friend { userid = "88000003", nickname = "Dool" },
    };
    List<KakaoFriends.Friend> m_listFriends = new List<KakaoFriends.Friend>
    {
        new KakaoFriends.Friend { userid = "88000004", nickname = "Set" },
        new KakaoFriends.Friend { userid = "88000005", nickname = "Net" },
        new KakaoFriends.Friend { userid = "88000006", nickname = "Daseot", messageBlocked = true },
    };

    void Answer(Action hAnswer)
    {
        StartCoroutine(AnswerNextFrame(hAnswer));
    }

    IEnumerator AnswerNextFrame(Action hAnswer)
    {
        yield return null;
        hAnswer();
    }

    KakaoFriends.Friend FindFriend(string strUserID)
    {
        KakaoFriends.Friend hFriend = m_listAppFriends.Find(x => x.userid == strUserID);
        return hFriend ?? m_listFriends.Find(x => x.userid == strUserID);
    }

    public void Login(KakaoResponseHandler.delegateLoginComplete complete, KakaoResponseHandler.delegateLoginError error)
    {
        Debug.Log("[Kakao] Login");
        if (UserCancelsSignIn)
        {
            Answer(delegate { error("-1", "The user cancelled the sign-in."); });
            return;
        }
        accessToken = Guid.NewGuid().ToString("N");
        Answer(delegate { complete(); });
    }

    public void LocalUser(KakaoResponseHandler.delegateLocalUserComplete complete, KakaoResponseHandler.delegateLocalUserError error)
    {
        Debug.Log("[Kakao] LocalUser");
        if (accessToken == string.Empty)
        {
            Answer(delegate { error("-500", "Not signed in."); });
            return;
        }
        KakaoLocalUser.Instance.userId = m_hAccount.userId;
        KakaoLocalUser.Instance.nickName = m_hAccount.nickName;
        KakaoLocalUser.Instance.profileImageUrl = m_hAccount.profileImageUrl;
        KakaoLocalUser.Instance.messageBlocked = m_hAccount.messageBlocked;
        Answer(delegate { complete(); });
    }

    public void Friends(KakaoResponseHandler.delegateFriendsComplete complete, KakaoResponseHandler.delegateFriendsError error)
    {
        Debug.Log("[Kakao] Friends");
        if (accessToken == string.Empty)
        {
            Answer(delegate { error("-500", "Not signed in."); });
            return;
        }
        KakaoFriends.Instance.appFriends = new List<KakaoFriends.Friend>(m_listAppFriends);
        KakaoFriends.Instance.friends = new List<KakaoFriends.Friend>(m_listFriends);
        Answer(delegate { complete(); });
    }

    public void SendMessage(string receiverId, string message, KakaoResponseHandler.delegateSendMessageComplete complete, KakaoResponseHandler.delegateSendMessageError error)
    {
        Debug.Log("[Kakao] SendMessage to " + receiverId + ": " + message);
        KakaoFriends.Friend hFriend = FindFriend(receiverId);
        if (accessToken == string.Empty || hFriend == null || hFriend.messageBlocked)
        {
            Answer(delegate { error("-31", "The message cannot be sent to " + receiverId + "."); });
            return;
        }
        Answer(delegate { complete(); });
    }

    public void SendInviteImageMessage(string templateId, string receiverId, string executeUrl, Dictionary<string, string> metaInfo,
        KakaoResponseHandler.delegateSendInviteImageMessageComplete complete, KakaoResponseHandler.delegateSendInviteImageMessageError error)
    {
        Debug.Log("[Kakao] SendInviteImageMessage " + templateId + " to " + receiverId + " (" + executeUrl + ")");
        KakaoFriends.Friend hFriend = m_listFriends.Find(x => x.userid == receiverId);
        if (accessToken == string.Empty || hFriend == null || hFriend.messageBlocked)
        {
            Answer(delegate { error("-31", "The invitation cannot be sent to " + receiverId + "."); });
            return;
        }
        Answer(delegate { complete(); });
    }

    public void PostToKakaoStory(string message, string imagePath, string executeUrl,
        KakaoResponseHandler.delegatePostStoryComplete complete, KakaoResponseHandler.delegatePostStoryError error)
    {
        Debug.Log("[Kakao] PostToKakaoStory " + imagePath + ": " + message);
        if (accessToken == string.Empty || !File.Exists(imagePath))
        {
            Answer(delegate { error("-1", "The story cannot be posted."); });
            return;
        }
        Answer(delegate { complete(); });
    }

    public void ShowAlertMessage(string message)
    {
        Debug.Log("[Kakao] Alert: " + message);
    }

    public void Logout(KakaoResponseHandler.delegateLogoutComplete complete, KakaoResponseHandler.delegateLogoutError error)
    {
        Debug.Log("[Kakao] Logout");
        accessToken = string.Empty;
        Answer(delegate { complete(); });
    }

    public void Unregister(KakaoResponseHandler.delegateUnregisterComplete complete, KakaoResponseHandler.delegateUnregisterError error)
    {
        Debug.Log("[Kakao] Unregister");
        if (accessToken == string.Empty)
        {
            Answer(delegate { error("-500", "Not signed in."); });
            return;
        }
        accessToken = string.Empty;
        Answer(delegate { complete(); });
    }
}
