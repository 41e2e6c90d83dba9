/// <summary>
/// Registration reply with error fields and a record of the member's sid and id.
/// </summary>
public class CRegisterInfoResult
{
	public CRegisterInfoResult ()
	{
	}

	public string RESULT {
		get;
		set;
	}

	public CRegisterInfoResultData DATA {
		get;
		set;
	}
}
public class CRegisterData
{
	public CRegisterData ()
	{
	}

	/// <summary>
	/// mb_sid is an int here, the only int-typed property in these reply classes.
	/// </summary>
	public int mb_sid {
		get;set;
	}

	public string mb_id{
		get;set;
	}
}

public class CRegisterInfoResultData
{
    public string ERROR_CODE = string.Empty;
    public string ERROR_DESC = string.Empty;
    public CRegisterInfoResultData ()
	{
	}

	public CRegisterData REGISTER_DATA {
		get;
		set;
	}
}
