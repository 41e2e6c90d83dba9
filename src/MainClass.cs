/*
 * Sends requests to a game server from a Unity MonoBehaviour and logs each reply. Most request
 * methods fill a request object from string values and pass it to a call on Server.GetInstance(),
 * together with a matching OnComplete handler that receives the raw JSON reply. Most handlers
 * parse that text with InternetData.GetInstance().GetJsonData into a typed result and then take
 * one of three branches: the parse gave null, RESULT equals SUCCESS, or the reply is an error
 * whose DATA carries ERROR_CODE and ERROR_DESC. Start sends only the bird price request, and no
 * other method here starts another request. A separate path loads an image through an ImageLoader
 * and then posts the cached file through the native extension.
 */
using System.Collections.Generic;


using ICSharpCode.SharpZipLib;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Checksum;
using LitJson;
using UnityEngine;


/// <summary>
/// As a MonoBehaviour, this class must be attached to a GameObject in the scene. Unity then calls
/// Start once before the first Update, and that call sends the only request made automatically.
/// </summary>
public class MainClass : MonoBehaviour
{
	public float fX;
	/// <summary>
	/// TestCapture sets this reference the first time it runs, and OnLoadBirdImgInfo reads it again
	/// later. The completion handler therefore depends on TestCapture having run first.
	/// </summary>
	private ImageLoader m_hImageLoader;
	public GameObject obj;
    /// <summary>
    /// The two-argument Vector3 constructor leaves z at 0, so the field starts at the origin.
    /// </summary>
    public Vector3 v = new Vector3(0, 0);
    public bool Right = true;

    /// <summary>
    /// Unity calls this once when the component is first enabled. It sends one request and does not
    /// wait for the reply, which arrives later through OnCompleteBirdPrice.
    /// </summary>
    void Start()
    {
        BirdPrice();
    }

    /// <summary>
    /// Builds the bird price request with fixed member SID, login time and auth key strings.
    /// OnCompleteBirdPrice is passed as a delegate and is not invoked here, so nothing has been
    /// parsed yet when this method returns.
    /// </summary>
    public void BirdPrice()
    {
        CBirdPriceInfo hBirdPriceInfo = new CBirdPriceInfo();
        hBirdPriceInfo.m_nMemberSID = "1";
        hBirdPriceInfo.m_nLoginTime = "1390383652";
        hBirdPriceInfo.m_strAuth_key = "AUTH_KEY_PLACEHOLDER";

        Server.GetInstance().BirdPrice(hBirdPriceInfo, OnCompleteBirdPrice);
    }

    /// <summary>
    /// Parses the reply into CBirdPriceInfoResult. A null result logs only a generic message.
    /// RESULT is compared to SUCCESS with ==, which is an exact, case-sensitive match, so any other
    /// text falls into the error branch, including a lower-case success. The other OnComplete
    /// handlers below follow the same three-way shape with their own result types.
    /// </summary>
    private void OnCompleteBirdPrice(string strJSON)
    {
        // The raw reply is logged before parsing, so the text can still be seen when GetJsonData
        // returns null.
        Debug.Log(strJSON);
        CBirdPriceInfoResult hResult = InternetData.GetInstance().GetJsonData<CBirdPriceInfoResult>(strJSON);
        if (hResult == null)
            Debug.Log("Unknown Error!");
        else if (hResult.RESULT == "SUCCESS")
        {
            // Reads only the first RESULT_DATA entry without checking Count, so a successful reply
            // is expected to hold at least one entry.
            Debug.Log(hResult.DATA.RESULT_DATA[0].br_code_name);
        }
        else
        {
            Debug.Log(strJSON);
            // The failure line joins ERROR_CODE, ERROR_DESC and the raw JSON with CR-LF separator
            // rules. For example, code E1 with description Bad key prints E1, a rule of equals
            // signs, Bad key, another rule, and then the full reply.
            Debug.Log(hResult.DATA.ERROR_CODE + "\r\n=======================\r\n" + hResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);
        }
     }

    /// <summary>
    /// Fetches an image through an ImageLoader and, once the image has loaded, posts the cached
    /// copy. Start does not call this method, so it runs only when something else triggers it.
    /// </summary>
    void TestCapture()
    {
        if (m_hImageLoader == null)
        {
            // GameObject.Find only sees active objects, so a GameObject with this exact name must
            // be active and must carry an ImageLoader the first time this runs. After that, the
            // cached reference skips the lookup.
            m_hImageLoader = GameObject.Find("KakaoStory").GetComponent<ImageLoader>();
        }

        // The completion event is registered before SetImagePath and LoadImage. The handler is
        // then already in place whenever the load finishes, even if LoadImage finishes before it
        // returns.
        m_hImageLoader.SetCompleteEvent(OnLoadBirdImgInfo);
        m_hImageLoader.SetImagePath("http://www.publisher.example/wp-content/uploads/2013/06/game_thumb.jpg", string.Empty, 300, 300, false);
        m_hImageLoader.LoadImage();
    }

    /// <summary>
    /// Runs as the loader's completion event, so GetCacheFilePath is read only after the load
    /// started by TestCapture has finished. The cached file is posted with a text message, an item
    /// id string, a success callback and an error callback that takes a status and a message.
    /// </summary>
    void OnLoadBirdImgInfo()
    {
        string strPath = m_hImageLoader.GetCacheFilePath();
        KakaoNativeExtension.Instance.PostToKakaoStory("Hello~ http://www.naver.com/ ", strPath, "itemid=03", onPostStoryComplete, onPostStoryError);
    }

    /// <summary>
    /// Success is logged through LogError and then shown to the user as a native alert.
    /// </summary>
    void onPostStoryComplete()
    {
        Debug.LogError("onPostStoryComplete");
        KakaoNativeExtension.Instance.ShowAlertMessage("Complete post story!");
    }

    /// <summary>
    /// Only the message text is shown to the user; the status argument is not displayed or logged.
    /// </summary>
    void onPostStoryError(string status, string message)
    {
        KakaoNativeExtension.Instance.ShowAlertMessage(message);
    }

	/// <summary>
	/// Replays a request stored in a CRetryObject through InternetData's POST_RETRY, using the same
	/// URL and post data. The original completion callback is passed back as well, so the reply
	/// goes to the handler that the first attempt would have used.
	/// </summary>
	void OnDisconnectResult(CRetryObject hRetryObject)
	{
		InternetData.GetInstance().POST_RETRY(hRetryObject.strURL, hRetryObject.hPostData, hRetryObject._OnLoadCompleteMsg); 
	}

    void Update()
    {
    }

    public void Test()
    {
    }


    /// <summary>
    /// Unlike BirdPrice, this request carries a player SID as well as the member SID, as most
    /// requests below do.
    /// </summary>
    public void FriendsReward()
    {
        CFriendsReward hFriendsReward = new CFriendsReward();
        hFriendsReward.m_nPlayerSID = "1";
        hFriendsReward.m_nMemberSID = "1";
        hFriendsReward.m_nLoginTime = "1382974729";
        hFriendsReward.m_strAuth_key = "AUTH_KEY_PLACEHOLDER";

        Server.GetInstance().FriendsReward(hFriendsReward, OnCompleteFriendsReward);
    }

    public void OnCompleteFriendsReward(string strJSON)
    {
        // In this reply RESULT_DATA is a single object, not a list, so friend_count is read
        // directly with no index.
        CFriendsRewardResult hResult = InternetData.GetInstance().GetJsonData<CFriendsRewardResult>(strJSON); if (hResult == null) Debug.Log("Unknown Error!"); else if (hResult.RESULT == "SUCCESS")
        {
            Debug.Log(hResult.DATA.RESULT_DATA.friend_count);
        }
        else
        {
            // The raw JSON is logged on its own here and again at the end of the combined error
            // line that follows.
            Debug.Log(strJSON); 
            Debug.Log(hResult.DATA.ERROR_CODE + "\r\n=======================\r\n" + hResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);
        }
    }

