/// <summary>
/// Player-info request whose hash uses only its prefix and the inherited session fields.
/// </summary>
public class CPlayerInfo : Protocol
{
    public CPlayerInfo ()
	{
	}
    public void MakeHash()
	{
        m_strHash = GetMD5("PLAYERINFO" + m_nMemberSID + m_strAuth_key + m_nLoginTime);
    }
}
