/*
 * Component holding one entry's list index, bird info and relay object.
 */
using UnityEngine;

public class cEnchantBaby : MonoBehaviour {	
	public int								m_iIndexInList;
	public CBirdListInfoData				m_BirdInfo;
	public GameObject						m_oRelay;
}
