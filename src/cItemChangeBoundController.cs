/*
 * Acts as a brief trigger. SetDestObject stamps the start time and the target type. For about 0.1
 * of fSystemTime, colliders whose tag contains Enemy are passed to GameLayer.SetChangeItem with
 * that type, and then the object deactivates itself.
 */
using UnityEngine;

public class cItemChangeBoundController : MonoBehaviour
{
	void Start ()
	{
	}
	
	void Update ()
	{
		if(GlobalGameData.GetInstance().fSystemTime - m_fStartTime > 0.1f)
		{
			this.transform.gameObject.SetActive(false);
		}
		
		
	}
	void OnTriggerEnter(Collider col)
	{
		if(col.transform.tag.Contains("Enemy"))
		{
			GameLayer game = (GameLayer)GameObject.Find("GameLayer").GetComponent("GameLayer");
			game.SetChangeItem(col.gameObject, m_sDestObjectType);
		}
	}
	
	private float m_fStartTime;

	GameObject m_oChangeBound;
	
	string m_sDestObjectType;
	public void SetDestObject(string objtype)
	{
		m_fStartTime = (float)GlobalGameData.GetInstance().fSystemTime;
		
		m_sDestObjectType = objtype;
	}
}
