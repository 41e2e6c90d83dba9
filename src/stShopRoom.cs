/*
 * Holds references to the shop screen's widgets for other code to fill in and use. It has no logic
 * of its own.
 */
using UnityEngine;

public class stShopRoom
{
	/// <summary>
	/// Starts at 0 until it is assigned.
	/// </summary>
	public	int				m_iShopSelectedSlotID;

	public	GameObject		m_UIShopMain;

	/// <summary>
	/// The per-slot arrays have six entries each, the same count as the 0–5 slot indexes that the
	/// shop buttons send.
	/// </summary>
	public	GameObject[]	m_UIItemBackSlot = new GameObject[6];
	public	GameObject[]	m_UIItemRandomCheck = new GameObject[6];
	public	GameObject[]	m_UIItemDesc = new GameObject[6];
	public	UILabel[]		m_UIItemCountLabel = new UILabel[6];
	public	UISpriteAnimationEx[]		m_UIItemEffectLight = new UISpriteAnimationEx[6];
	public	UISpriteAnimationEx[]		m_UIItemEffectStar = new UISpriteAnimationEx[6];
	public	GameObject		m_UINobabyLabel;
	public	UILabel			m_UIShopCoin;
	public	GameObject		m_UIBuyMessage;
	public	GameObject		m_UIAutoBtn;
} ;