    /// <summary>
    /// Sends a coupon check with the coupon code given as the string 4, in the same form as the
    /// other numeric fields.
    /// </summary>
    public void CheckCoupon()
    {
        CCheckCouponInfo hCheckCouponInfo = new CCheckCouponInfo();
        hCheckCouponInfo.m_nPlayerSID = "1";
        hCheckCouponInfo.m_nMemberSID = "1";
        hCheckCouponInfo.m_nLoginTime = "1382974729";
        hCheckCouponInfo.m_strAuth_key = "AUTH_KEY_PLACEHOLDER";
        hCheckCouponInfo.m_strCoupon = "4";

        Server.GetInstance().CheckCoupon(hCheckCouponInfo, OnCompleteCheckCoupon);
    }

    public void OnCompleteCheckCoupon(string strJSON)
    {
        CCheckCouponInfoResult hResult = InternetData.GetInstance().GetJsonData<CCheckCouponInfoResult>(strJSON); if (hResult == null) Debug.Log("Unknown Error!"); else if (hResult.RESULT == "SUCCESS")
        {
            // On success, only the item_cnt field of the single RESULT_DATA object is logged.
            Debug.Log(hResult.DATA.RESULT_DATA.item_cnt);
        }
        else
        {
			Debug.Log(strJSON);
            Debug.Log(hResult.DATA.ERROR_CODE + "\r\n=======================\r\n" + hResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);
        }
    }

    /// <summary>
    /// Sends the unregister request with the same fixed member, player, login time and auth key
    /// values used by the calls around it.
    /// </summary>
    public void UnRegister()
    {
        CUnRegisterInfo hUnRegisterInfo = new CUnRegisterInfo();
        hUnRegisterInfo.m_nPlayerSID = "1";
        hUnRegisterInfo.m_nMemberSID = "1";
        hUnRegisterInfo.m_nLoginTime = "1382974729";

        hUnRegisterInfo.m_strAuth_key = "AUTH_KEY_PLACEHOLDER";


        Server.GetInstance().UnRegister(hUnRegisterInfo, OnCompleteUnRegister);
    }

    public void OnCompleteUnRegister(string strJSON)
    {
        CUnRegisterInfoResult hResult = InternetData.GetInstance().GetJsonData<CUnRegisterInfoResult>(strJSON); if (hResult == null) Debug.Log("Unknown Error!");
        else if (hResult.RESULT == "SUCCESS")
        {
            // The success branch logs mb_logindate taken from the reply's result object.
            Debug.Log(hResult.DATA.RESULT_DATA.mb_logindate);
        }
        else
        {
			Debug.Log(strJSON);
            Debug.Log(hResult.DATA.ERROR_CODE + "\r\n=======================\r\n" + hResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);
        }
    }

    public void CheckWing()
    {
        CCheckWing hCheckWing = new CCheckWing();
        hCheckWing.m_nPlayerSID = "1";
        hCheckWing.m_nMemberSID = "1";
        // All three statements share one source line. They still run left to right, so the request
        // is sent only after every field has been set.
        hCheckWing.m_nLoginTime = "1382974729";        hCheckWing.m_strAuth_key = "AUTH_KEY_PLACEHOLDER";        Server.GetInstance().CheckWing(hCheckWing, OnCompleteCheckWing);
    }

    public void OnCompleteCheckWing(string strJSON)
    {
        CCheckWingResult hResult = InternetData.GetInstance().GetJsonData<CCheckWingResult>(strJSON); if (hResult == null) Debug.Log("Unknown Error!"); else if (hResult.RESULT == "SUCCESS")
        {
            // On success, only the pl_strength field is logged.
            Debug.Log(hResult.DATA.RESULT_DATA.pl_strength);
        }
        else
        {
			Debug.Log(strJSON);
            Debug.Log(hResult.DATA.ERROR_CODE + "\r\n=======================\r\n" + hResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);
        }
    }

    /// <summary>
    /// Sends a line of error text to the server. Unlike most requests here, it sets no player SID,
    /// only the member SID.
    /// </summary>
    public void ErrorReporting()
    {
        CErrorReportingInfo hErrorReportingInfo = new CErrorReportingInfo();
        hErrorReportingInfo.m_nMemberSID = "1";
        hErrorReportingInfo.m_nLoginTime = "";
        hErrorReportingInfo.m_strAuth_key = "";
        hErrorReportingInfo.m_strErrorData = "NO KEY1232141"; 
        Server.GetInstance().ErrorReporting(hErrorReportingInfo, OnCompleteErrorReporting);
    }

    public void OnCompleteErrorReporting(string strJSON)
    {
        CErrorReportingInfoResult hResult = InternetData.GetInstance().GetJsonData<CErrorReportingInfoResult>(strJSON);
        if (hResult == null)
            Debug.Log("Unknown Error!");
        else if (hResult.RESULT == "SUCCESS")
        {
            // The result object's own lower-case result field is logged. It is separate from the
            // top-level RESULT checked just above.
            Debug.Log(hResult.DATA.RESULT_DATA.result);
        }
        else
        {
            Debug.Log(strJSON);
            Debug.Log(hResult.DATA.ERROR_CODE + "\r\n=======================\r\n" + hResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);
        }
    }

    /// <summary>
    /// Requests the message list for member 1 and player 1. The reply arrives as a list in
    /// RESULT_DATA.
    /// </summary>
    public void MessageList()
    {
        CMessageListInfo hMessageListInfo = new CMessageListInfo();
        hMessageListInfo.m_nMemberSID = "1";
        hMessageListInfo.m_nPlayerSID = "1";
        hMessageListInfo.m_nLoginTime = "1378830823";
        hMessageListInfo.m_strAuth_key = "AUTH_KEY_PLACEHOLDER";

        Server.GetInstance().MessageList(hMessageListInfo, OnCompleteMessageList);
    }

    public void OnCompleteMessageList(string strJSON)
    {
        // The error branch of this handler logs only the combined error line, without logging the
        // raw JSON separately first.
        CMessageListInfoResult hResult = InternetData.GetInstance().GetJsonData<CMessageListInfoResult>(strJSON); if (hResult == null) Debug.Log("Unknown Error!"); else if (hResult.RESULT == "SUCCESS")
        {
            // Indexes the first message without a Count check, so a successful reply is expected
            // to list at least one message.
            Debug.Log(hResult.DATA.RESULT_DATA[0].pl_name);
            Debug.Log("SUCCESS");
        }
        else
        {
            Debug.Log(hResult.DATA.ERROR_CODE + "\r\n=======================\r\n" + hResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);
        }
    }

    /// <summary>
    /// The sender SIDs are 1 and the target SIDs are 2, so the request names two different players.
    /// </summary>
    public void SendFeather()
    {
        CSendFeatherInfo hSendFeatherInfo = new CSendFeatherInfo();
        hSendFeatherInfo.m_nMemberSID = "1";
        hSendFeatherInfo.m_nPlayerSID = "1";
        hSendFeatherInfo.m_nTargetMemberSID = "2";
        hSendFeatherInfo.m_nTargetPlayerSID = "2";
        hSendFeatherInfo.m_nLoginTime = "1377485914";
        hSendFeatherInfo.m_strAuth_key = "AUTH_KEY_PLACEHOLDER";

        Server.GetInstance().SendFeather(hSendFeatherInfo, OnCompleteSendFeather);
    }

