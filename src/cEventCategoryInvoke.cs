/*
 * A button under an event entry opens the screen for that entry's event type, which it reads from
 * the cEventCategory on its parent.
 */
using UnityEngine;

public class cEventCategoryInvoke : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	// 버튼이 눌려지면 작동.
	void OnClick()
	{
        // The parent object must carry a cEventCategory.
        cEventCategory hOwner = transform.parent.gameObject.GetComponent<cEventCategory>();

		// Types not matched below do nothing. Burning Time, Golden Time and Link pass the entry
		// itself, while Fly To The Moon only calls SendFlyToTheMoon with "INFO".
		if( hOwner.m_eEventType == eEventType.eEventType_BirdRoad)
		{
			UIWaitRoom.GetInstance().OpenSelectEventMap();
		}
        else if (hOwner.m_eEventType == eEventType.eEventType_BurningTime)
        {
            UIWaitRoom.GetInstance().OpenBurningTimeEvent(hOwner);
        }
        else if (hOwner.m_eEventType == eEventType.eEventType_GoldenTime)
        {
            UIWaitRoom.GetInstance().OpenGoldenTimeEvent(hOwner);
        }
        else if (hOwner.m_eEventType == eEventType.eEventType_FlyToTheMoon )
        {
            UIWaitRoom.GetInstance().SendFlyToTheMoon("INFO");
        }
        else if (hOwner.m_eEventType == eEventType.eEventType_Link )
        {
            UIWaitRoom.GetInstance().OpenLinkEvent(hOwner);
        }
	}
}
