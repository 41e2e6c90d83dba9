/*
 * Holds references to the wait room's widgets, such as the currency labels, progress sliders, baby
 * slots and event buttons. Other code fills these in and reads them.
 */
using UnityEngine;

public class stWaitRoom
{
	public	GameObject		m_UIWaitRoomMain;
	public	GameObject		m_UIWaitRoomGrid;

	public	UILabel			m_UILabelHaveCoin;
	public	UILabel			m_UILabelHaveGem;

	/// <summary>
	/// The invite progress and the player's level each pair a slider with a label.
	/// </summary>
	public	UISlider		m_UISliderInvite;
	public	UILabel			m_UILabelInvite;
	public	UILabel			m_UILabelInveiteDesc;

	public	UISlider		m_UISliderMyLevel;
	public	UILabel			m_UILabelMyLevel;

	/// <summary>
	/// These are two separate fields, one for each of the two baby slots.
	/// </summary>
	public	GameObject		m_UIBaby1;
	public	GameObject		m_UIBaby2;

	public	GameObject		m_UIAutoBtn;
	public	GameObject		m_UIAutoBtn2;

	public	GameObject		m_UIEventBtn;
	public	GameObject		m_UIEventBtn2;
	public	GameObject		m_UIEventIcon;
} ;