    public void OnCompleteSendFeather(string strJSON)
    {
        CSendFeatherInfoResult hResult = InternetData.GetInstance().GetJsonData<CSendFeatherInfoResult>(strJSON); if (hResult == null) Debug.Log("Unknown Error!"); else if (hResult.RESULT == "SUCCESS")
        {
            Debug.Log(hResult.DATA.RESULT_DATA.RESULT);
        }
        else
        {
            Debug.Log(strJSON); 
            // The first separator ends with the request name. A failure therefore prints as E1, a
            // rule ending in SendFeather, then the description, which shows which request failed
            // when several logs are mixed together.
            Debug.Log(hResult.DATA.ERROR_CODE + "\r\n=======================SendFeather\r\n" + hResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);
        }
    }

    
    /// <summary>
    /// Besides the sender, this request names a message SID, 18, and a target player SID, 2. Both
    /// go to the server as strings.
    /// </summary>
    public void RecvItem()
    {
        CRecvItemInfo hRecvItemInfo = new CRecvItemInfo();
        hRecvItemInfo.m_nMemberSID = "1";
        hRecvItemInfo.m_nPlayerSID = "1";
        hRecvItemInfo.m_nMessageSID = "18";
        hRecvItemInfo.m_nTargetPlayerSID = "2";
        hRecvItemInfo.m_nLoginTime = "1377485914";
        hRecvItemInfo.m_strAuth_key = "AUTH_KEY_PLACEHOLDER";

        Server.GetInstance().RecvItem(hRecvItemInfo, OnCompleteRecvItem);
    }

    public void OnCompleteRecvItem(string strJSON)
    {
        CRecvItemInfoResult hResult = InternetData.GetInstance().GetJsonData<CRecvItemInfoResult>(strJSON); if (hResult == null) Debug.Log("Unknown Error!"); else if (hResult.RESULT == "SUCCESS")
        {
            Debug.Log(hResult.DATA.RESULT_DATA.item);
        }
        else
        {
            Debug.Log(strJSON);
            // The error separator is tagged RecvItem, in the same way that SendFeather tags its
            // own.
            Debug.Log(hResult.DATA.ERROR_CODE + "\r\n=======================RecvItem\r\n" + hResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);
        }
    }

    /// <summary>
    /// Sets the message block flag to the string Y. Register sends the related m_strMsgBlocked
    /// field as N.
    /// </summary>
    public void MessageBlock()
    {
        CMessageBlockInfo hMessageBlockInfo = new CMessageBlockInfo();
        hMessageBlockInfo.m_nMemberSID = "1";
        hMessageBlockInfo.m_nPlayerSID = "1";
        hMessageBlockInfo.m_strMessageBlock = "Y";
        hMessageBlockInfo.m_nLoginTime = "1377485914";
        hMessageBlockInfo.m_strAuth_key = "AUTH_KEY_PLACEHOLDER";

        Server.GetInstance().MessageBlock(hMessageBlockInfo, OnCompleteMessageBlock);
    }

    public void OnCompleteMessageBlock(string strJSON)
    {
        CMessageBlockInfoResult hResult = InternetData.GetInstance().GetJsonData<CMessageBlockInfoResult>(strJSON); if (hResult == null) Debug.Log("Unknown Error!"); else if (hResult.RESULT == "SUCCESS")
        {
            Debug.Log(hResult.DATA.RESULT_DATA.RESULT);
        }
        else
        {
            Debug.Log(strJSON);
            // The error separator carries the MessageBlock tag so that this failure can be told
            // apart in the log.
            Debug.Log(hResult.DATA.ERROR_CODE + "\r\n=======================MessageBlock\r\n" + hResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);
        }
    }

   
    /// <summary>
    /// Requests the item table with type 0, sent as a string like every other field.
    /// </summary>
    public void GetItemTable()
    {
        CGetItemTableInfo hGetItemTableInfo = new CGetItemTableInfo();
        hGetItemTableInfo.m_nMemberSID = "1";
        hGetItemTableInfo.m_nPlayerSID = "1";
        hGetItemTableInfo.m_nType = "0";
        hGetItemTableInfo.m_nLoginTime = "1378830823";
        hGetItemTableInfo.m_strAuth_key = "AUTH_KEY_PLACEHOLDER";

        Server.GetInstance().GetItemTable(hGetItemTableInfo, OnCompleteGetItemTable);
    }

    public void OnCompleteGetItemTable(string strJSON)
    {
        CGetItemTableInfoResult hResult = InternetData.GetInstance().GetJsonData<CGetItemTableInfoResult>(strJSON); if (hResult == null) Debug.Log("Unknown Error!"); else if (hResult.RESULT == "SUCCESS")
        {
            Debug.Log("SUCCESS");
            // Count is checked before indexing, so an empty table still logs SUCCESS and does not
            // throw on RESULT_DATA[0].
            if (hResult.DATA.RESULT_DATA.Count > 0)
            {
                Debug.Log(hResult.DATA.RESULT_DATA[0].im_code_cash);
            }
        }
        else
        {
			Debug.Log(strJSON);
            Debug.Log(hResult.DATA.ERROR_CODE + "\r\n=======================\r\n" + hResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);
        }
    }

    public void InviteList()
    {
        CInviteListInfo hInviteListInfo = new CInviteListInfo();
        hInviteListInfo.m_nMemberSID = "1";
        hInviteListInfo.m_nPlayerSID = "1";
        hInviteListInfo.m_nLoginTime = "1378830823";
        hInviteListInfo.m_strAuth_key = "AUTH_KEY_PLACEHOLDER";
        Server.GetInstance().InviteList(hInviteListInfo, OnCompleteInviteList);
    }

    /// <summary>
    /// Follows the same guard as OnCompleteGetItemTable: iv_id is read only when the list has at
    /// least one entry.
    /// </summary>
    public void OnCompleteInviteList(string strJSON)
    {
        CInviteListInfoResult hResult = InternetData.GetInstance().GetJsonData<CInviteListInfoResult>(strJSON); if (hResult == null) Debug.Log("Unknown Error!"); else if (hResult.RESULT == "SUCCESS")
        {
            Debug.Log("SUCCESS");
            if (hResult.DATA.RESULT_DATA.Count > 0)
            {
                Debug.Log(hResult.DATA.RESULT_DATA[0].iv_id);
            }
        }
        else
        {
            // As in the other handlers that skip the separate raw log, the JSON appears only at
            // the end of this combined line.
            Debug.Log(hResult.DATA.ERROR_CODE + "\r\n=======================\r\n" + hResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);
        }
    }

    /// <summary>
    /// Turns the caller's list into JSON text with GetJsonText first. The server receives that text
    /// in m_strInviteList, not the list object.
    /// </summary>
    public void InviteFriend(List<CInviteItem> INVITE_LIST)
    {
        string strData = InternetData.GetInstance().GetJsonText(INVITE_LIST);

        CInviteFriendInfo hInviteFriendInfo = new CInviteFriendInfo();
        hInviteFriendInfo.m_nMemberSID = "1";
        hInviteFriendInfo.m_nPlayerSID = "1";
        hInviteFriendInfo.m_strInviteList = strData;
        hInviteFriendInfo.m_nLoginTime = "1378830823";
        hInviteFriendInfo.m_strAuth_key = "AUTH_KEY_PLACEHOLDER";
        Server.GetInstance().InviteFriend(hInviteFriendInfo, OnCompleteInviteFriend);
    }
    public void OnCompleteInviteFriend(string strJSON)
    {
        // Success carries no fields worth logging here, so only the word SUCCESS is printed.
        CInviteFriendInfoResult hResult = InternetData.GetInstance().GetJsonData<CInviteFriendInfoResult>(strJSON); if (hResult == null) Debug.Log("Unknown Error!"); else if (hResult.RESULT == "SUCCESS")
        {
            Debug.Log("SUCCESS");
        }
        else
        {
			Debug.Log(strJSON); 
            Debug.Log(hResult.DATA.ERROR_CODE + "\r\n=======================\r\n" + hResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);
        }
    }

