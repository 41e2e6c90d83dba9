/// <summary>
/// Registration request carrying account, profile, device and binding fields.
/// </summary>
public class CRegisterInfo : Protocol
{
	public string m_strMemberID = string.Empty;
	public string m_nGroupID = string.Empty;
	public string m_strPassword = string.Empty;
	public string m_strMemberName = string.Empty;
	public string m_strInviteID = string.Empty;
	public string m_nOS = string.Empty;

    public string m_strProfileImg = string.Empty;
    public string m_strHashedID = string.Empty;
    public string m_strMsgBlocked = string.Empty;
    public string m_strDeviceSerial = string.Empty;
    public string m_strDeviceName = string.Empty;

	public string m_strBindID = string.Empty;
	public string m_strBindPass = string.Empty;

    public CRegisterInfo ()
	{
	}

	public void MakeHash ()
	{
        // Signs eleven fields in order, from member id through device name, with no prefix and no
        // session fields. Every field defaults to empty, so an unset one adds nothing: with only
        // the member id "a" set, the digest is the MD5 of "a".
        m_strHash = GetMD5(m_strMemberID + m_nGroupID + m_strPassword + m_strMemberName + m_strInviteID + m_nOS + m_strProfileImg + m_strHashedID + m_strMsgBlocked + m_strDeviceSerial + m_strDeviceName);
    }
}
