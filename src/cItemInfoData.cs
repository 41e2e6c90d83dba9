/// <summary>
/// Carries one item record as string properties, covering prices, amounts, dates and per-platform
/// use values, all held as text and null until set; cItemInfoListData holds these in a list.
/// </summary>
public class cItemInfoData
{
    public cItemInfoData()
	{
	}

    public string im_code_sid { get; set; }
    public string im_code_name { get; set; }
    public string im_code_desc { get; set; }
    public string im_code_type { get; set; }
    public string im_code_coin { get; set; }
    public string im_code_cash { get; set; }
    public string im_code_dollar { get; set; }
    public string im_code_fixedprice { get; set; }
    public string im_code_amount { get; set; }
    public string im_code_comment { get; set; }
    public string im_code_updatedate { get; set; }
    public string im_code_event { get; set; }
    public string im_code_use_android { get; set; }
    public string im_code_use_ios { get; set; }
    public string im_code_string { get; set; }
}
