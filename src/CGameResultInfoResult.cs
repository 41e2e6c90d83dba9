/// <summary>
/// Reply to the game-result request, where the data layer splits into three sub-objects: player
/// totals and level values, rank standing, and bird counts. Every value arrives as a string, so any
/// numeric use needs parsing first.
/// </summary>
public class CGameResultInfoResult
{
	public CGameResultInfoResult ()
	{
	}

	public string RESULT {
		get;
		set;
	}

	public CGameResultInfoResultData DATA {
		get;
		set;
	}
}

public class CGameResultInfoResultData
{
    public string ERROR_CODE = string.Empty;
    public string ERROR_DESC = string.Empty;
    public CGameResultInfoResultData ()
	{
	}

	public CGameResultInfoData RESULT_DATA {
		get;
		set;
	}

	public CGameResultRankData RANK_DATA {
		get;
		set;
	}

	public CGameResultBirdData BIRD_DATA {
		get;
		set;
	}
}

/// <summary>
/// Carries both pl_level and pl_old_level, so the two values can be compared to see whether the
/// level changed.
/// </summary>
public class CGameResultInfoData
{
	public CGameResultInfoData ()
	{
	}

	public string pl_level {
		get;set;
	}

	public string pl_old_level {
		get;set;
	}


	public string pl_all_exp {
		get;set;
	}

	public string pl_all_coin {
		get;set;
	}

	public string pl_week_best {
		get;set;
	}

	public string pl_all_best {
		get;set;
	}

    public string pl_star
    {
        get; set;
    }

	public string is_goldentime {
		get;set;
	}

	public string is_burningtime {
		get;set;
	}

	public string lv_exp_prev {
		get;set;
	}

	public string lv_exp_next {
		get;set;
	}
}

/// <summary>
/// Holds the player's rank and rank change, along with the sid, name, score and image of one ranked
/// member, all as strings.
/// </summary>
public class CGameResultRankData
{
	public CGameResultRankData ()
	{
	}

	public string pl_rank {
		get;set;
	}

	public string pl_rank_change {
		get;set;
	}

	public string pl_rank_mbsid {
		get;set;
	}

	public string pl_rank_mbname{
		get;set;
	}


	public string pl_rank_mbscore{
		get;set;
	}


	public string pl_rank_mbimg {
		get;set;
	}
}

/// <summary>
/// Per-run and overall counts for three numbered birds, plus a target, a next target and a night
/// map condition value.
/// </summary>
public class CGameResultBirdData
{

	public CGameResultBirdData ()
	{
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

	public string pl_bird_target_next {
		get;set;
	}

	public string pl_bird_nightmap_cond {
		get;set;
	}

}
