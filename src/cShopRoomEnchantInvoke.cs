using UnityEngine;

public class cShopRoomEnchantInvoke : MonoBehaviour
{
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
		UIWaitRoom.GetInstance().CloseCenterShopRoom();
		// cEnchantBaby sits on the parent, not on this button; the enchant flag is cleared before
		// the baby option opens.
		cEnchantBaby enchantbaby = gameObject.transform.parent.gameObject.GetComponent<cEnchantBaby>();
		GlobalGameData.GetInstance().m_bOpenEnchantType = false;
		UIWaitRoom.GetInstance().OpenSelectBabyOptionDirect( enchantbaby.m_BirdInfo, false);
	}
}
