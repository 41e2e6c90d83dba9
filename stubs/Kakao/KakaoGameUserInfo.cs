// Stand-in for the Kakao Game SDK for Unity (KakaoGameUserInfo): the user's game data kept by the
// Kakao game service; only the heart count is read.
public class KakaoGameUserInfo
{
    static KakaoGameUserInfo s_hInstance;

    public static KakaoGameUserInfo Instance
    {
        get
        {
            if (s_hInstance == null)
            {
                s_hInstance = new KakaoGameUserInfo();
            }
            return s_hInstance;
        }
    }

    public int heart;
}
