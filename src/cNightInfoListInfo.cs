using System.Collections.Generic;

public class cNightInfoListData
{
    public List<cNightInfoData> NIGHT_LIST { get; set; } // 이벤트 가능한 리스트
}

/// <summary>
/// All fields arrive as strings; starting a night map converts nm_level to an int and compares
/// nm_image with "1" to "3".
/// </summary>
public class cNightInfoData
{
    public string nm_sid { get; set; } // 맵 SID
    public string nm_level { get; set; } // 오픈되는 레벨
    public string nm_cash { get; set; } // 맵 도전
    public string nm_coin { get; set; } // 코인회수
    public string nm_flower { get; set; } // 꽃회수
    public string nm_type { get; set; } // 스테이지
    public string nm_cond1 { get; set; } // 입장조건 (케쉬)
    public string nm_cond2 { get; set; } // 입장조건 (별)
    public string nm_repeat { get; set; } // 재도전시간
    public string nm_mapcnt { get; set; } // 맵내 레벨수
    public string nm_image { get; set; } // iconImage no
}
