/// <summary>
/// Holds one option record as a flat set of string properties with public getters and setters, so
/// any code can fill it by property name. No property has a default, so each is null until
/// assigned. Nothing here parses or checks the numeric-looking values such as prices, ratios or
/// ranges.
/// </summary>
public class cBirdOptionData
{
    public cBirdOptionData()
	{
	}

    public string br_option_sid { get; set; }
    public string br_option_code { get; set; }
    public string br_option_pet { get; set; }
    public string br_option_name_ko { get; set; }
    public string br_option_unit { get; set; }
    /// <summary>
    /// Four numbered minimum slots sit beside the four numbered maximum slots below, all stored as
    /// text, so comparing them needs a parse by the caller.
    /// </summary>
    public string br_option_min1 { get; set; }
    public string br_option_min2 { get; set; }
    public string br_option_min3 { get; set; }
    public string br_option_min4 { get; set; }
    public string br_option_max1 { get; set; }
    public string br_option_max2 { get; set; }
    public string br_option_max3 { get; set; }
    public string br_option_max4 { get; set; }
    public string br_option_price { get; set; }
    public string br_option_grade { get; set; }
    public string br_option_ratio { get; set; }
    public string br_option_upgrade { get; set; }
    /// <summary>
    /// One name string per suffix follows; an unset one stays null.
    /// </summary>
    public string br_option_name_en { get; set; }
    public string br_option_name_nl { get; set; }
    public string br_option_name_no { get; set; }
    public string br_option_name_da { get; set; }
    public string br_option_name_de { get; set; }
    public string br_option_name_ru { get; set; }
    public string br_option_name_sv { get; set; }
    public string br_option_name_es { get; set; }
    public string br_option_name_it { get; set; }
    public string br_option_name_ja { get; set; }
    public string br_option_name_zh { get; set; }
    public string br_option_name_cs { get; set; }
    public string br_option_name_pt { get; set; }
    public string br_option_name_pl { get; set; }
    public string br_option_name_fr { get; set; }
    public string br_option_name_fl { get; set; }
    public string br_option_name_iw { get; set; }
    public string br_option_name_hi { get; set; }
    /// <summary>
    /// Three separate numbered conflict slots, with no link kept between them.
    /// </summary>
    public string br_option_conflict1 { get; set; }
    public string br_option_conflict2 { get; set; }
    public string br_option_conflict3 { get; set; }
    public string br_option_per { get; set; }
}
