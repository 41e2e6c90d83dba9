/*
 * Plain data holders for a bird price check reply: an outcome string, plus a payload with error
 * code, error description and a list of per-bird rows.
 */
using System.Collections.Generic;

//鳥價表檢查
public class CBirdPriceInfoResult
{
    public CBirdPriceInfoResult()
    {

    }

    public string RESULT { get; set; }
    public CBirdPriceInfoData DATA { get; set; }
}

public class CBirdPriceInfoData
{
    /// <summary>
    /// These start as empty strings, but every property stays null until assigned.
    /// </summary>
    public string ERROR_CODE = string.Empty;
    public string ERROR_DESC = string.Empty;

    public CBirdPriceInfoData()
    {

    }

    /// <summary>
    /// No list is created here, so this is null until assigned.
    /// </summary>
    public List<CBirdPriceInfoResultData> RESULT_DATA { get; set; }
}

public class CBirdPriceInfoResultData
{

    public CBirdPriceInfoResultData()
    {

    }

    /// <summary>原始鳥價表代碼</summary>
    public string br_code_sid { get; set; }

    /// <summary>鳥種名稱</summary>
    public string br_code_name { get; set; }

    /// <summary>目標星等</summary>
    public string br_code_star { get; set; }

    /// <summary>目標售價</summary>
    public string br_code_sale { get; set; }
}
