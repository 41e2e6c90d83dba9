/// <summary>
/// Reply to the equip request: a RESULT string, error fields, and one record with slot and bird id
/// fields named like the request's, plus the player's bird and two pet values.
/// </summary>
public class CEquipBirdInfoResult
{
	public CEquipBirdInfoResult ()
	{
	}

	public string RESULT {
		get;
		set;
	}

	public CEquipBirdInfoData DATA {
		get;
		set;
	}
}

public class CEquipBirdInfoData
{
    public string ERROR_CODE = string.Empty;
    public string ERROR_DESC = string.Empty;
    public CEquipBirdInfoData ()
	{
	}

	public CEquipBirdInfoResultData RESULT_DATA {
		get;
		set;
	}
}

public class CEquipBirdInfoResultData
{
	public CEquipBirdInfoResultData ()
	{
	}

	public string m_nSlot {
		get;set;
	}

	public string m_nBirdSID {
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
}
