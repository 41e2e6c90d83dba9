/// <summary>
/// Start-game reply with error fields and one record. The record holds an update token, bird target
/// and counts, strength values and dates, three pet conditions and two timed-event flags.
/// </summary>
public class CStartGameInfoResult
{
	public CStartGameInfoResult ()
	{
	}

	public string RESULT {
		get;
		set;
	}

	public CStartGameInfoResultData DATA {
		get;
		set;
	}
}

public class CStartGameInfoResultData
{
    public string ERROR_CODE = string.Empty;
    public string ERROR_DESC = string.Empty;
    public CStartGameInfoResultData ()
	{
	}

	public CStartGameInfoData RESULT_DATA {
		get;
		set;
	}
}

public class CStartGameInfoData
{
	public CStartGameInfoData ()
	{
	}

	public string pl_update_token {
		get;set;
	}

	public string pl_bird_target {
		get;set;
	}

	public string pl_bird1_cnt {
		get;set;
	}

	public string pl_bird1_all {
		get;set;
	}

	public string pl_bird2_cnt {
		get;set;
	}

	public string pl_bird2_all {
		get;set;
	}

	public string pl_bird3_cnt {
		get;set;
	}

	public string pl_bird3_all {
		get;set;
	}

	public string pl_strength {
		get;set;
	}

	public string pl_strengthdate {
		get;set;
	}

	public string pl_updatedate {
		get;set;
	}

	/// <summary>
	/// The three pet condition strings line up by number with br_code_pet_cond1 to 3 in the
	/// catalogue record.
	/// </summary>
	public string br_code_pet_cond1 {
		get;set;
	}

	public string br_code_pet_cond2 {
		get;set;
	}

	public string br_code_pet_cond3 {
		get;set;
	}

	public string is_goldentime {
		get;set;
	}

	public string is_burningtime {
		get;set;
	}
}
