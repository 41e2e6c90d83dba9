// Stand-in for the Kakao Game SDK for Unity (KakaoResponseHandler): the callback types of the
// sign-in and social service. The SDK's object that received the native answers is not needed
// here: the stand-in service answers through these delegates itself.
using UnityEngine;

public class KakaoResponseHandler : MonoBehaviour
{
    public delegate void delegateLoginComplete();
    public delegate void delegateLoginError(string status, string message);
    public delegate void delegateLocalUserComplete();
    public delegate void delegateLocalUserError(string status, string message);
    public delegate void delegateFriendsComplete();
    public delegate void delegateFriendsError(string status, string message);
    public delegate void delegateSendMessageComplete();
    public delegate void delegateSendMessageError(string status, string message);
    public delegate void delegateSendInviteImageMessageComplete();
    public delegate void delegateSendInviteImageMessageError(string status, string message);
    public delegate void delegatePostStoryComplete();
    public delegate void delegatePostStoryError(string status, string message);
    public delegate void delegateLogoutComplete();
    public delegate void delegateLogoutError(string status, string message);
    public delegate void delegateUnregisterComplete();
    public delegate void delegateUnregisterError(string status, string message);
}
