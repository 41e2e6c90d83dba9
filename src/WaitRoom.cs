using UnityEngine;

/// <summary>
/// Sets up the wait room UI when the scene starts; a new week first shows last week's ranking.
/// </summary>
public class WaitRoom : MonoBehaviour
{
	void Start()
	{
		UIWaitRoom.GetInstance().Initialize();

		// CloseLastWeekRanking clears the flag, as does a reply with no score last week.
		if (GlobalGameData.GetInstance().m_bNewWeek)
		{
			UIWaitRoom.GetInstance().SendLastWeekRanking();
		}
	}

	void OnDestroy()
	{
		UIWaitRoom.GetInstance().Destroy();
	}
}
