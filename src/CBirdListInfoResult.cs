/*
 * Wraps the bird-list reply in three layers: a RESULT string and a DATA object, then error fields
 * with a RESULT_DATA list, then one record per bird. Each record names a catalogue entry through
 * br_code_sid and carries three option slots, eye, beak and wing parts, grade, level and a new
 * flag.
 */
using System.Collections.Generic;

public class CBirdListInfoResult
{
	public CBirdListInfoResult ()
	{
	}

	public string RESULT {
		get;
		set;
	}

	public CBirdListInfoResultData DATA {
		get;
		set;
	}
}

public class CBirdListInfoResultData
{
    public string ERROR_CODE = string.Empty;
    public string ERROR_DESC = string.Empty;
    public CBirdListInfoResultData ()
	{
	}

	public List<CBirdListInfoData> RESULT_DATA {
		get;
		set;
	}
}
public class CBirdListInfoData
{
	public CBirdListInfoData ()
	{
	}

	public string br_sid {
		get;set;
	}

	public string br_code_sid {
		get;set;
	}

	public string br_pet_yn {
		get;set;
	}

	public string br_unique_yn {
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
    /// The three option values use ObscuredString from the Anti-Cheat Toolkit, which keeps them
    /// masked in memory, unlike the plain string fields around them.
    /// </summary>
    public CodeStage.AntiCheat.ObscuredTypes.ObscuredString br_option1_val {
        get;set;
	}

    public CodeStage.AntiCheat.ObscuredTypes.ObscuredString br_option2_val {
        get;set;
	}

    public CodeStage.AntiCheat.ObscuredTypes.ObscuredString br_option3_val {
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

	public string br_eye {
		get;set;
	}

	public string br_beak {
		get;set;
	}

	public string br_wing {
		get;set;
	}

	public string br_grade {
		get;set;
	}

	public string br_level {
		get;set;
	}

	public string br_new {
		get;set;
	}
}
