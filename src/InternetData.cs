using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;

/// <summary>
/// The game's HTTP gateway. Every request posts its fields as a form through WWW and hands the
/// reply text to its callback. A request that does not reach the server goes to the
/// connection-fail handler instead, and a maintenance reply to the maintenance handler; in both
/// cases the request's own callback is not called.
/// </summary>
public class InternetData : MonoBehaviour
{
    private static InternetData m_hInternetData = null;

    private OnLoadComplete m_hOnUnderMaintenance = null;
    private OnDisconnect m_hOnConnectionFail = null;

    /// <summary>
    /// Made on first use and kept across scene loads. A destroyed instance reads as null, so a new
    /// one is made after it; the handlers must then be set again.
    /// </summary>
    public static InternetData GetInstance()
    {
        if (m_hInternetData == null)
        {
            GameObject container = new GameObject();
            container.name = "InternetData";
            m_hInternetData = (InternetData)container.AddComponent(typeof(InternetData));

            DontDestroyOnLoad(container);
        }

        return m_hInternetData;
    }

    public void SetUnderMaintenanceEvent(OnLoadComplete _OnUnderMaintenance)
    {
        m_hOnUnderMaintenance = _OnUnderMaintenance;
    }

    public void SetConnectionFailEvent(OnDisconnect _OnDisconnect)
    {
        m_hOnConnectionFail = _OnDisconnect;
    }

    /// <summary>
    /// A null hPostData sends the request without a form.
    /// </summary>
    public void POST(string strURL, Dictionary<string, string> hPostData, OnLoadComplete _OnLoadComplete)
    {
        StartCoroutine(SendRequest(strURL, hPostData, _OnLoadComplete));
    }

    /// <summary>
    /// Sends a failed request again exactly as it was first sent, so its reply reaches the same
    /// callback.
    /// </summary>
    public void POST_RETRY(string strURL, Dictionary<string, string> hPostData, OnLoadComplete _OnLoadComplete)
    {
        POST(strURL, hPostData, _OnLoadComplete);
    }

    IEnumerator SendRequest(string strURL, Dictionary<string, string> hPostData, OnLoadComplete _OnLoadComplete)
    {
        WWW hWWW = null;

        if (hPostData == null)
        {
            hWWW = new WWW(strURL);
        }
        else
        {
            WWWForm hForm = new WWWForm();
            foreach (KeyValuePair<string, string> hField in hPostData)
            {
                hForm.AddField(hField.Key, hField.Value);
            }
            hWWW = new WWW(strURL, hForm);
        }

        yield return hWWW;

        if (!string.IsNullOrEmpty(hWWW.error))
        {
            Debug.Log("Connection Fail : " + strURL + " : " + hWWW.error);

            if (m_hOnConnectionFail != null)
            {
                CRetryObject hRetryObject = new CRetryObject();
                hRetryObject.strURL = strURL;
                hRetryObject.hPostData = hPostData;
                hRetryObject._OnLoadCompleteMsg = _OnLoadComplete;
                m_hOnConnectionFail(hRetryObject);
            }
            yield break;
        }

        string strJSON = hWWW.text;

        if (IsUnderMaintenance(strJSON))
        {
            if (m_hOnUnderMaintenance != null)
            {
                m_hOnUnderMaintenance(strJSON);
            }
            yield break;
        }

        if (_OnLoadComplete != null)
        {
            _OnLoadComplete(strJSON);
        }
    }

    /// <summary>
    /// A maintenance reply is the one whose DATA carries UNDER_PROGRESS, the field only
    /// CUnderMainternaceResult declares.
    /// </summary>
    private bool IsUnderMaintenance(string strJSON)
    {
        CUnderMainternaceResult hResult = GetJsonData<CUnderMainternaceResult>(strJSON);

        return hResult != null && hResult.DATA != null && hResult.DATA.UNDER_PROGRESS != null;
    }

    /// <summary>
    /// Null when the text is not JSON or does not fit T.
    /// </summary>
    public T GetJsonData<T>(string strJSON)
    {
        try
        {
            return JsonMapper.ToObject<T>(strJSON);
        }
        catch (Exception)
        {
            return default(T);
        }
    }

    public string GetJsonText<T>(T hObject)
    {
        return JsonMapper.ToJson(hObject);
    }

    /// <summary>
    /// The device hands its push key to ExternalInterface, which registers it with the server.
    /// This makes sure that receiver exists once the player is known, and listens for the key.
    /// </summary>
    public void GetPushInfo()
    {
        ExternalInterface.Instance.SetPushKeyHandler(new OnExternalResult(OnPushKeyRegistration));
    }

    void OnPushKeyRegistration(string strPushKey)
    {
        Debug.Log("Push Key : " + strPushKey);
    }
}
