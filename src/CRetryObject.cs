using System.Collections.Generic;

/// <summary>
/// One request that could not reach the server. InternetData fills it and hands it to the
/// connection-fail handler, which passes the three fields back to POST_RETRY unchanged.
/// </summary>
public class CRetryObject
{
    public string strURL = string.Empty;
    public Dictionary<string, string> hPostData = null;
    public OnLoadComplete _OnLoadCompleteMsg = null;

    public CRetryObject()
    {
    }
}
