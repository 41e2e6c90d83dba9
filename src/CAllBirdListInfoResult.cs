/*
 * Holds a catalogue of bird definitions: a result object with error code and description fields,
 * and a list of per-bird records whose properties are all strings. Unlike the per-player bird
 * list, these records carry code-level fields: order, name, option, and three numbered pet option,
 * fix, cond and cond_cnt slots.
 */
using System.Collections.Generic;

public class CAllBirdListInfoResultData
{
    public string ERROR_CODE = string.Empty;
    public string ERROR_DESC = string.Empty;
    public CAllBirdListInfoResultData ()
	{
	}

	/// <summary>
	/// Stays null until assigned, while ERROR_CODE and ERROR_DESC start as empty strings.
	/// </summary>
	public List<CAllBirdListInfoData> BIRD_DATA {
		get;
		set;
	}
}
public class CAllBirdListInfoData
{
	public CAllBirdListInfoData ()
	{
	}

	public string br_code_sid {
		get;set;
	}

	public string br_code_order {
		get;set;
	}

	public string br_code_name {
		get;set;
	}
	
	public string br_code_option {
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
	
	public string br_code_pet_cond1 {
		get;set;
	}
	
	public string br_code_pet_cond2 {
		get;set;
	}
	
	public string br_code_pet_cond3 {
		get;set;
	}
	
	public string br_code_pet_cond_cnt1 {
		get;set;
	}
	
	public string br_code_pet_cond_cnt2 {
		get;set;
	}
	
	public string br_code_pet_cond_cnt3 {
		get;set;
	}
}
