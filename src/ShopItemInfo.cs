/*
 * Buys the shop item held in m_ItemInfo when clicked, choosing the purchase call by the item's
 * type code.
 */
using UnityEngine;

public class ShopItemInfo : MonoBehaviour
{
	public	cItemInfoData		m_ItemInfo;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	void OnClick()
	{
		// Codes "2", "3" and "5" lead to coin, wing and star purchases; any other code does
		// nothing. Unlike the trigger scripts, there is no enabled check.
		if( m_ItemInfo.im_code_type == "2" )
		{
			UIWaitRoom.GetInstance().BuyCoinItem( m_ItemInfo );
		}
		else if( m_ItemInfo.im_code_type == "3" )
		{
			UIWaitRoom.GetInstance().BuyWingItem( m_ItemInfo );
		}
		else if( m_ItemInfo.im_code_type == "5" )
		{
			UIWaitRoom.GetInstance().BuyStarItem( m_ItemInfo );
		}
	}
}
