/*
 * Holds references to the title bar's panels, buttons and currency labels. It has no logic besides
 * a finalizer.
 */
using UnityEngine;

public class stTitleBar
{
	public	GameObject			m_UITopTitleMain;
	public	GameObject			m_UITopMain;
	public 	GameObject			m_UITopInvite;
	public 	GameObject			m_UITopGift;
	public 	GameObject			m_UITopMoney;
	public 	GameObject			m_UITopOption;
	public 	GameObject			m_UITopEvent;

	public	GameObject			m_UITopShopBtn;
	public	GameObject			m_UITopGiftBtn;

	public	UILabel				m_UITopCoin;
	public	UILabel				m_UITopCash;

	/// <summary>
	/// The finalizer clears five of the eleven references, at an unspecified time chosen by the
	/// garbage collector rather than when the title bar closes.
	/// </summary>
	~stTitleBar()
	{
		m_UITopTitleMain = null;
		m_UITopInvite = null;
		m_UITopGift = null;
		m_UITopMoney = null;
		m_UITopOption = null;
	}
} ;