   /// <summary>
   /// Serializes the caller's friend list once and sends both the text and an MD5 hash of it.
   /// </summary>
   public void SetFriendInfo(List<CFriendItem> FRIEND_LIST)
    {
        string strData = InternetData.GetInstance().GetJsonText(FRIEND_LIST);

        CSetFriendInfoInfo hSetFriendInfoInfo = new CSetFriendInfoInfo();
        hSetFriendInfoInfo.m_nMemberSID = "1";
        hSetFriendInfoInfo.m_nPlayerSID = "1";
        hSetFriendInfoInfo.m_strFriendList = strData;
        // The hash is computed over the same strData string that is sent. Any change to how
        // strData is built changes both the text and its hash together, so the two stay
        // consistent.
        hSetFriendInfoInfo.m_strFriendHash = new Protocol().GetMD5(strData);
        hSetFriendInfoInfo.m_nLoginTime = "1378830823";
        hSetFriendInfoInfo.m_strAuth_key = "AUTH_KEY_PLACEHOLDER";
        Server.GetInstance().SetFriendInfo(hSetFriendInfoInfo, OnCompleteSetFriendInfo);
    }
    public void OnCompleteSetFriendInfo(string strJSON)
    {
        CSetFriendInfoInfoResult hResult = InternetData.GetInstance().GetJsonData<CSetFriendInfoInfoResult>(strJSON); if (hResult == null) Debug.Log("Unknown Error!"); else if (hResult.RESULT == "SUCCESS")
        {
            Debug.Log("SUCCESS");
        }
        else
        {
			Debug.Log(strJSON); 
            Debug.Log(hResult.DATA.ERROR_CODE + "\r\n=======================\r\n" + hResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);
        }
    }

    /// <summary>
    /// Sends a push key as a plain string, together with the usual member, player, login time and
    /// auth key fields.
    /// </summary>
    public void SetPushKey()
    {
        CSetPushKeyInfo hSetPushKeyInfo = new CSetPushKeyInfo();
        hSetPushKeyInfo.m_nMemberSID = "1";
        hSetPushKeyInfo.m_nPlayerSID = "1";
        hSetPushKeyInfo.m_nLoginTime = "1381502864";
        hSetPushKeyInfo.m_strAuth_key = "AUTH_KEY_PLACEHOLDER";
        hSetPushKeyInfo.m_strPushKey = "NO KEY1232141";

        Server.GetInstance().SetPushKey(hSetPushKeyInfo, OnCompleteSetPushKey);
    }

    public void OnCompleteSetPushKey(string strJSON)
    {
        CSetPushKeyInfoResult hResult = InternetData.GetInstance().GetJsonData<CSetPushKeyInfoResult>(strJSON); if (hResult == null) Debug.Log("Unknown Error!"); else if (hResult.RESULT == "SUCCESS")
        {
            Debug.Log("SUCCESS");
        }
        else
        {
			Debug.Log(strJSON);
            Debug.Log(hResult.DATA.ERROR_CODE + "\r\n=======================\r\n" + hResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);
        }
    }

    /// <summary>
    /// Sets the push flag to Y. OnCompleteSetPushState then logs the state that the server reports
    /// back.
    /// </summary>
    public void SetPushState()
    {
        CSetPushStateInfo hSetPushStateInfo = new CSetPushStateInfo();
        hSetPushStateInfo.m_nMemberSID = "1";
        hSetPushStateInfo.m_nPlayerSID = "1";
        hSetPushStateInfo.m_nLoginTime = "1384095434";
        hSetPushStateInfo.m_strAuth_key = "AUTH_KEY_PLACEHOLDER";
        hSetPushStateInfo.m_strPushYN = "Y";
        Server.GetInstance().SetPushState(hSetPushStateInfo, OnCompleteSetPushState);
    }

    public void OnCompleteSetPushState(string strJSON)
    {
        CSetPushStateInfoResult hResult = InternetData.GetInstance().GetJsonData<CSetPushStateInfoResult>(strJSON); if (hResult == null) Debug.Log("Unknown Error!"); else if (hResult.RESULT == "SUCCESS")
        {
			// Logs the server's mb_push_state, so the stored value can be compared with the Y that
			// was sent.
			Debug.Log(hResult.DATA.RESULT_DATA.mb_push_state);
            Debug.Log("SUCCESS");
        }
        else
        {
			Debug.Log(strJSON);
            Debug.Log(hResult.DATA.ERROR_CODE + "\r\n=======================\r\n" + hResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);
        }
    }

    /// <summary>
    /// Sends the bird SID 1041 as a string. The handler logs pl_relay from the reply.
    /// </summary>
    public void SetRelay()
    {
        CSetRelayInfo hSetRelayInfo = new CSetRelayInfo();
        hSetRelayInfo.m_nMemberSID = "1";
        hSetRelayInfo.m_nPlayerSID = "1";
        hSetRelayInfo.m_nLoginTime = "1381502864";
        hSetRelayInfo.m_strAuth_key = "AUTH_KEY_PLACEHOLDER";
        hSetRelayInfo.m_nBirdSID = "1041";
        Server.GetInstance().SetRelay(hSetRelayInfo, OnCompleteSetRelay);
    }

    public void OnCompleteSetRelay(string strJSON)
    {
        CSetRelayInfoResult hResult = InternetData.GetInstance().GetJsonData<CSetRelayInfoResult>(strJSON); if (hResult == null) Debug.Log("Unknown Error!"); else if (hResult.RESULT == "SUCCESS")
        {
			Debug.Log(hResult.DATA.RESULT_DATA.pl_relay);
        }
        else
        {
			Debug.Log(strJSON);
            Debug.Log(hResult.DATA.ERROR_CODE + "\r\n=======================\r\n" + hResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);
        }
    }

    /// <summary>
    /// Sends an action string INFO and a refresh time string along with the usual fields. The
    /// handler reads total_meter from the reply.
    /// </summary>
    public void GetMoonMeter()
    {
        CGetMoonMeterInfo hGetMoonMeterInfo = new CGetMoonMeterInfo();
        hGetMoonMeterInfo.m_nMemberSID = "1";
        hGetMoonMeterInfo.m_nPlayerSID = "1";
        hGetMoonMeterInfo.m_nLoginTime = "1379325724";
        hGetMoonMeterInfo.m_strAuth_key = "AUTH_KEY_PLACEHOLDER";
        hGetMoonMeterInfo.m_nRefreshTime = "17653258";
        hGetMoonMeterInfo.m_strAction = "INFO";

        Server.GetInstance().GetMoonMeter(hGetMoonMeterInfo, OnCompleteGetMoonMeter);
    }

    public void OnCompleteGetMoonMeter(string strJSON)
    {
        CGetMoonMeterInfoResult hResult = InternetData.GetInstance().GetJsonData<CGetMoonMeterInfoResult>(strJSON); if (hResult == null) Debug.Log("Unknown Error!"); else if (hResult.RESULT == "SUCCESS")
        {
            // Joins the meter value with a suffix. For example, a total_meter of 120 prints 120m /
            // SUCCESS.
            Debug.Log(hResult.DATA.RESULT_DATA.total_meter + "m / SUCCESS");
        }
        else
        {
            Debug.Log(hResult.DATA.ERROR_CODE + "\r\n=======================\r\n" + hResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);
        }
    }

    /// <summary>
    /// Sends the logout request. The handler logs only SUCCESS, or the combined error line.
    /// </summary>
    public void Logout()
    {
        CLogoutInfo hLogoutInfo = new CLogoutInfo();
        hLogoutInfo.m_nMemberSID = "1";
        hLogoutInfo.m_nPlayerSID = "1";
        hLogoutInfo.m_nLoginTime = "1378830823";
        hLogoutInfo.m_strAuth_key = "AUTH_KEY_PLACEHOLDER";
        Server.GetInstance().Logout(hLogoutInfo, OnCompleteLogout);
    }

