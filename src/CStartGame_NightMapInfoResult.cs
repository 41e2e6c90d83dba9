/// <summary>
/// Night-map start reply: RESULT, error fields, and one record with coin, update token, update
/// date, strength values and a burning-time flag.
/// </summary>
public class CStartGame_NightMapInfoResult
{
	public CStartGame_NightMapInfoResult ()
	{
	}

	public string RESULT {
		get;
		set;
	}

	public CStartGame_NightMapInfoResultData DATA {
		get;
		set;
	}
}

public class CStartGame_NightMapInfoResultData
{
    public string ERROR_CODE = string.Empty;
    public string ERROR_DESC = string.Empty;
    public CStartGame_NightMapInfoResultData ()
	{
	}

	public CStartGame_NightMapInfoData RESULT_DATA {
		get;
		set;
	}
}

public class CStartGame_NightMapInfoData
{
	public CStartGame_NightMapInfoData ()
	{
	}

	public string pl_coin {
		get;set;
	}

	/// <summary>
	/// Same name as the token field in CStartGameInfoData, so both start replies carry one.
	/// </summary>
	public string pl_update_token {
		get;set;
	}

	public string pl_updatedate {
		get;set;
	}

	public string pl_strength {
		get;set;
	}

	public string pl_strengthdate {
		get;set;
	}

	public string is_burningtime {
		get;set;
	}
}
