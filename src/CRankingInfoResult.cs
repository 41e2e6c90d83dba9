/// <summary>
/// Ranking reply holding a list of ranked player records, a separate record with the requesting
/// player's own rank and meter values, and a CHANGE_STAT string.
/// </summary>
public class CRankingInfoResult
{
	public CRankingInfoResult ()
	{
	}

	public string RESULT {
		get;
		set;
	}

	public CRankingInfoResultData DATA {
		get;
		set;
	}
}

public class CRankingInfoResultData
{
    public string ERROR_CODE = string.Empty;
    public string ERROR_DESC = string.Empty;
    public CRankingInfoResultData ()
	{
	}

	/// <summary>
	/// RESULT_DATA is a list and stays null if never assigned, while MYRANK_DATA is a single
	/// object.
	/// </summary>
	public System.Collections.Generic.List<CRankingInfoData> RESULT_DATA {
		get;
		set;
	}

	public CRankingInfo_MyData MYRANK_DATA {
		get;
		set;
	}

	public string CHANGE_STAT {
		get;
		set;
	}
}

/// <summary>
/// Each entry carries the player's bird and pet ids and codes, score and meter with max and last
/// values, beak and wing, block flags, gift time and night map.
/// </summary>
public class CRankingInfoData
{
	public CRankingInfoData ()
	{
	}

	public string pl_rank {
		get;set;
	}

	public string pl_sid {
		get;set;
	}

	public string mb_sid {
		get;set;
	}

	public string mb_id {
		get;set;
	}

	public string mb_img_url {
		get;set;
	}

	public string pl_name {
		get;set;
	}

	public string pl_level {
		get;set;
	}

	public string pl_bird {
		get;set;
	}

	public string pl_pet1 {
		get;set;
	}

	public string pl_pet2 {
		get;set;
	}

	public string pl_bird_code {
		get;set;
	}

	public string pl_pet1_code {
		get;set;
	}

	public string pl_pet2_code {
		get;set;
	}

	public string pl_score {
		get;set;
	}

	public string pl_score_max {
		get;set;
	}

	public string pl_score_last {
		get;set;
	}

	public string pl_meter {
		get;set;
	}

	public string pl_meter_max {
		get;set;
	}

	public string pl_meter_last {
		get;set;
	}

	public string pl_updatedate {
		get;set;
	}

	public string br_beak {
		get;set;
	}

	public string br_wing {
		get;set;
	}

	public string mb_gift_blocked {
		get;set;
	}

	public string mb_msg_blocked {
		get;set;
	}

	public string pl_gifttime {
		get;set;
	}

    public string pl_nightmap
    {
        get; set;
    }
}

/// <summary>
/// Own-rank summary holding rank, score and three meter values, one of them a coin value.
/// </summary>
public class CRankingInfo_MyData
{
	public CRankingInfo_MyData ()
	{
	}

	public string pl_rank {
		get;set;
	}

	public string pl_score {
		get;set;
	}

	public string pl_meter_mileage {
		get;set;
	}

	public string pl_meter_sum {
		get;set;
	}

	public string pl_meter_mileage_coin {
		get;set;
	}
}
