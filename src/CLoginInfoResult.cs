/// <summary>
/// Login reply: a RESULT string and a data object with error fields, a member record and a version
/// record.
/// </summary>
public class CLoginInfoResult
{
	public CLoginInfoResult ()
	{
	}

	public string RESULT {
		get;
		set;
	}

	public CLoginInfoResultData DATA {
		get;
		set;
	}
}
public class CMemberData
{
	public CMemberData ()
	{
	}

	public string mb_sid {
		get;set;
	}
	public string mb_state_code{
		get;set;
	}
	public string mb_id{
		get;set;
	}
	public string mb_name{
		get;set;
	}
	public string mb_msg_blocked{
		get;set;
	}
	public string mb_gift_blocked{
		get;set;
	}
	public string sever_time{
		get;set;
	}
	public string new_week_start{
		get;set;
	}
	public string new_day_start{
		get;set;
	}
	/// <summary>
	/// Named like Protocol's m_strAuth_key, which every MakeHash after login folds into its digest.
	/// </summary>
	public string auth_key{
		get;set;
	}
	public string mb_push_state {
		get;set;
	}
	public string mb_img_url {
		get;set;
	}
}
public class CVersionData
{
	public CVersionData ()
	{
	}

	public string vr_version {
		get;set;
	}

	public string vr_name{
		get;set;
	}
	public string vr_desc{
		get;set;
	}
	/// <summary>
	/// vr_update and vr_url sit beside the version name and description, all as strings with no
	/// parsing here.
	/// </summary>
	public string vr_update{
		get;set;
	}
	public string vr_url{
		get;set;
	}
}

public class CLoginInfoResultData
{
    public string ERROR_CODE = string.Empty;
    public string ERROR_DESC = string.Empty;

    public CLoginInfoResultData()
	{
	}

	public CMemberData MEMBER_DATA {
		get;
		set;
	}

	public CVersionData VERSION_DATA {
		get;
		set;
	}
}
