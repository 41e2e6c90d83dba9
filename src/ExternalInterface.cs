/*
 * Bridges the game to a native Android billing and push layer. Requests are serialized to JSON
 * with LitJson and passed to a plugin, and the methods whose names start with an underscore take
 * results in as strings. A purchase goes through SendInitMessage, then Purchase, then
 * _ExternalBillingComplete, which forwards the receipt to the server and hands the reply to
 * OnCompleteCharge. A cancelled or failed purchase builds a reply of the same shape and takes the
 * same path. The purchase callback and friend SID sit in fields between these calls, so a second
 * Purchase before the first completes replaces them.
 */
using UnityEngine;
using LitJson;

#region Common Protocol

/// <summary>
/// 외부 프로토콜.
/// </summary>
public class ExternalProtocol
{
    /// <summary>
    /// Serialized with each request as its command name; each subclass sets it in its constructor.
    /// </summary>
    public string m_strType = string.Empty; // Command Type.
}

#endregion

#region Internal Protocol

/// <summary>
/// 인앱 결제 프롮콜.
/// </summary>
public class PurchaseProtocol : ExternalProtocol
{
    public string m_strSKU = string.Empty; // SKU.
    public string m_strPayload = string.Empty; // 결제 페이로드 - 서버에서 검증용 페이로드를 전송함 m_nMemberSID_m_nPlayerSID_m_strItemID_m_nLoginTime
    /// <summary>
    /// Sent with the request and also kept by Purchase for the later server charge.
    /// </summary>
    public string m_strFriendSID = string.Empty;

    public PurchaseProtocol()
    {
        m_strType = "Purchase";
    }
}

/// <summary>
/// 초기화
/// </summary>
public class InitProtocol : ExternalProtocol
{
    public InitProtocol()
    {
        m_strType = "Init";
    }
}

#endregion

#region External Protocol

/// <summary>
/// Shape of the JSON parsed in _ExternalBillingComplete; m_strType from the base class becomes the
/// charge's pay type.
/// </summary>
public class PurchaseResult : ExternalProtocol
{
    public string m_strItem { get; set; } // 상품.
    public string m_strPayload { get; set; } // 페이로드.
    public string m_strReceipt { get; set; } // 영수증.
    public string m_strSignature { get; set; } // Canonical Signature.
    // m_strType = 상속 값. // Command Type
}

#endregion

/// <summary>
/// 외부 인터페이스.
/// </summary>
public class ExternalInterface : MonoBehaviour
{
    /// <summary>
    /// Set only by Init, which runs through Instance; Purchase and SendInitMessage call request on
    /// it assuming it is set.
    /// </summary>
    private ExternalInterfaceBase plugin;

    // 이벤트 핸들러.
    public OnExternalResult OnPurchaseComplete = null;
    /// <summary>
    /// Invoked with the raw key after the push key request has gone to the server.
    /// </summary>
    public OnExternalResult OnPushKeyComplete = null;

    // 외부 인터페이스 객체.
    private static ExternalInterface _instance = null;

    //외부 결제 초기화 여부..
    private bool m_bInitBilling = false;