    public void OnCompleteLogout(string strJSON)
    {
        CLogoutInfoResult hResult = InternetData.GetInstance().GetJsonData<CLogoutInfoResult>(strJSON); if (hResult == null) Debug.Log("Unknown Error!"); else if (hResult.RESULT == "SUCCESS")
        {
            Debug.Log("SUCCESS");
        }
        else
        {
            Debug.Log(hResult.DATA.ERROR_CODE + "\r\n=======================\r\n" + hResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);
        }
    }


    /// <summary>
    /// Item SID 55 and item code 1103 go in separate fields, so the request names both a specific
    /// owned item and its code.
    /// </summary>
    public void UseItem()
    {
        CUseItemInfo hUseItemInfo = new CUseItemInfo();
        hUseItemInfo.m_nMemberSID = "1";
        hUseItemInfo.m_nPlayerSID = "1";
        hUseItemInfo.m_nLoginTime = "1379387753";
        hUseItemInfo.m_strAuth_key = "AUTH_KEY_PLACEHOLDER";
        hUseItemInfo.m_nItemSID = "55";
        hUseItemInfo.m_nItemCode = "1103";

        Server.GetInstance().UseItem(hUseItemInfo, OnCompleteUseItem);
    }

    public void OnCompleteUseItem(string strJSON)
    {
        CUseItemInfoResult hResult = InternetData.GetInstance().GetJsonData<CUseItemInfoResult>(strJSON); if (hResult == null) Debug.Log("Unknown Error!"); else if (hResult.RESULT == "SUCCESS")
        {
			// Success logs the raw JSON first and then im_cnt, so the parsed count can be checked
			// against the full reply.
			Debug.Log (strJSON);
            Debug.Log(hResult.DATA.RESULT_DATA.im_cnt);
        }
        else
        {
			Debug.Log(strJSON);
            Debug.Log(hResult.DATA.ERROR_CODE + "\r\n=======================UseItem\r\n" + hResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);
        }
    }

    /// <summary>
    /// Sends item code 1300 with coin 0, cash 10 and count 1, all as strings.
    /// </summary>
    public void BuyItem()
    {
        CBuyItemInfo hBuyItemInfo = new CBuyItemInfo();
        hBuyItemInfo.m_nMemberSID = "1";
        hBuyItemInfo.m_nPlayerSID = "1";
        hBuyItemInfo.m_nLoginTime = "1378805729";
        hBuyItemInfo.m_strAuth_key = "AUTH_KEY_PLACEHOLDER";
        hBuyItemInfo.m_nItemCode = "1300";
        hBuyItemInfo.m_nCoin = "0";
        hBuyItemInfo.m_nCash = "10";
        hBuyItemInfo.m_nItemCnt = "1";

        Server.GetInstance().BuyItem(hBuyItemInfo, OnCompleteBuyItem);
    }

    public void OnCompleteBuyItem(string strJSON)
    {
        CBuyItemInfoResult hResult = InternetData.GetInstance().GetJsonData<CBuyItemInfoResult>(strJSON); if (hResult == null) Debug.Log("Unknown Error!"); else if (hResult.RESULT == "SUCCESS")
        {
            Debug.Log(hResult.DATA.RESULT_DATA.im_cnt);
        }
        else
        {
            Debug.Log(strJSON);
            // The error separator is tagged BuyItem.
            Debug.Log(hResult.DATA.ERROR_CODE + "\r\n=======================BuyItem\r\n" + hResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);
        }
    }


    /// <summary>
    /// Sends m_nOpton as 2 and the bird SID as 0; both field names are used exactly as the request
    /// type spells them.
    /// </summary>
    public void HatchEgg()
    {
        CHatchEggInfo hHatchEgg = new CHatchEggInfo();
        hHatchEgg.m_nMemberSID = "1";
        hHatchEgg.m_nPlayerSID = "1";
        hHatchEgg.m_nOpton = "2";
        hHatchEgg.m_nBirdSID = "0";
        hHatchEgg.m_nLoginTime = "1377485914";
        hHatchEgg.m_strAuth_key = "AUTH_KEY_PLACEHOLDER";

        Server.GetInstance().HatchEgg(hHatchEgg, OnCompleteHatchEgg);
    }

    public void OnCompleteHatchEgg(string strJSON)
    {
        CHatchEggInfoResult hResult = InternetData.GetInstance().GetJsonData<CHatchEggInfoResult>(strJSON); if (hResult == null) Debug.Log("Unknown Error!"); else if (hResult.RESULT == "SUCCESS")
        {
            // Serializes the parsed result back to JSON and logs it next to the raw reply.
            // Comparing the two lines shows which fields the result type actually kept.
            Debug.Log(InternetData.GetInstance().GetJsonText(hResult));
            Debug.Log(strJSON);
            // br_code_pet_option1 is read from the single result object after both dumps.
            Debug.Log(hResult.DATA.RESULT_DATA.br_code_pet_option1);
        }
        else
        {
            Debug.Log(strJSON);
            Debug.Log(hResult.DATA.ERROR_CODE + "\r\n=======================HatchEgg\r\n" + hResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);
        }
    }

    /// <summary>
    /// Sends the pet flag as N. BirdList sends the same named field as Y.
    /// </summary>
    public void ExpandNest()
    {
        CExpandNestInfo hExpandNest = new CExpandNestInfo();
        hExpandNest.m_nMemberSID = "1";
        hExpandNest.m_nPlayerSID = "1";
        hExpandNest.m_strPetYN = "N";
        hExpandNest.m_nLoginTime = "1377485914";
        hExpandNest.m_strAuth_key = "AUTH_KEY_PLACEHOLDER";

        Server.GetInstance().ExpandNest(hExpandNest, OnCompleteExpandNest);
    }

    public void OnCompleteExpandNest(string strJSON)
    {
        CExpandNestInfoResult hResult = InternetData.GetInstance().GetJsonData<CExpandNestInfoResult>(strJSON); if (hResult == null) Debug.Log("Unknown Error!"); else if (hResult.RESULT == "SUCCESS")
        {
            // On success, the new pl_birdnest_size from the reply is logged.
            Debug.Log(hResult.DATA.RESULT_DATA.pl_birdnest_size);
        }
        else
        {
            Debug.Log(strJSON);
            Debug.Log(hResult.DATA.ERROR_CODE + "\r\n=======================ExpandNest\r\n" + hResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);
        }
    }

    /// <summary>
    /// Requests slot 2. The handler logs pl_slot so that the slot the server granted can be
    /// checked.
    /// </summary>
    public void BuyPetSlot()
    {
        CBuyPetSlotInfo hBuyPetSlot = new CBuyPetSlotInfo();
        hBuyPetSlot.m_nMemberSID = "1";
        hBuyPetSlot.m_nPlayerSID = "1";
        hBuyPetSlot.m_nSlot = "2";
        hBuyPetSlot.m_nLoginTime = "1377485914";
        hBuyPetSlot.m_strAuth_key = "AUTH_KEY_PLACEHOLDER";

        Server.GetInstance().BuyPetSlot(hBuyPetSlot, OnCompleteBuyPetSlot);
    }

    public void OnCompleteBuyPetSlot(string strJSON)
    {
        CBuyPetSlotInfoResult hResult = InternetData.GetInstance().GetJsonData<CBuyPetSlotInfoResult>(strJSON); if (hResult == null) Debug.Log("Unknown Error!"); else if (hResult.RESULT == "SUCCESS")
        {
            Debug.Log(hResult.DATA.RESULT_DATA.pl_slot);
        }
        else
        {
			Debug.Log(strJSON);
            Debug.Log(hResult.DATA.ERROR_CODE + "\r\n=======================\r\n" + hResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);
        }
    }


    /// <summary>
    /// Starts auto-fly with only the common identity fields. The handler logs pl_autofly_progress.
    /// </summary>
    public void StartAutoFly()
    {
        CStartAutoFlyInfo hStartAutoFly = new CStartAutoFlyInfo();
        hStartAutoFly.m_nMemberSID = "1";
        hStartAutoFly.m_nPlayerSID = "1";
        hStartAutoFly.m_nLoginTime = "1377485914";
        hStartAutoFly.m_strAuth_key = "AUTH_KEY_PLACEHOLDER";

        Server.GetInstance().StartAutoFly(hStartAutoFly, OnCompleteStartAutoFly);
    }

