/*
 * Server reply wrapper: a RESULT string, and DATA holding the bird list under BIRD_DATA.
 */
using System.Collections.Generic;

public class cBirdInfoList
{
	public string RESULT { get; set; }
	public cBirdInfoListData DATA { get; set; }
}

public class cBirdInfoListData
{
    public List<cBirdInfoData> BIRD_DATA { get; set; }
}
