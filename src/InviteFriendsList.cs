using UnityEngine;

public class InviteFriendsList : MonoBehaviour 
{
	/// <summary>
	/// Read by InviteInvoke on a child button when the button is clicked.
	/// </summary>
	public	stFriends		m_stFriends;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
