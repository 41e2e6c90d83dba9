/*
 * Tracks coin and item ObjectControllers inside the trigger. Each frame it pulls every one that
 * has not yet collided toward the bird's position, shifted in x by fBirdAccumPos, and it drops
 * entries once they have collided.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class cMagnetBoundController : MonoBehaviour
{
	void OnTriggerEnter(Collider col)
	{
		if(col.transform.tag.Contains("Coin") || col.transform.tag.Contains("Item"))
		{
			ObjectController ojc = col.gameObject.GetComponent<ObjectController>();

			if(ojc != null)
			{
				if(!ojc.m_bCollided)
				{
					m_hColliderList.Add(ojc);
				}
			}
		}
	}
	
	void OnTriggerExit(Collider col)
	{
		if(col.transform.tag.Contains("Coin") || col.transform.tag.Contains("Item"))
		{
			ObjectController ojc = col.gameObject.GetComponent<ObjectController>();

			if(ojc != null)
			{
				if(!ojc.m_bCollided)
				{
					// A List allows duplicates, so Remove drops only one occurrence.
					m_hColliderList.Remove(ojc);
				}
			}
		}	
	}
	
	private Vector3 m_vPos;

	private Vector3 m_vBirdPos;
	
	private float m_fSpeed = 700;

	private List<ObjectController> m_hColliderList = new List<ObjectController>();
	
	public void Start( )
	{

	}
	
	public void Update( )
	{
		m_vBirdPos = GlobalGameData.GetInstance().vBirdPos;
		m_vBirdPos.x += (float)GlobalGameData.GetInstance().fBirdAccumPos;
		
		// ToArray copies the list because TriggerStay can remove entries during the loop.
		foreach(var hObjectController in m_hColliderList.ToArray())
		{
			TriggerStay(hObjectController);
		}
	}
	
	private void TriggerStay(ObjectController con)
	{	
		if(!con.m_bCollided)
		{
			//아이템 방향 구하기.
			Vector3 vItem = con.transform.localPosition;
			// The direction points from the bird to the item, so subtracting the force moves the
			// item toward the bird. For example, a speed of 700 with fDeltaTime 0.02 and
			// GlobalSpeed 1 moves it 14 units.
			Vector3 dir = (vItem - m_vBirdPos).normalized;
 			Vector3 forces = (dir*m_fSpeed*(float)GlobalGameData.GetInstance().fDeltaTime)*(float)GlobalGameData.GetInstance().GlobalSpeed;

			con.transform.localPosition -= (forces);	
		}
		else
		{
			m_hColliderList.Remove(con);
		}		
	}
}
