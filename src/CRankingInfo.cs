/// <summary>
/// Ranking request for a range of entries of one rank type, with a rank hash and a last update
/// time.
/// </summary>
public class CRankingInfo : Protocol
{
	public string m_nPlayerSID = string.Empty;
	public string m_nRankType = string.Empty;
	public string m_nLimitStart = string.Empty;
	public string m_nLImitEnd = string.Empty;
	public string m_strRankHash = string.Empty;
	public string m_nLastUpdateTime = string.Empty;

	public CRankingInfo ()
	{
	}

	public void MakeHash()
	{
		// Here m_nPlayerSID comes after the login time rather than after the member id, and this
		// order must be kept.
		m_strHash = GetMD5("RANKING" + m_nMemberSID + m_strAuth_key + m_nLoginTime + m_nPlayerSID + m_nRankType + m_nLimitStart + m_nLImitEnd + m_strRankHash + m_nLastUpdateTime);
	}
}
