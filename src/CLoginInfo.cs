/// <summary>
/// Login request holding account, profile, platform, token and extra fields.
/// </summary>
public class CLoginInfo : Protocol
{
	public string m_strMemberID = string.Empty;
	public string m_strNick = string.Empty;
	public string m_strProfileURL = string.Empty;
	/// <summary>
	/// Group, login type, OS and version default to "0" rather than empty, so even when unset they
	/// still add a digit to the hash input.
	/// </summary>
	public string m_nGroupID = "0";
	public string m_strPassword = string.Empty;
	public string m_nLoginType = "0";
	public string m_nOS = "0";
	public string m_nVersion = "0";
	public string m_strAccessToken = string.Empty;
    public string m_strSDKVer = string.Empty;
    public string m_strExtra = string.Empty;
    public string m_strMessageBlock = string.Empty;

    public CLoginInfo ()
	{
	}

    public void MakeHash ()
	{
        // Unlike the later requests, this hash has no command prefix and uses none of the
        // inherited session fields.
        m_strHash = GetMD5(m_strMemberID + m_nGroupID + m_strPassword + m_nLoginType + m_nOS + m_nVersion);
    }
}
