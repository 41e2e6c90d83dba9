/*
 * Plain data holder for an integer index, a text and an integer button type.
 */
using UnityEngine;

public class stStringTable {

	public int m_iIndex;
	public string m_sText;
	public int m_iButtonType;
public stStringTable()
	{
	}
}
