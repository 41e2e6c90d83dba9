/// <summary>
/// Reply to the night-map result request: RESULT, error fields, and one record with pl_ and pl_all_
/// coin and cash values, a burning-time flag and three review fields.
/// </summary>
public class CGameResult_NightMapInfoResult
{
	public CGameResult_NightMapInfoResult ()
	{
	}

	public string RESULT {
		get;
		set;
	}

	public CGameResult_NightMapInfoResultData DATA {
		get;
		set;
	}
}
public class CGameResult_NightMapInfoResultData
{
    public string ERROR_CODE = string.Empty;
    public string ERROR_DESC = string.Empty;
    public CGameResult_NightMapInfoResultData ()
	{
	}

	public CGameResult_NightMapInfoData RESULT_DATA {
		get;
		set;
	}
}

public class CGameResult_NightMapInfoData
{
	public CGameResult_NightMapInfoData ()
	{
	}

	public string pl_all_coin {
		get;set;
	}

	public string pl_all_cash {
		get;set;
	}

	public string pl_coin {
		get;set;
	}

	public string pl_cash {
		get;set;
	}

	public string is_burningtime {
		get;set;
	}

    /// <summary>
    /// review_url, review_desc and review_evcode are plain strings, and nothing here checks or
    /// parses the URL.
    /// </summary>
    public string review_url {
        get; set;
    }

    public string review_desc
    {
        get; set;
    }

    public string review_evcode
    {
        get; set;
    }
}
