/// <summary>
/// Request that reports the end of a night-map run, where MakeHash signs the session fields plus
/// the map id and token time.
/// </summary>
public class CGameResult_NightMapInfo : Protocol
{
	public string m_nPlayerSID = string.Empty;
	public string m_nNightMapID = string.Empty;
	public string m_nTokenTime = string.Empty;
	public string m_nImmediately = string.Empty;
	
	public CGameResult_NightMapInfo ()
	{
	}

	public void MakeHash()
	{
		m_strHash = GetMD5("GAMERESULT_NIGHTMAP" + m_nMemberSID + m_nPlayerSID + m_strAuth_key + m_nLoginTime + m_nNightMapID + m_nTokenTime);
	}
}
