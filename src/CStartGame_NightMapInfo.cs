/// <summary>
/// Request to start a night-map run, signed over the session fields, player id and map id.
/// </summary>
public class CStartGame_NightMapInfo : Protocol
{
	public string m_nPlayerSID = string.Empty;
	public string m_nNightMapID = string.Empty;

	public CStartGame_NightMapInfo ()
	{
	}

	public void MakeHash()
	{
		m_strHash = GetMD5("STARTGAME_NIGHTMAP" + m_nMemberSID + m_nPlayerSID + m_strAuth_key + m_nLoginTime + m_nNightMapID);
	}
}
