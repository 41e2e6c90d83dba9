/// <summary>
/// Request to start a run, signed over its prefix, the session fields and the player id.
/// </summary>
public class CStartGameInfo : Protocol
{
	public string m_nPlayerSID = string.Empty;

	public CStartGameInfo ()
	{
	}

	public void MakeHash()
	{
		m_strHash = GetMD5("STARTGAME" + m_nMemberSID + m_nPlayerSID + m_strAuth_key + m_nLoginTime);
	}
}
