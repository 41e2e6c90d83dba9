/// <summary>
/// Request to level up one bird, signed over the session fields, player id and bird id.
/// </summary>
public class CLevelUpBirdInfo : Protocol
{
	public string m_nPlayerSID = string.Empty;
	public string m_nBirdSID = string.Empty;

	public CLevelUpBirdInfo ()
	{
	}

	public void MakeHash()
	{
		m_strHash = GetMD5("LEVELUPBIRD" + m_nMemberSID + m_nPlayerSID + m_strAuth_key + m_nLoginTime + m_nBirdSID);
	}
}
