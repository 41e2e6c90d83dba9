/*
 * Shared enums for language, movement axis, platform and result-screen steps, plus the callback
 * signatures that load, image, disconnect, wait-room and animation handlers must match.
 */
using UnityEngine;


public enum eLocalization
{
	eLocalization_Kor,
	eLocalization_Eng,	
}

public enum eMovement
{
	eMovement_Horizontal,
	eMovement_Vertical,
}

public enum eControllType
{
	eControllType_Sprite,
}

public enum eOSType
{
	eOSType_And,
	eOSType_IOS,
	eOS_Win,
}

public enum eResult
{
	eResult_None,
	eResult_Score,		// 내점수
	/// <summary>
	/// The explicit 2 is what implicit numbering after Score (1) would give, so eResult_LevelUp is
	/// 3.
	/// </summary>
	eResult_Label = 2,		// 달성목표
	eResult_LevelUp,		// 레벨업
}


public delegate void OnLoadComplete(string strJSON);
public delegate void OnExternalResult(string strJSON);
public delegate void OnLoadImageComplete();
public delegate void OnDisconnect(CRetryObject hRetryObject);
public delegate void OnWaitRoomLoadComplete(string strJSON);
public delegate void OnCompleteAnimation();



public enum MOBILE_OS
{
	MOBILE_OS_ANDROID = 1,
	MOBILE_OS_IOS,
	MOBILE_OS_OTHER
}