    public void OnCompleteStartAutoFly(string strJSON)
    {
        CStartAutoFlyInfoResult hResult = InternetData.GetInstance().GetJsonData<CStartAutoFlyInfoResult>(strJSON); if (hResult == null) Debug.Log("Unknown Error!"); else if (hResult.RESULT == "SUCCESS")
        {
            Debug.Log(hResult.DATA.RESULT_DATA.pl_autofly_progress);
        }
        else
        {
			Debug.Log(strJSON);
            Debug.Log(hResult.DATA.ERROR_CODE + "\r\n=======================\r\n" + hResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);
        }
    }


    /// <summary>
    /// Stops auto-fly with the same identity fields as StartAutoFly.
    /// </summary>
    public void StopAutoFly()
    {
        CStopAutoFlyInfo hStopAutoFly = new CStopAutoFlyInfo();
        hStopAutoFly.m_nMemberSID = "1";
        hStopAutoFly.m_nPlayerSID = "1";
        hStopAutoFly.m_nLoginTime = "1377485914";
        hStopAutoFly.m_strAuth_key = "AUTH_KEY_PLACEHOLDER";

        Server.GetInstance().StopAutoFly(hStopAutoFly, OnCompleteStopAutoFly);
    }

    public void OnCompleteStopAutoFly(string strJSON)
    {
        CStopAutoFlyInfoResult hResult = InternetData.GetInstance().GetJsonData<CStopAutoFlyInfoResult>(strJSON); if (hResult == null) Debug.Log("Unknown Error!"); else if (hResult.RESULT == "SUCCESS")
        {
            // Passes the whole RESULT_DATA object to Debug.Log, which prints whatever its
            // ToString() returns rather than a chosen field.
            Debug.Log(hResult.DATA.RESULT_DATA);
        }
        else
        {
			Debug.Log(strJSON);
            Debug.Log(hResult.DATA.ERROR_CODE + "\r\n=======================\r\n" + hResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);
        }
    }
    /// <summary>
    /// Names friend player 2 and sends a score of 100000 and a coin value of 10000. The handler
    /// logs pl_coin from the reply.
    /// </summary>
    public void BoastScore()
    {
        CBoastScoreInfo hBoastScoreInfo = new CBoastScoreInfo();
        hBoastScoreInfo.m_nMemberSID = "1";
        hBoastScoreInfo.m_nPlayerSID = "1";
        hBoastScoreInfo.m_nLoginTime = "1377485914";
        hBoastScoreInfo.m_strAuth_key = "AUTH_KEY_PLACEHOLDER";
        hBoastScoreInfo.m_nFriendPlayerSID = "2";
        hBoastScoreInfo.m_nScore = "100000";
        hBoastScoreInfo.m_nCoin = "10000";

        Server.GetInstance().BoastScore(hBoastScoreInfo, OnCompleteBoastScore);
    }

    public void OnCompleteBoastScore(string strJSON)
    {
        CBoastScoreInfoResult hResult = InternetData.GetInstance().GetJsonData<CBoastScoreInfoResult>(strJSON); if (hResult == null) Debug.Log("Unknown Error!"); else if (hResult.RESULT == "SUCCESS")
        {
            Debug.Log(hResult.DATA.RESULT_DATA.pl_coin);
        }
        else
        {
            Debug.Log(strJSON);
            Debug.Log(hResult.DATA.ERROR_CODE + "\r\n=======================\r\n" + hResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);
        }
    }

    /// <summary>
    /// Requests the bird list with the pet flag Y.
    /// </summary>
    public void BirdList()
    {
        CBirdListInfo hBirdListInfo = new CBirdListInfo();
        hBirdListInfo.m_nMemberSID = "1";
        hBirdListInfo.m_nPlayerSID = "1";
        hBirdListInfo.m_strPetYN = "Y";
        hBirdListInfo.m_nLoginTime = "1376296986";
        hBirdListInfo.m_strAuth_key = "AUTH_KEY_PLACEHOLDER";
        Server.GetInstance().BirdList(hBirdListInfo, OnCompleteBirdList);
    }

    public void OnCompleteBirdList(string strJSON)
    {
        CBirdListInfoResult hResult = InternetData.GetInstance().GetJsonData<CBirdListInfoResult>(strJSON); if (hResult == null) Debug.Log("Unknown Error!"); else if (hResult.RESULT == "SUCCESS")
        {
            // Indexes the first bird without a Count check, so a successful reply is expected to
            // list at least one bird.
            Debug.Log(hResult.DATA.RESULT_DATA[0].br_sid);
        }
        else
        {
			Debug.Log(strJSON);
            Debug.Log(hResult.DATA.ERROR_CODE + "\r\n=======================\r\n" + hResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);
        }
    }

    /// <summary>
    /// This is the only request here that has no request object: the call takes just the callback.
    /// </summary>
    public void AllBirdList()
    {
        Server.GetInstance().AllBirdList(OnLoadCompleteAllBirdList);
    }

    /// <summary>
    /// Parses into CAllBirdListInfoResultData directly and does not check RESULT, so any non-null
    /// parse is treated as success.
    /// </summary>
    public void OnLoadCompleteAllBirdList(string strJSON)
    {
        Debug.Log(strJSON);
        CAllBirdListInfoResultData hResult = InternetData.GetInstance().GetJsonData<CAllBirdListInfoResultData>(strJSON);
        if (hResult == null)
            Debug.Log("Unknown Error!");
        else
        {
            // Reads index 1, the second entry, so the reply must hold at least two birds for this
            // line to run.
            Debug.Log(hResult.BIRD_DATA[1].br_code_name);
        }
    }

    /// <summary>
    /// Equips bird 52 into slot 1.
    /// </summary>
    public void EquipBird()
    {
        CEquipBirdInfo hEquipBirdInfo = new CEquipBirdInfo();
        hEquipBirdInfo.m_nMemberSID = "1";
        hEquipBirdInfo.m_nPlayerSID = "1";
        hEquipBirdInfo.m_nBirdSID = "52";
        hEquipBirdInfo.m_nSlot = "1";
        hEquipBirdInfo.m_nLoginTime = "1376296986";
        hEquipBirdInfo.m_strAuth_key = "AUTH_KEY_PLACEHOLDER";
        Server.GetInstance().EquipBird(hEquipBirdInfo, OnCompleteEquipBird);
    }

    public void OnCompleteEquipBird(string strJSON)
    {
        CEquipBirdInfoResult hResult = InternetData.GetInstance().GetJsonData<CEquipBirdInfoResult>(strJSON); if (hResult == null) Debug.Log("Unknown Error!"); else if (hResult.RESULT == "SUCCESS")
        {
            // Logs m_nBirdSID from the reply's result object.
            Debug.Log(hResult.DATA.RESULT_DATA.m_nBirdSID);
        }
        else
        {
			Debug.Log(strJSON);
            Debug.Log(hResult.DATA.ERROR_CODE + "\r\n=======================\r\n" + hResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);
        }
    }

    /// <summary>
    /// LevelUpBird, GrowUpBird and SellBird all send the same bird SID, 251.
    /// </summary>
    public void LevelUpBird()
    {
        CLevelUpBirdInfo hLevelUpBirdInfo = new CLevelUpBirdInfo();
        hLevelUpBirdInfo.m_nMemberSID = "1";
        hLevelUpBirdInfo.m_nPlayerSID = "1";
        hLevelUpBirdInfo.m_nBirdSID = "251";
        hLevelUpBirdInfo.m_nLoginTime = "1376633931";
        hLevelUpBirdInfo.m_strAuth_key = "AUTH_KEY_PLACEHOLDER";
        Server.GetInstance().LevelUpBird(hLevelUpBirdInfo, OnCompleteLevelUpBird);
    }

