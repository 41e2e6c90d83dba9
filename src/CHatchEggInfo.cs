/// <summary>
/// Request to hatch an egg, where MakeHash signs the session fields, player id and m_nOpton.
/// </summary>
public class CHatchEggInfo : Protocol
{
	public string m_nPlayerSID = string.Empty;
	public string m_nBirdSID = string.Empty;
	public string m_nOpton = string.Empty;

	public CHatchEggInfo ()
	{
	}

	public void MakeHash()
	{
		m_strHash = GetMD5("HATCHEGG" + m_nMemberSID + m_nPlayerSID + m_strAuth_key + m_nLoginTime + m_nOpton);
	}
}
