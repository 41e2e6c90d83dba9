/// <summary>
/// Request to grow one bird, signed by MakeHash over the session fields, player id and bird id.
/// </summary>
public class CGrowUpBirdInfo : Protocol
{
	public string m_nPlayerSID = string.Empty;
	public string m_nBirdSID = string.Empty;

	public CGrowUpBirdInfo ()
	{
	}

	public void MakeHash()
	{
		m_strHash = GetMD5("GROWUPBIRD" + m_nMemberSID + m_nPlayerSID + m_strAuth_key + m_nLoginTime + m_nBirdSID);
	}
}
