// Stand-in for the Kakao Game SDK for Unity (KakaoStringKey): the JSON key names that the SDK's
// request builders (src/KakaoAPIConst.cs) write. Each key is its own name.
public static class KakaoStringKey
{
    public const string access_token = "access_token";
    public const string action = "action";
    public const string executeUrl = "executeUrl";
    public const string imagePath = "imagePath";
    public const string message = "message";
    public const string metaInfo = "metaInfo";
    public const string receiverId = "receiverId";
    public const string refresh_token = "refresh_token";
    public const string templateId = "templateId";

    public static class Leaderboard
    {
        public const string additionalHeart = "additionalHeart";
        public const string currentHeart = "currentHeart";
        public const string data = "data";
        public const string executeUrl = "executeUrl";
        public const string exp = "exp";
        public const string gameMessage = "gameMessage";
        public const string heart = "heart";
        public const string multipleLeaderboards = "multipleLeaderboards";
        public const string privateData = "privateData";
        public const string publicData = "publicData";
        public const string receiverId = "receiverId";
        public const string talkMessage = "talkMessage";
    }
}
