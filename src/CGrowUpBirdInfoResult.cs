/// <summary>
/// Reply to the grow-up request, which nests an error layer and one bird record. That record
/// repeats the bird list's option, grade, level, unique and appearance fields and adds the player's
/// coin count.
/// </summary>
public class CGrowUpBirdInfoResult
{
	public CGrowUpBirdInfoResult ()
	{
	}

	public string RESULT {
		get;
		set;
	}

	public CGrowUpBirdInfoData DATA {
		get;
		set;
	}
}

public class CGrowUpBirdInfoData
{
    public string ERROR_CODE = string.Empty;
    public string ERROR_DESC = string.Empty;
    public CGrowUpBirdInfoData ()
	{
	}

	public CGrowUpBirdInfoResultData RESULT_DATA {
		get;
		set;
	}
}

public class CGrowUpBirdInfoResultData
{
	public CGrowUpBirdInfoResultData ()
	{
	}

	public string br_sid {
		get;set;
	}

	public string br_code_sid {
		get;set;
	}

	public string br_option1_sid {
		get;set;
	}

	public string br_option2_sid {
		get;set;
	}

	public string br_option3_sid {
		get;set;
	}

	/// <summary>
	/// These option values are plain strings here, whereas CBirdListInfoData stores the same names
	/// as ObscuredString.
	/// </summary>
	public string br_option1_val {
		get;set;
	}

	public string br_option2_val {
		get;set;
	}

	public string br_option3_val {
		get;set;
	}

	public string br_grade {
		get;set;
	}

	public string br_level {
		get;set;
	}

	public string br_unique_yn {
		get;set;
	}

	public string br_beak {
		get;set;
	}

	public string br_wing {
		get;set;
	}

	public string br_eye {
		get;set;
	}

	public string pl_coin {
		get;set;
	}
}
