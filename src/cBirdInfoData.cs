/*
 * Holds one bird entry as parsed from server data, with three numbered slots each for pet options,
 * fixed pet options, pet conditions and condition counts. Every value is an ObscuredString from
 * the anti-cheat library, which keeps it encoded in memory while the game runs.
 */
using CodeStage.AntiCheat.ObscuredTypes;

public class cBirdInfoData
{
    public ObscuredString br_code_sid { get; set; }
    public ObscuredString br_code_order { get; set; }
    public ObscuredString br_code_name { get; set; }
    public ObscuredString br_code_option { get; set; }
    public ObscuredString br_code_pet_option1 { get; set; }
    public ObscuredString br_code_pet_option2 { get; set; }
    public ObscuredString br_code_pet_option3 { get; set; }

    public ObscuredString br_code_pet_option1_fix { get; set; }
    public ObscuredString br_code_pet_option2_fix { get; set; }
    public ObscuredString br_code_pet_option3_fix { get; set; }

    public ObscuredString br_code_pet_cond1 { get; set; }
    public ObscuredString br_code_pet_cond2 { get; set; }
    public ObscuredString br_code_pet_cond3 { get; set; }
    public ObscuredString br_code_pet_cond_cnt1 { get; set; }
    public ObscuredString br_code_pet_cond_cnt2 { get; set; }
    public ObscuredString br_code_pet_cond_cnt3 { get; set; }

    public ObscuredString br_code_nightmap { get; set; }
    public ObscuredString br_code_price { get; set; }

    public ObscuredString br_desc { get; set; }
}
