/// <summary>
/// Holds the full player snapshot: a RESULT string, then error fields and one player record. The
/// record mixes currencies, level and experience, strength values, equipped bird and pets, nest
/// sizes, auto-fly values, golden and burning time windows, config strings, and two lists for items
/// and events.
/// </summary>
public class CPlayerInfoResult
{
	public CPlayerInfoResult ()
	{
	}

	public string RESULT {
		get;
		set;
	}

	public CPlayerInfoResultData DATA {
		get;
		set;
	}
}

public class CPlayerInfoData
{
	public CPlayerInfoData ()
	{
	}

	public string pl_sid {
		get;set;
	}

	public string pl_name{
		get;set;
	}

	public string pl_cash{
		get;set;
	}

	public string pl_coin{
		get;set;
	}

    public string pl_level{
		get;set;
	}

	public string pl_exp{
		get;set;
	}

	public string pl_strength{
		get;set;
	}
    
    public string pl_strengthdate{
		get;set;
	}

	public string pl_score{
		get;set;
	}

	public string pl_score_max{
		get;set;
	}

	public string pl_score_last{
		get;set;
	}

	public string pl_updatedate{
		get;set;
	}

	public string server_time{
		get;set;
	}
	/// <summary>
	/// pl_bird, pl_pet1 and pl_pet2 sit beside matching _code fields, the same pairing
	/// CRankingInfoData uses.
	/// </summary>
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

	public string pl_birdnest_size {
		get;set;
	}

	public string pl_petnest_size {
		get;set;
	}

	public string pl_autofly_starttime {
		get;set;
	}

	public string pl_autofly_progress {
		get;set;
	}

	public string pl_autofly_count {
		get;set;
	}

	/// <summary>
	/// Golden and burning time windows arrive as start and end strings, and nothing here parses
	/// them as times.
	/// </summary>
	public string golden_time_start {
		get;set;
	}

	public string golden_time_end {
		get;set;
	}

	public string burning_time_start {
		get;set;
	}

	public string burning_time_end {
		get;set;
	}

	public string pl_strength_max {
		get;set;
	}

	public string pl_strength_time {
		get;set;
	}

	public string pl_nightmap {
		get;set;
	}


	public string pl_meter_mileage {
		get;set;
	}

	public string pl_playcnt {
		get;set;
	}

	public string lv_exp_prev {
		get;set;
	}

	public string lv_exp_next {
		get;set;
	}

	public string pl_bird_target {
		get;set;
	}

	public string br_beak {
		get;set;
	}

	public string br_wing {
		get;set;
	}

	public string autofly_interval {
		get;set;
	}

	public string pl_relay {
        get; set;
    }

    public string config_coupon
    {
        get; set;
    }

    public string config_payment_bird_event
    {
        get; set;
    }

    public string config_payment_event
    {
        get; set;
    }
    public string config_hatch_price
    {
        get; set;
    }
    public string config_update_star
    {
        get; set;
    }
    public string config_skyship_tutorial
    {
        get; set;
    }

	/// <summary>
	/// item_list and event_list are null until assigned, so a reply that omits them leaves them
	/// null.
	/// </summary>
	public System.Collections.Generic.List<CPlayerItemInfoData> item_list {
		get;set;
	}

	public System.Collections.Generic.List<CPlayerEventInfoData> event_list {
		get;set;
	}
}

public class CPlayerItemInfoData
{
	public CPlayerItemInfoData ()
	{
	}

	public string im_sid {
		get;set;
	}

	public string im_code_sid {
		get;set;
	}

    /// <summary>
    /// im_cnt is a public field rather than a property, and it uses ObscuredString to keep the
    /// count masked in memory.
    /// </summary>
    public CodeStage.AntiCheat.ObscuredTypes.ObscuredString im_cnt;

	public string im_random {
		get;set;
	}
}

public class CPlayerEventInfoData
{
	public CPlayerEventInfoData ()
	{
	}

	public string ev_sid {
		get;set;
	}

	public string ev_item_code_sid {
		get;set;
	}

	public string ev_item_cnt {
		get;set;
	}

	public string ev_name {
		get;set;
	}

	public string ev_desc {
		get;set;
	}

	public string ev_imgurl {
		get;set;
	}

	public string ev_url {
		get;set;
	}
}

/// <summary>
/// ERROR_CODE and ERROR_DESC start empty, while RESULT_DATA stays null until set.
/// </summary>
public class CPlayerInfoResultData
{
    public string ERROR_CODE = string.Empty;
    public string ERROR_DESC = string.Empty;
    public CPlayerInfoResultData ()
	{
	}

	public CPlayerInfoData RESULT_DATA {
		get;
		set;
	}
}