    public void OnCompleteLevelUpBird(string strJSON)
    {
        CLevelUpBirdInfoResult hResult = InternetData.GetInstance().GetJsonData<CLevelUpBirdInfoResult>(strJSON); if (hResult == null) Debug.Log("Unknown Error!"); else if (hResult.RESULT == "SUCCESS")
        {
            // On success, the bird's br_level from the reply is logged.
            Debug.Log(hResult.DATA.RESULT_DATA.br_level);
        }
        else
        {
			Debug.Log(strJSON);
            Debug.Log(hResult.DATA.ERROR_CODE + "\r\n=======================\r\n" + hResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);
        }
    }

    public void GrowUpBird()
    {
        CGrowUpBirdInfo hGrowUpBirdInfo = new CGrowUpBirdInfo();
        hGrowUpBirdInfo.m_nMemberSID = "1";
        hGrowUpBirdInfo.m_nPlayerSID = "1";
        hGrowUpBirdInfo.m_nBirdSID = "251";
        hGrowUpBirdInfo.m_nLoginTime = "1376633931";
        hGrowUpBirdInfo.m_strAuth_key = "AUTH_KEY_PLACEHOLDER";
        Server.GetInstance().GrowUpBird(hGrowUpBirdInfo, OnCompleteGrowUpBird);
    }

    public void OnCompleteGrowUpBird(string strJSON)
    {
        CGrowUpBirdInfoResult hResult = InternetData.GetInstance().GetJsonData<CGrowUpBirdInfoResult>(strJSON); if (hResult == null) Debug.Log("Unknown Error!"); else if (hResult.RESULT == "SUCCESS")
        {
            // On success, br_option1_sid from the reply is logged.
            Debug.Log(hResult.DATA.RESULT_DATA.br_option1_sid);
        }
        else
        {
			Debug.Log(strJSON);
            Debug.Log(hResult.DATA.ERROR_CODE + "\r\n=======================\r\n" + hResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);
        }
    }

    public void SellBird()
    {
        CSellBirdInfo hSellBirdInfo = new CSellBirdInfo();
        hSellBirdInfo.m_nMemberSID = "1";
        hSellBirdInfo.m_nPlayerSID = "1";
        hSellBirdInfo.m_nBirdSID = "251";
        hSellBirdInfo.m_nLoginTime = "1376633931";
        hSellBirdInfo.m_strAuth_key = "AUTH_KEY_PLACEHOLDER";
        Server.GetInstance().SellBird(hSellBirdInfo, OnCompleteSellBird);
    }

    public void OnCompleteSellBird(string strJSON)
    {
        CSellBirdInfoResult hResult = InternetData.GetInstance().GetJsonData<CSellBirdInfoResult>(strJSON); if (hResult == null) Debug.Log("Unknown Error!"); else if (hResult.RESULT == "SUCCESS")
        {
            // The reply's br_sid is logged, so the sold bird's SID can be matched against the 251
            // that was sent.
            Debug.Log(hResult.DATA.RESULT_DATA.br_sid);
        }
        else
        {
			Debug.Log(strJSON);
            Debug.Log(hResult.DATA.ERROR_CODE + "\r\n=======================\r\n" + hResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);
        }
    }

    /// <summary>
    /// Sends rank type 2, both limits 0, a fixed rank hash string and a last update time of 0.
    /// </summary>
    public void Ranking()
    {
        CRankingInfo hRankingInfo = new CRankingInfo();
        hRankingInfo.m_nPlayerSID = "1";
        hRankingInfo.m_nMemberSID = "1";
        hRankingInfo.m_nLoginTime = "1384708818";
        hRankingInfo.m_strAuth_key = "AUTH_KEY_PLACEHOLDER";
        hRankingInfo.m_nRankType = "2";
        hRankingInfo.m_nLimitStart = "0";
        hRankingInfo.m_nLImitEnd = "0";
        hRankingInfo.m_strRankHash = "cd79ec6baa5a443a8133a0079505ada";
        hRankingInfo.m_nLastUpdateTime = "0";
        Server.GetInstance().Ranking(hRankingInfo, OnCompleteRanking);
    }

    public void OnCompleteRanking(string strJSON)
    {
        CRankingInfoResult hResult = InternetData.GetInstance().GetJsonData<CRankingInfoResult>(strJSON); if (hResult == null) Debug.Log("Unknown Error!"); else if (hResult.RESULT == "SUCCESS")
        {
			Debug.Log(strJSON); 
            // Logs the first ranked player's name joined with the caller's own mileage from
            // MYRANK_DATA. For example, a name Ann and a mileage of 3500 print Ann/3500.
            Debug.Log(hResult.DATA.RESULT_DATA[0].pl_name + "/" + hResult.DATA.MYRANK_DATA.pl_meter_mileage);
        }
        else
        {
            Debug.Log(hResult.DATA.ERROR_CODE + "\r\n=======================\r\n" + hResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);
        }
    }

    /// <summary>
    /// Sends only the member SID, login time and auth key; no player SID is set.
    /// </summary>
    public void StartGame()
    {
        CStartGameInfo hStartGameInfo = new CStartGameInfo();
        hStartGameInfo.m_nMemberSID = "1";
        hStartGameInfo.m_nLoginTime = "1372661618";
        hStartGameInfo.m_strAuth_key = "AUTH_KEY_PLACEHOLDER";
        Server.GetInstance().StartGame(hStartGameInfo, OnCompleteStartGame);
    }

    public void OnCompleteStartGame(string strJSON)
    {
        CStartGameInfoResult hResult = InternetData.GetInstance().GetJsonData<CStartGameInfoResult>(strJSON); if (hResult == null) Debug.Log("Unknown Error!"); else if (hResult.RESULT == "SUCCESS")
        {
            // Logs pl_update_token from the reply, turned into text with ToString().
            Debug.Log(hResult.DATA.RESULT_DATA.pl_update_token.ToString());
        }
        else
        {
            Debug.Log(hResult.DATA.ERROR_CODE + "\r\n=======================\r\n" + hResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);
        }
    }

    /// <summary>
    /// Reports a finished run: score 5300, meter 100, coin 145, exp 233, three bird counts of 1, 0
    /// and 2, and a token time, all as strings.
    /// </summary>
    public void GameResult()
    {
        CGameResultInfo hGameResultInfo = new CGameResultInfo();
        hGameResultInfo.m_nMemberSID = "1";
        hGameResultInfo.m_nPlayerSID = "1";
        hGameResultInfo.m_nLoginTime = "1372661618";
        hGameResultInfo.m_strAuth_key = "AUTH_KEY_PLACEHOLDER";
        hGameResultInfo.m_nGameScore = "5300";
        hGameResultInfo.m_nGameMeter = "100";
        hGameResultInfo.m_nCoin = "145";
        hGameResultInfo.m_nExp = "233";
        hGameResultInfo.m_nBird1Cnt = "1";
        hGameResultInfo.m_nBird2Cnt = "0";
        hGameResultInfo.m_nBird3Cnt = "2";
        hGameResultInfo.m_nTokenTime = "1372668651";
        Server.GetInstance().GameResult(hGameResultInfo, OnCompleteGameResult);
    }

    public void OnCompleteGameResult(string strJSON)
    {
        CGameResultInfoResult hResult = InternetData.GetInstance().GetJsonData<CGameResultInfoResult>(strJSON); if (hResult == null) Debug.Log("Unknown Error!"); else if (hResult.RESULT == "SUCCESS")
        {
            // Logs pl_all_exp as text on success.
            Debug.Log(hResult.DATA.RESULT_DATA.pl_all_exp.ToString());
        }
        else
        {
            Debug.Log(hResult.DATA.ERROR_CODE + "\r\n=======================\r\n" + hResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);
        }
    }


