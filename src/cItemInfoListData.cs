/*
 * Wraps item records in one list property, ITEM_DATA, null until assigned.
 */
using System.Collections.Generic;

public class cItemInfoListData
{
    public cItemInfoListData()
    {
    }

    public List<cItemInfoData> ITEM_DATA { get; set; }
}
