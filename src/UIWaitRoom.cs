/*
 * Holds the shared state of the wait room screen in one partial class: handles to its UI panel
 * groups, selection and shop choices, hatch and auto-fly flags, pending invite, wing and user
 * data, and counters. One object is reached through GetInstance, which builds it on first use, and
 * the finalizer clears that shared reference. The bCheckAutoFly property stamps the current time
 * whenever the flag is turned on, so the start time stays in step with the flag.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class UIWaitRoom
{
    eWaitRoomStatus m_eStatus;

    #region Component 컨트롤

    /// <summary>
    /// One field per section of the screen, from the title and life bars through to the reward
    /// message box.
    /// </summary>
    stTitleBar      m_UITopTitle;
    stLifeBar       m_UILifeBar;
    stWaitRoom      m_UIWaitRoom;
    stShopRoom      m_UIShopRoom;
    stInvite        m_UIInvite;
    stGiftBox       m_UIGift;
    stOption        m_UIOption;
    stCenter        m_UICenter;
    stBabySelect    m_UIBabySelect;
    stBirdSelect    m_UIBirdSelect;
    stBirdBook      m_UIBirdBook;
    stBirdBookOption m_UIBirdBookOption;
    stBabyOption    m_UIBabyInfo;
    stBirdOption    m_UIBirdInfo;
    stSpawn         m_UISpawn;
    stMessageBox    m_UIMessageBox;
    stNotice        m_UINotice;
    stEvent         m_UIEvent;
    stEventWindow   m_UIEventWindow;
    stCharacterChange m_UICharacterChange;
    stEventMoon     m_UIEventMoon;
    stAutoFly       m_UIAutoFly;
    stShopSelect    m_UIShopSelect;
    stRewardMessage m_UIRewardMessage;

    #endregion

#region Public_Value

    private eBabySelect m_eBabySelect;
    private eBirdSelect m_eBirdSelect;

    #endregion


    #region Tutorial_Value

    stWaitRoomTutorial m_stWaitRoomTutorial;

#endregion

    #region User_Info_Value

    stUserInfo m_stUserInfo;

    #endregion

    int m_iSlotID;

    bool m_bNewBaby = false;
    bool m_bLevelUp = false;

    public bool m_bHatchMusic = false;      // 부화 전에 클릭이 들어왔을 때
    public bool m_bHatchLight = false;      // 부화빛
    public bool m_bHatchEgg = false;        // 부화
    public bool m_bSendHatch = false;
    public float m_fSendHatch = 0;

    public GameObject m_UINetworkWaiting;       // 네트워크 대기 UI
    public GameObject m_UIWeekResult;           // 주간 보고서 UI
    public GameObject m_UICodeInput;            // 코드 입력
    
    private CBirdListInfoData m_SelectBirdInfo;

    public eNoticeConfirmType m_NoticConfirmType;
    private eNoticeConfirmType m_PrevNoticConfirmType; // 이전 공지 타입 (연속으로 띄울 때 사용)

    private CBirdListInfoData tmepData = null;  // 날개 구매 시 날개 감소 연출 하는 데이터

    private string m_sSellType;

    /// <summary>
    /// Holds -1 until set, which is below any zero-based index.
    /// </summary>
    private int m_iCurOpenSelectBaby = -1;

    private bool m_bSendAddNest = false;

    // 자동 날림 관련
    private bool m_bCheckAutoFly;       // 자동 날림 체크 중에 베이비, 새 리스트(업글, 구매) 창으로 가는 것 차단
    /// <summary>
    /// Setting true copies Time.time into m_fCheckAutoFly to mark when the check began, and setting
    /// false leaves the last stamp as it was. For example, set true at time 12.5 and then false at
    /// 14.0, and fCheckAutoFly still reads 12.5.
    /// </summary>
    public bool bCheckAutoFly
    {
        set
        {
            m_bCheckAutoFly = value;
            if(m_bCheckAutoFly == true)
                m_fCheckAutoFly = Time.time;
        }

        get
        {
            return m_bCheckAutoFly;
        }
    }
    private float m_fCheckAutoFly;
    /// <summary>
    /// This property reads and writes the stamp with no side effect, so writing it moves the start
    /// time without touching the flag.
    /// </summary>
    public float fCheckAutoFly
    {
        set { m_fCheckAutoFly = value; }
        get { return m_fCheckAutoFly; }
    }

    stFriends m_stInviteFriend;
    private GameObject m_oTempInviteBtn;

    public bool m_bDirectOpenBirdBook = false;      // 친구 등지 도감 자동 열림

    int m_iInviteAddCount;
    int m_iRankingAddCount;
    int m_iGiftAddCount;

    GameObject m_sTempSendWingObj = null;

    /// <summary>
    /// These three send-wing ID strings start empty rather than null.
    /// </summary>
    string m_sTempSendWingMemberID = string.Empty;
    string m_sTempSendWingSID = string.Empty;
    string m_sTempSendWingKakaoID = string.Empty;

    string m_sInviteRewardName1 = string.Empty;
    string m_sInviteRewardCode1 = string.Empty;
    string m_sInviteRewardName2 = string.Empty;
    string m_sInviteRewardCode2 = string.Empty;

    private eShopSelect m_eCurShopType;

    private cItemInfoData m_TempItemInfo;

    private bool m_bFirst = false;
    private bool m_bBuySelectBaby = false;

    // 동적 데이타 텍스트 저장 변수
    CBirdPriceInfoResultData m_sSelectBirdIndex;

    cNightInfoData m_TempNightInfo;

    int m_iWaitRoomTutorialStep;

    public bool m_bRankingList = false;
    GameObject m_oRankingObject = null;

    public bool m_bInviteList = false;
    GameObject m_oInviteObject = null;

    ImageLoader m_hImageLoader = null;

    private string m_sAutoFlyLog = string.Empty;

    private bool m_bSendGrowUp = false;

    private bool m_bSendReview = false;

    bool m_bChangeBird = true;

    private int m_iOldRankingIndex; // 월드 랭킹에서 베이비를 판매 했을 때를 대비하여 저장해두는 index

    bool m_bChangeBirdShop = true;

    private bool m_bAddBabyList = true;

    private string m_sTempUserInfo = string.Empty;
    private string m_sTempUserMemberID = string.Empty;
    private string m_sTempUserSID = string.Empty;

    private int m_iSpawnRate = 1;

    /// <summary>
    /// Because this field is static, one dictionary is shared by every UIWaitRoom object. It starts
    /// null.
    /// </summary>
    static Dictionary<string, int> cq = null;

    AES256Cipher aes = new AES256Cipher();

    /// <summary>
    /// This is the backing field for GetInstance. It is static, so it outlives any single object.
    /// </summary>
    private static UIWaitRoom _instance = null;

    public bool m_bOpenBookType = true;

    /// <summary>
    /// While the field is null, this creates the object with new. Each later call returns that same
    /// object.
    /// </summary>
    public static UIWaitRoom GetInstance()
    {
        if (_instance == null)
        {
            _instance = new UIWaitRoom();
        }
        return _instance;
    }
    
    /// <summary>
    /// This runs when the garbage collector finalizes an instance and sets the shared field to
    /// null, so the next GetInstance call builds a new object.
    /// </summary>
    ~UIWaitRoom()
    {
        _instance = null;
    }
}
