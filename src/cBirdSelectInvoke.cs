/*
 * Clicking a bird either picks it as the relay bird or opens its option panel, depending on the
 * global relay-selection flag.
 */
using UnityEngine;

public class cBirdSelectInvoke : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick()
	{
		cEnchantBaby enchantbaby = gameObject.GetComponent<cEnchantBaby>();

		if( GlobalGameData.GetInstance().m_bSelectRelay )
		{
			UIWaitRoom.GetInstance().SetRelayBird( enchantbaby.m_BirdInfo.br_sid );
		}
		else
		{
			// Both flags are set before OpenSelectBirdOption runs, so they are in place during
			// that call.
			GlobalGameData.GetInstance().m_bOpenEnchantType = true;
			GlobalGameData.GetInstance().m_bOpenBirdOptionType = true;
			UIWaitRoom.GetInstance().OpenSelectBirdOption( enchantbaby.m_BirdInfo, true );
		}
		
	}
}
