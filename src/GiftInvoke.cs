using UnityEngine;

public class GiftInvoke : MonoBehaviour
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
		// Needs a GiftList on the parent object, whose data is sent.
		UIWaitRoom.GetInstance().SendAccepGift( transform.parent.gameObject.GetComponent<GiftList>().data );
	}
}
