/// <summary>
/// Reply to the hatch request: error fields and one record describing a bird. The record holds the
/// bird's grade and level, its pet option and fix slots, its beak, wing and eye, and the player's
/// star and coin counts with add_star and add_coin.
/// </summary>
public class CHatchEggInfoResult
{
	public CHatchEggInfoResult ()
	{
	}

	public string RESULT {
		get;
		set;
	}

	public CHatchEggInfoData DATA {
		get;
		set;
	}
}

public class CHatchEggInfoData
{
    public string ERROR_CODE = string.Empty;
    public string ERROR_DESC = string.Empty;
    public CHatchEggInfoData ()
	{
	}

	public CHatchEggInfoResultData RESULT_DATA {
		get;
		set;
	}
}

public class CHatchEggInfoResultData
{
	public CHatchEggInfoResultData ()
	{
	}

	public string br_sid {
		get;set;
	}

	public string br_grade {
		get;set;
	}

	public string br_level {
		get;set;
	}

	public string pl_star {
		get;set;
	}

	public string pl_coin {
		get;set;
	}

	public string add_coin {
		get;set;
	}

    public string add_star
    {
        get; set;
    }

	/// <summary>
	/// Shares its name and pet option fields with CAllBirdListInfoData, the catalogue record.
	/// </summary>
	public string br_code_sid {
		get;set;
	}

	public string br_code_pet_option1 {
		get;set;
	}

	public string br_code_pet_option2 {
		get;set;
	}

	public string br_code_pet_option3 {
		get;set;
	}

	public string br_code_pet_option1_fix {
		get;set;
	}

	public string br_code_pet_option2_fix {
		get;set;
	}

	public string br_code_pet_option3_fix {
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
}
