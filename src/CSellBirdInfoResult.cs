/// <summary>
/// Sell reply: RESULT, error fields, and a record holding a bird id and the player's coin count.
/// </summary>
public class CSellBirdInfoResult
{
	public CSellBirdInfoResult ()
	{
	}

	public string RESULT {
		get;
		set;
	}

	public CSellBirdInfoData DATA {
		get;
		set;
	}
}

public class CSellBirdInfoData
{
    public string ERROR_CODE = string.Empty;
    public string ERROR_DESC = string.Empty;
    public CSellBirdInfoData ()
	{
	}

	public CSellBirdInfoResultData RESULT_DATA {
		get;
		set;
	}
}

public class CSellBirdInfoResultData
{
	public CSellBirdInfoResultData ()
	{
	}

	public string br_sid {
		get;set;
	}

	public string pl_coin {
		get;set;
	}
}
