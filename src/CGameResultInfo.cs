/// <summary>
/// Request that reports a finished run with score, meter, coin and exp values, three bird counts
/// and a token time.
/// </summary>
public class CGameResultInfo : Protocol
{
	public string m_nPlayerSID = string.Empty;
	public string m_nGameScore = string.Empty;
	public string m_nGameMeter = string.Empty;
	public string m_nCoin = string.Empty;
	public string m_nExp = string.Empty;
	public string m_nBird1Cnt = string.Empty;
	public string m_nBird2Cnt = string.Empty;
	public string m_nBird3Cnt = string.Empty;
	public string m_nTokenTime = string.Empty;

	public CGameResultInfo ()
	{
	}

	public void MakeHash()
	{
		// The fields are joined in this fixed order with no separators, so moving any term changes
		// the digest.
		m_strHash = GetMD5("GAMERESULT" + m_nMemberSID + m_nPlayerSID + m_strAuth_key + m_nLoginTime + m_nGameScore + m_nGameMeter + m_nCoin + m_nExp + m_nBird1Cnt + m_nBird2Cnt + m_nBird3Cnt + m_nTokenTime);
	}


}
