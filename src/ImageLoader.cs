using UnityEngine;
using System;
using System.Collections;
using System.IO;

/// <summary>
/// Fetches a web image for its object (profile photos, event pictures) and keeps it as a file in
/// the data folder. A path that is set and not yet loaded is loaded on the next frame, so rows that
/// only set a path still get their image; LoadImage loads at once. A load that fails (no
/// connection, bad address) is logged and leaves the last good file and no complete event.
/// </summary>
public class ImageLoader : MonoBehaviour
{
    private string m_strImagePath = string.Empty;
    private bool m_bUseCache = true;
    private bool m_bPending = false;
    private string m_strCacheFilePath = string.Empty;

    private OnLoadImageComplete m_hOnLoadComplete = null;

    /// <summary>
    /// Called after each successful load, when GetCacheFilePath already names the file.
    /// </summary>
    public void SetCompleteEvent(OnLoadImageComplete _OnLoadComplete)
    {
        m_hOnLoadComplete = _OnLoadComplete;
    }

    /// <summary>
    /// strOriginalPath (the full-size picture, or empty) and the size are not used by the loader:
    /// it fetches strImagePath as it is. With bUseCache a file cached from an earlier load of the
    /// same path is used without a download.
    /// </summary>
    public void SetImagePath(string strImagePath, string strOriginalPath, int iWidth, int iHeight, bool bUseCache)
    {
        m_strImagePath = strImagePath;
        m_bUseCache = bUseCache;
        m_bPending = true;
    }

    public void ReLoadImage(string strImagePath, string strOriginalPath, int iWidth, int iHeight, bool bUseCache)
    {
        SetImagePath(strImagePath, strOriginalPath, iWidth, iHeight, bUseCache);
        LoadImage();
    }

    /// <summary>
    /// A cached file completes at once, before this returns. A load still running for an earlier
    /// path is dropped.
    /// </summary>
    public void LoadImage()
    {
        m_bPending = false;
        StopAllCoroutines();

        string strCacheFile = Application.persistentDataPath + "/ImageCache/" + GetCacheFileName(m_strImagePath);

        if (m_bUseCache && File.Exists(strCacheFile))
        {
            OnLoaded(strCacheFile);
            return;
        }

        StartCoroutine(Download(m_strImagePath, strCacheFile));
    }

    public string GetCacheFilePath()
    {
        return m_strCacheFilePath;
    }

    void Update()
    {
        if (m_bPending)
        {
            LoadImage();
        }
    }

    IEnumerator Download(string strURL, string strCacheFile)
    {
        WWW hWWW = new WWW(strURL);

        yield return hWWW;

        if (!string.IsNullOrEmpty(hWWW.error))
        {
            Debug.Log("Image Load Fail : " + strURL + " : " + hWWW.error);
            yield break;
        }

        Directory.CreateDirectory(Path.GetDirectoryName(strCacheFile));
        File.WriteAllBytes(strCacheFile, hWWW.bytes);

        OnLoaded(strCacheFile);
    }

    void OnLoaded(string strCacheFile)
    {
        m_strCacheFilePath = strCacheFile;

        if (m_hOnLoadComplete != null)
        {
            m_hOnLoadComplete();
        }
    }

    /// <summary>
    /// One file per address: the MD5 of the address in hex.
    /// </summary>
    private string GetCacheFileName(string strURL)
    {
        return new Protocol().GetMD5(strURL ?? string.Empty);
    }
}
