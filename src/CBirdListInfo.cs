/// <summary>
/// Builds the bird-list request, and MakeHash signs the session fields, player id and pet flag, so
/// set them before calling it.
/// </summary>
public class CBirdListInfo : Protocol
{
	public string m_nPlayerSID = string.Empty;
	public string m_strPetYN = string.Empty;

	public CBirdListInfo ()
	{
	}

	public void MakeHash()
	{
		m_strHash = GetMD5("BIRDLIST" + m_nMemberSID + m_nPlayerSID + m_strAuth_key + m_nLoginTime + m_strPetYN);
	}
}