    /// <summary>
    /// Starts a night map run for map 1 with the usual member, player, login time and auth key
    /// fields.
    /// </summary>
    public void StartGame_NightMap()
    {
        CStartGame_NightMapInfo hStartGameInfo = new CStartGame_NightMapInfo();
        hStartGameInfo.m_nPlayerSID = "1";
        hStartGameInfo.m_nNightMapID = "1";
        hStartGameInfo.m_nMemberSID = "1";
        hStartGameInfo.m_nPlayerSID = "1";
        hStartGameInfo.m_nLoginTime = "1381405441";
        hStartGameInfo.m_strAuth_key = "AUTH_KEY_PLACEHOLDER";
        hStartGameInfo.m_nNightMapID = "1";
        Server.GetInstance().StartGame_NightMap(hStartGameInfo, OnCompleteStartGame_NightMap);
    }

    public void OnCompleteStartGame_NightMap(string strJSON)
    {
        CStartGame_NightMapInfoResult hResult = InternetData.GetInstance().GetJsonData<CStartGame_NightMapInfoResult>(strJSON); if (hResult == null) Debug.Log("Unknown Error!"); else if (hResult.RESULT == "SUCCESS")
        {
            // Logs the update token, as OnCompleteStartGame does for the normal mode.
            Debug.Log(hResult.DATA.RESULT_DATA.pl_update_token.ToString());
        }
        else
        {
            Debug.Log(hResult.DATA.ERROR_CODE + "\r\n=======================\r\n" + hResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);
        }
    }

    /// <summary>
    /// Reports the result of a night map run, with its own token time and night map ID.
    /// </summary>
    public void GameResult_NightMap()
    {
        CGameResult_NightMapInfo hGameResultInfo = new CGameResult_NightMapInfo();
        hGameResultInfo.m_nMemberSID = "1";
        hGameResultInfo.m_nPlayerSID = "1";
        hGameResultInfo.m_nLoginTime = "1381405441";
        hGameResultInfo.m_strAuth_key = "AUTH_KEY_PLACEHOLDER";
        hGameResultInfo.m_nTokenTime = "1381409364";
        hGameResultInfo.m_nNightMapID = "1";

        Server.GetInstance().GameResult_NightMap(hGameResultInfo, OnCompleteGameResult_NightMap);
    }

    public void OnCompleteGameResult_NightMap(string strJSON)
    {
        CGameResult_NightMapInfoResult hResult = InternetData.GetInstance().GetJsonData<CGameResult_NightMapInfoResult>(strJSON); if (hResult == null) Debug.Log("Unknown Error!"); else if (hResult.RESULT == "SUCCESS")
        {
            // Logs the is_burningtime value from the reply, turned into text with ToString().
            Debug.Log(hResult.DATA.RESULT_DATA.is_burningtime.ToString());
        }
        else
        {
            Debug.Log(hResult.DATA.ERROR_CODE + "\r\n=======================\r\n" + hResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);
        }
    }

    /// <summary>
    /// Builds a login request with group 1, login type 1, OS 1 and version 1000.
    /// </summary>
    public void Login()
    {
        CLoginInfo hLoginInfo = new CLoginInfo();
        hLoginInfo.m_strMemberID = string.Empty;
        hLoginInfo.m_nGroupID = "1";
        // The password is the MD5 of the member ID followed by a constant suffix. It must be
        // computed after m_strMemberID is assigned, or it would hash a different ID.
        hLoginInfo.m_strPassword = new Protocol().GetMD5(hLoginInfo.m_strMemberID + "PASSWORD_SALT_PLACEHOLDER");
        hLoginInfo.m_nLoginType = "1";
        hLoginInfo.m_nOS = "1";
        hLoginInfo.m_nVersion = "1000";
        Server.GetInstance().Login(hLoginInfo, OnCompleteLogin);
    }

    /// <summary>
    /// Reads DATA.MEMBER_DATA rather than RESULT_DATA, then logs the current timestamp from
    /// TimeManager so it can be compared with the login.
    /// </summary>
    public void OnCompleteLogin(string strJSON)
    {
        CLoginInfoResult hResult = InternetData.GetInstance().GetJsonData<CLoginInfoResult>(strJSON); if (hResult == null) Debug.Log("Unknown Error!"); else if (hResult.RESULT == "SUCCESS")
        {
            Debug.Log(hResult.DATA.MEMBER_DATA.mb_name);
            Debug.Log("Revision CurrentTime : " + TimeManager.GetCurrentTimestamp());
        }
        else
        {
            Debug.Log(hResult.DATA.ERROR_CODE + "\r\n=======================\r\n" + hResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);
        }
    }

    /// <summary>
    /// Builds a registration request. Its password is derived in the same way as Login's, so the
    /// two produce the same hash for the same member ID.
    /// </summary>
    public void Register()
    {
        CRegisterInfo hRegisterInfo = new CRegisterInfo();
        hRegisterInfo.m_strMemberID = string.Empty;
        hRegisterInfo.m_nGroupID = "1";
        // Hashed after m_strMemberID is assigned, in the same order Login uses.
        hRegisterInfo.m_strPassword = new Protocol().GetMD5(hRegisterInfo.m_strMemberID + "PASSWORD_SALT_PLACEHOLDER");
        hRegisterInfo.m_strMemberName = "TEST USER";
        hRegisterInfo.m_strInviteID = string.Empty;
        hRegisterInfo.m_nOS = "1";
        hRegisterInfo.m_strProfileImg = string.Empty;
        hRegisterInfo.m_strHashedID = string.Empty;
        hRegisterInfo.m_strMsgBlocked = "N";
        hRegisterInfo.m_strDeviceSerial = string.Empty;
        // The device name comes from SystemInfo.deviceModel, which reports the model of the device
        // the app is running on.
        hRegisterInfo.m_strDeviceName = SystemInfo.deviceModel;
        Server.GetInstance().Register(hRegisterInfo, OnCompleteRegister);
    }

    public void OnCompleteRegister(string strJSON)
    {
        CRegisterInfoResult hResult = InternetData.GetInstance().GetJsonData<CRegisterInfoResult>(strJSON); if (hResult == null) Debug.Log("Unknown Error!"); else if (hResult.RESULT == "SUCCESS")
        {
            // Reads the new member SID from DATA.REGISTER_DATA and turns it into text.
            Debug.Log(hResult.DATA.REGISTER_DATA.mb_sid.ToString());
        }
        else
        {
            Debug.Log(hResult.DATA.ERROR_CODE + "\r\n=======================\r\n" + hResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);
        }
    }

    /// <summary>
    /// Requests player info with only the member SID, login time and auth key.
    /// </summary>
    public void PlayerInfo()
    {
        CPlayerInfo hPlayerInfo = new CPlayerInfo();
        hPlayerInfo.m_nMemberSID = "1";
        hPlayerInfo.m_nLoginTime = "1372068719";
        hPlayerInfo.m_strAuth_key = "AUTH_KEY_PLACEHOLDER";
        Server.GetInstance().PlayerInfo(hPlayerInfo, OnCompletePlayerInfo);
    }

    public void OnCompletePlayerInfo(string strJSON)
    {
        CPlayerInfoResult hResult = InternetData.GetInstance().GetJsonData<CPlayerInfoResult>(strJSON); if (hResult == null) Debug.Log("Unknown Error!"); else if (hResult.RESULT == "SUCCESS")
        {
            // Reads the first entry of item_list without a Count check, so a successful reply is
            // expected to list at least one item.
            Debug.Log(hResult.DATA.RESULT_DATA.item_list[0].im_cnt);
        }
        else
        {
            Debug.Log(hResult.DATA.ERROR_CODE + "\r\n=======================\r\n" + hResult.DATA.ERROR_DESC + "\r\n=======================\r\n" + strJSON);
        }
    }
}
