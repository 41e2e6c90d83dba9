/// <summary>
/// Request to put one bird into a slot, where MakeHash signs the session fields, player, bird and
/// slot, so set all three before calling it.
/// </summary>
public class CEquipBirdInfo : Protocol
{
	public string m_nPlayerSID = string.Empty;
	public string m_nBirdSID = string.Empty;
	public string m_nSlot = string.Empty;

	public CEquipBirdInfo ()
	{
	}

	public void MakeHash()
	{
		m_strHash = GetMD5("EQUIPBIRD" + m_nMemberSID + m_nPlayerSID + m_strAuth_key + m_nLoginTime + m_nBirdSID + m_nSlot);
	}
}
