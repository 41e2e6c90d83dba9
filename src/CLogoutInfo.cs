/// <summary>
/// Logout request, signed over the LOGOUT prefix, the session fields and the player id.
/// </summary>
public class CLogoutInfo : Protocol
{
    public string m_nPlayerSID = string.Empty;

    public CLogoutInfo()
    {
    }

    public void MakeHash()
    {
        m_strHash = GetMD5("LOGOUT" + m_nMemberSID + m_nPlayerSID + m_strAuth_key + m_nLoginTime);
    }
}
