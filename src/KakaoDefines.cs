/// <summary>
/// Lists the Kakao platform calls the game can make, from Init and Login through friends, messages
/// and leaderboard to DeleteUser, and the kinds of message, each counting up from Unknown at 0.
/// </summary>
public enum KakaoAction
{
	Unknown,
	Init,
	Authorized,
	Login,
	LoginWebview,
	LocalUser,
	Friends,
	SendMessage,
	SendImageMessage,
	SendInviteImageMessage,
	PostToKakaoStory,
	GetExecuteUrl,
	Logout,
	Unregister,
	Token,
	ShowAlertMessage,
	LoadGameInfo,
	LoadGameUserInfo,
	UpdateUser,
	UseHeart,
	UpdateResult,
	UpdateMultipleResults,
	LoadLeaderboard,
	BlockMessage,
	SendGameMessage,
	SendInviteGameMessage,
	LoadGameFriends,
	LoadGameMessages,
	AcceptGameMessage,
	AcceptAllGameMessages,
	DeleteUser,
}

public enum KakaoMessageType
{
	Unknown,
	Message,
	ImageMessage,
	GameMessage,
}
