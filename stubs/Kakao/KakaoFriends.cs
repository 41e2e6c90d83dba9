// Stand-in for the Kakao Game SDK for Unity (KakaoFriends): the signed-in user's Kakao friends as
// the last Friends request loaded them, those who play the game (appFriends) and the others, who
// can be invited (friends).
using System.Collections.Generic;

public class KakaoFriends
{
    public class Friend
    {
        public string userid;
        public string nickname;
        public string profileImageUrl;
        public bool messageBlocked;
    }

    static KakaoFriends s_hInstance;

    public static KakaoFriends Instance
    {
        get
        {
            if (s_hInstance == null)
            {
                s_hInstance = new KakaoFriends();
            }
            return s_hInstance;
        }
    }

    public List<Friend> appFriends = new List<Friend>();
    public List<Friend> friends = new List<Friend>();
}
