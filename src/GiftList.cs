using UnityEngine;

public class GiftList : MonoBehaviour {

	/// <summary>
	/// Read by GiftInvoke on a child button when the button is clicked.
	/// </summary>
	public CMessageListInfoResultData data;

	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
