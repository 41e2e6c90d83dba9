// Stand-in for the Kakao Game SDK for Unity (KakaoLocalUser): the signed-in user's profile as the
// last LocalUser request loaded it.
public class KakaoLocalUser
{
    static KakaoLocalUser s_hInstance;

    public static KakaoLocalUser Instance
    {
        get
        {
            if (s_hInstance == null)
            {
                s_hInstance = new KakaoLocalUser();
            }
            return s_hInstance;
        }
    }

    public string userId = string.Empty;
    public string nickName = string.Empty;
    public string profileImageUrl = string.Empty;
    public bool messageBlocked;
}
