/// <summary>
/// Reply to the level-up request: error fields and one record with the bird id, its br_level, three
/// option up values and the player's coin count.
/// </summary>
public class CLevelUpBirdInfoResult
{
	public CLevelUpBirdInfoResult ()
	{
	}

	public string RESULT {
		get;
		set;
	}

	public CLevelUpBirdInfoData DATA {
		get;
		set;
	}
}

public class CLevelUpBirdInfoData
{
    public string ERROR_CODE = string.Empty;
    public string ERROR_DESC = string.Empty;
    public CLevelUpBirdInfoData ()
	{
	}

	public CLevelUpBirdInfoResultData RESULT_DATA {
		get;
		set;
	}
}

public class CLevelUpBirdInfoResultData
{
	public CLevelUpBirdInfoResultData ()
	{
	}

	public string br_sid {
		get;set;
	}

	public string br_level {
		get;set;
	}

	public string br_option1_up {
		get;set;
	}

	public string br_option2_up {
		get;set;
	}

	public string br_option3_up {
		get;set;
	}

	public string pl_coin {
		get;set;
	}
}