    // 외부 파트너명.
    private string strExternalCP = string.Empty;
    /// <summary>
    /// Buyer SID from the latest Purchase, reused by _ExternalBillingComplete; stays "0" until a
    /// Purchase sets it.
    /// </summary>
    public string strFriendSID = "0";
    /// <summary>
    /// 생성
    /// </summary>
    public static ExternalInterface Instance
    {
        get
        {
            Debug.Log("Create ExternalInterface");
            // Init runs only when the cached instance was missing, including when an existing
            // component is found in the scene; the log line above prints on every access.
            if (!_instance)
            {
                _instance = (ExternalInterface)FindObjectOfType(typeof(ExternalInterface));
                if (!_instance)
                {
                    GameObject container = new GameObject();
                    container.name = "ExternalInterface";
                    _instance = (ExternalInterface)container.AddComponent(typeof(ExternalInterface));

                    DontDestroyOnLoad(_instance);
                }

                Debug.Log("Create Init ExternalInterface");

                _instance.Init();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Plug-in 객체 생성.
    /// Android plug-in을 생성
    /// </summary>
    private void Init()
    {
        Debug.Log("Create Init Call ExternalInterface");
        // A repeated Init keeps the existing plugin.
        if (plugin == null)
        {
            Debug.Log("Init Android Plugin ");
            plugin = ScriptableObject.CreateInstance<ExternalInterface_Android>();
        }
        else
        {
            Debug.Log("Plugin is Not NULL");
        }
    }

    #region External Interface Call Back

    /// <summary>
    /// 인터넷 결제 시스템.
    /// </summary>
    /// <param name="_OnExternalResult">결제 결과 콜백</param>
    public void Purchase(PurchaseProtocol hProtocol, OnExternalResult _OnExternalResult)
    {
        // Purchase does nothing until SendInitMessage has set this flag, and the result callback
        // is not invoked in that case.
        if (!m_bInitBilling)
        {
            Debug.Log("Purchase module is not initialize!");
            return;
        }
        else
        {
            // Replaces any callback stored by SendInitMessage or an earlier Purchase.
            OnPurchaseComplete = _OnExternalResult;
            string strLauncherProtocol = GetJsonText(hProtocol);
            strFriendSID = hProtocol.m_strFriendSID; //구매자 sid
            Debug.Log("Friend Purchase : " + strFriendSID);
            plugin.request(strLauncherProtocol);
        }
    }

    /// <summary>
    /// 인앱 결제 완료.
    /// (취소, 결제 성공, 결제 실패)
    /// </summary>
    /// <param name="strJSON">영수증 결과</param>
    public void _ExternalBillingComplete(string strJSON)
    {
        //서버와 통신해서 결제 처리가 필요한경우.

        PurchaseResult hResult = GetJsonData<PurchaseResult>(strJSON);

        // Server session fields are combined with the parsed receipt and signature to build the
        // charge request.
        CChargeInfo hChargeInfo = new CChargeInfo();
        hChargeInfo.m_nMemberSID = Server.GetInstance().m_nMemberSID;
        hChargeInfo.m_nPlayerSID = Server.GetInstance().m_nPlayerSID;
        hChargeInfo.m_strItemID = hResult.m_strItem;
        hChargeInfo.m_strReceipt = hResult.m_strReceipt;
        hChargeInfo.m_strSignature = hResult.m_strSignature;
        hChargeInfo.m_nPayType = hResult.m_strType;
        hChargeInfo.m_nLoginTime = Server.GetInstance().m_nLoginTime;
        hChargeInfo.m_strAuth_key = Server.GetInstance().m_strAuth_key;
        // The friend SID comes from the most recent Purchase call, not from the result JSON.
        hChargeInfo.m_nFriendSID = strFriendSID;
        Debug.Log("Friend Purchase : " + strFriendSID);
        Server.GetInstance().Charge(hChargeInfo, new OnLoadComplete(OnCompleteCharge));
    }

    public void _ExternalBillingFail(string strResult)
    {
        // Builds a reply with the same RESULT/DATA layout as a server answer, so OnCompleteCharge
        // and the purchase callback handle a cancel like a server failure. Input "x" gives
        // ERROR_CODE "IDS_CANCEL" and ERROR_DESC "IDS_CANCEL : x".
        CChargeInfoResult strJSON = new CChargeInfoResult();
        strJSON.DATA = new CChargeInfoData();
        strJSON.RESULT = "FAIL";
        strJSON.DATA.ERROR_CODE = "IDS_CANCEL";
        strJSON.DATA.ERROR_DESC = "IDS_CANCEL : " + strResult;

        string strLauncherProtocol = GetJsonText(strJSON);

        OnCompleteCharge(strLauncherProtocol);
    }

    public void _ExternalBillingComplete_iOS(string strJSON)
    {
        Debug.Log("ExBilling"+strJSON);
    }


    /// <summary>
    /// 결제에 대한 서버 통신 콜백 결과.
    /// </summary>
    /// <param name="strJSON"></param>
    public void OnCompleteCharge(string strJSON)
    {
        // The callback gets the raw JSON before it is parsed here, so it sees failures too; the
        // parsing below only logs.
        if (OnPurchaseComplete != null)
        {
            OnPurchaseComplete(strJSON);
        }

        CChargeInfoResult hChargeResult = InternetData.GetInstance().GetJsonData<CChargeInfoResult>(strJSON);

        if (hChargeResult == null)
        {
            Debug.Log("Unknown Error!");
            return;
        }
        else if (hChargeResult.RESULT == "SUCCESS")
        {
            // 구매 완료.
            Debug.Log("SUCCESS CHARGE in Unity : " + hChargeResult.DATA.RESULT_DATA.pl_star);
        }
        else
        {
            // 구매 오류.
            Debug.Log(strJSON);
            Debug.Log( hChargeResult.DATA.ERROR_CODE + "\r\n=======================Charge\r\n" +
                 hChargeResult.DATA.ERROR_DESC + "\r\n=======================\r\n" +
                 strJSON);
        }

    }

    /// <summary>
    /// 푸시키 리스너 등록.
    /// </summary>
    /// <param name="_OnExternalResult">푸시키 등록 콜백</param>
    public void SetPushKeyHandler(OnExternalResult _OnExternalResult)
    {
        // Only stores the handler; it runs at the end of _ExternalPushKeyRegistration.
        OnPushKeyComplete = _OnExternalResult;
    }

    private void OnCompleteSetPushKey(string strJSON)
    {
    }

    /// <summary>
    /// 파트너명 등록 콜백. 
    /// </summary>
    /// <param name="strCP">파트너명</param>
    public void _ExternalCPRegistration(string strCP)
    {
        // Kept for the next push key registration; a key that arrives before this runs is sent
        // with an empty partner name.
        strExternalCP = strCP;
        Debug.Log("EXCP1:" + strExternalCP);
    }

    /// <summary>
    /// 푸시키 등록 콜백.
    /// </summary>
    /// <param name="strPushKey">푸시키</param>
    public void _ExternalPushKeyRegistration(string strPushKey)
    {
        CSetPushKeyInfo hSetPushKey = new CSetPushKeyInfo();
        hSetPushKey.m_nMemberSID = Server.GetInstance().m_nMemberSID;
        hSetPushKey.m_nPlayerSID = Server.GetInstance().m_nPlayerSID;
        hSetPushKey.m_nLoginTime = Server.GetInstance().m_nLoginTime;
        hSetPushKey.m_strAuth_key = Server.GetInstance().m_strAuth_key;
        hSetPushKey.m_strPushKey = strPushKey;
        hSetPushKey.m_strCP = strExternalCP;
        Debug.Log("EXCP2:" + strExternalCP);
        // The server request goes out before the local handler runs, and OnCompleteSetPushKey
        // ignores the reply.
        Server.GetInstance().SetPushKey(hSetPushKey, new OnLoadComplete(OnCompleteSetPushKey));

        if (OnPushKeyComplete == null) return;
        OnPushKeyComplete(strPushKey);
    }

    #endregion

    #region External Interface Communication

    /// <summary>
    /// 외부 결제 모듈 초기화.
    /// </summary>
    /// <param name="_OnExternalResult">초기화 콜백 결과</param>
    public void SendInitMessage(OnExternalResult _OnExternalResult)
    {
        Debug.Log("Call SendInitMessage");
        // The init callback uses the same field that Purchase later overwrites.
        OnPurchaseComplete = _OnExternalResult;

        // Send Init Message.
        InitProtocol hProtocol = new InitProtocol();
        string strLauncherProtocol = GetJsonText(hProtocol);
        
        Debug.Log("Call SendInitMessage Finish");
        plugin.request(strLauncherProtocol);
        Debug.Log("Request!! ");
        // Set right after the request is passed on, without waiting for any reply, so Purchase is
        // allowed from here on.
        m_bInitBilling = true;
    }

    /// <summary>
    /// 오브젝트를 Json Text로 변경.
    /// </summary>
    /// <param name="hObject">오브젝트</param>
    /// <returns>오브젝트를 Text로 형변환된 결과.(Json Text)</returns>
    public string GetJsonText(System.Object hObject)
    {
        // On a serialization failure the exception text is returned in place of JSON, and callers
        // send that text as is.
        try
        {
            return JsonMapper.ToJson(hObject);
        }
        catch (JsonException e)
        {
            return e.ToString();
        }
    }

    /// <summary>
    /// Json Text to Json 객체.
    /// </summary>
    /// <typeparam name="T">Json 객체</typeparam>
    /// <param name="strJSON">Text</param>
    /// <returns>Json 객체</returns>
    public T GetJsonData<T>(string strJSON)
    {
        try
        {
            return JsonMapper.ToObject<T>(strJSON);
        }
        catch (JsonException e)
        {
            // On a parse failure, returns an object built from a fixed failure reply with
            // ERROR_CODE "PARSING_ERROR" and the exception text as its description. Backslashes in
            // that text become forward slashes so they are not read as JSON escapes.
            return JsonMapper.ToObject<T>("{\"RESULT\":\"FAIL\",\"DATA\":{\"ERROR_CODE\":\"PARSING_ERROR\",\"ERROR_DESC\":\"" + e.ToString().Replace("\\", "/") + "\"}}");
        }
    }
    #endregion
}
