/*
 * Component holding one integer, m_iIndexInList, on a game object.
 */
using UnityEngine;

public class cBirdBookInfo : MonoBehaviour {
	public int m_iIndexInList;
public cBirdBookInfo()
	{
	}
}
