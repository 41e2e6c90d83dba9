/*
 * Stores UI text entries by integer index in one lazily created shared instance;
 * GetUIStringByIndex also turns literal backslash-n pairs into line breaks.
 */
using UnityEngine;
using System.Collections.Generic;

public class cStringTable
{   
    Dictionary<int, stStringTable> m_UIStringTable = new Dictionary<int, stStringTable>();
	public cStringTable()
	{
		
	}
	
	private static cStringTable _instance = null;
	public static cStringTable GetInstance()
	{
		if(_instance==null)
		{
			_instance = new cStringTable();
		}
		return _instance;
	}
	
	
	public void AddString(int index,stStringTable str)
	{
		// Add throws on a duplicate index.
		m_UIStringTable.Add(index,str);
	}
	
	
	public string GetUIStringByIndex(int iIndex)
	{
		string str = string.Empty;
        // A missing index throws KeyNotFoundException.
        str = m_UIStringTable[iIndex].m_sText;

        str = str.Replace("\\n", "\n");

        return str;
		
	}

    public stStringTable GetUIStringDataByIndex(int iIndex)
    {
        return m_UIStringTable[iIndex];
    }
}
