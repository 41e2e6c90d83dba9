/*
 * Captures exceptions and failed asserts from Unity's log, formats them with their stack trace,
 * and sends up to three reports to the server. It keeps a status text in the static
 * m_strReporting. Awake registers the log callback and OnDestroy clears it, so reports flow only
 * while a CrashReport exists. Instance finds or creates one that survives scene loads.
 */
using UnityEngine;

public class CrashReport : MonoBehaviour
{
    private static CrashReport _instance;
    public static string m_strReporting = string.Empty;
    public static int m_nReportingCount = 0;

    void Awake()
    {
        Application.RegisterLogCallback(HandleLog);
    }


    void OnDestroy()
    {
        Application.RegisterLogCallback(null);
    }

    public static CrashReport Instance
    {
        get
        {
            // Searches the scene only when no cached instance exists; a newly created container is
            // kept across scene loads.
            if (!_instance)
            {
                _instance = (CrashReport)FindObjectOfType(typeof(CrashReport));
                if (!_instance)
                {
                    GameObject container = new GameObject();
                    container.name = "CrashReport";
                    _instance = (CrashReport)container.AddComponent(typeof(CrashReport));

                    DontDestroyOnLoad(_instance);
                }
            }

            return _instance;
        }
    }

    /// <summary>
    /// 에러 리포팅을 취합하여 전송함.
    /// </summary>
    /// <param name="logString">로그 문자열</param>
    /// <param name="stackTrace">스테이트 트레이스</param>
    /// <param name="type">로그 타입</param>
    void HandleLog(string logString, string stackTrace, LogType type)
    {
        string strReport = string.Empty;

        // Only Exception and Assert entries become reports; plain logs, errors and warnings return
        // here and change nothing.
        switch (type)
        {
            case LogType.Exception:
                strReport = "[Exception] ";
                break;
            case LogType.Assert:
                strReport = "[Assert] ";
                break;
            case LogType.Log:
            case LogType.Error:
            case LogType.Warning:
            default:
                return;
        }

        strReport += logString;
        strReport += "\n";
        strReport += stackTrace;
        strReport += "\n";
        // The formatted text is stored in the static field before sending, so it is visible even
        // if the send never completes.
        CrashReport.m_strReporting = strReport;

        ErrorReporting(strReport); 
    }

    public void ErrorReporting(string strReport)
    {
        // The counter is static and rises on every call, so calls 1 to 3 are sent and the fourth
        // and later stop here; nothing shown resets it.
        m_nReportingCount++;
        if (m_nReportingCount > 3)
            return;

        CErrorReportingInfo hErrorReportingInfo = new CErrorReportingInfo();
        hErrorReportingInfo.m_nMemberSID = System.Convert.ToString(Character.GetInstance().m_stCharacterInfo.m_sMemberID);

        // An empty or null member ID is sent as "0".
        if (hErrorReportingInfo.m_nMemberSID == string.Empty || hErrorReportingInfo.m_nMemberSID == null)
            hErrorReportingInfo.m_nMemberSID = "0";

        // Login time and auth key go out empty for error reports.
        hErrorReportingInfo.m_nLoginTime = string.Empty;
        hErrorReportingInfo.m_strAuth_key = string.Empty;
        hErrorReportingInfo.m_strErrorData = strReport;
        Server.GetInstance().ErrorReporting(hErrorReportingInfo, new OnLoadComplete(OnCompleteErrorReporting));
    }

    /// <summary>
    /// 에러 코드 전송에 대한 콜백.
    /// </summary>
    /// <param name="strJSON"></param>
    public void OnCompleteErrorReporting(string strJSON)
    {
        CErrorReportingInfoResult hReportResult = InternetData.GetInstance().GetJsonData<CErrorReportingInfoResult>(strJSON);

        if (hReportResult == null)
        {
            m_strReporting = "Unknown Error!";
            return;
        }

        // On failure the earlier report text is kept, and the raw response, error code and error
        // description are appended after it.
        if (hReportResult.RESULT == "SUCCESS")
            m_strReporting = "SEND ERROR MESSAGE : " + hReportResult.DATA.RESULT_DATA.result;
        else
        {
            m_strReporting += strJSON;
            m_strReporting = m_strReporting + 
                hReportResult.DATA.ERROR_CODE + "\r\n=======================\r\n" +
                hReportResult.DATA.ERROR_DESC + "\r\n=======================\r\n" +
                strJSON;
        }
    }
}
