/// <summary>
/// Logout reply carrying only a RESULT string plus an error code and description, with no payload.
/// </summary>
public class CLogoutInfoResult
{
	public CLogoutInfoResult ()
	{
	}

	public string RESULT {
		get;
		set;
	}

	public CLogoutInfoResultData DATA {
		get;
		set;
	}
}
public class CLogoutInfoResultData
{
    public string ERROR_CODE = string.Empty;
    public string ERROR_DESC = string.Empty;


	public CLogoutInfoResultData()
	{
	}
}
