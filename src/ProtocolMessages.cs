/*
 * Defines the request and response shapes for each server call the client makes, one group of
 * classes per call. Each request class derives from Protocol and adds its own values, all held as
 * strings, next to the inherited member id, auth key and login time. Its MakeHash joins a literal
 * call name with a chosen subset of those values and stores the return of the inherited GetMD5 in
 * m_strHash, so MakeHash must run after every value it reads is set. Each response is a wrapper
 * with RESULT and DATA, where DATA holds ERROR_CODE, ERROR_DESC and a call-specific RESULT_DATA.
 * No class here keeps shared state or logic beyond building that hash.
 */
using UnityEngine;
using System.Collections.Generic; 
using LitJson;

//----------------------------------------------------------------------------------------------
// 확장둥지 정보( ( EXPANDNEST.php )
//----------------------------------------------------------------------------------------------
public class CExpandNestInfo : Protocol {
	
	/// <summary>
	/// Although the prefix suggests a number, the id is a string and enters the hash text exactly
	/// as stored, so "007" and "7" produce different hashes.
	/// </summary>
	public	string		m_nPlayerSID = string.Empty;
	public	string		m_strPetYN = string.Empty;		// pet yn
	
	/// <summary>
	/// Joins the call name, member id, player id, auth key, login time and pet flag in that order
	/// with no separator. Because nothing separates the parts, member "12" with player "3" gives
	/// the same text as member "1" with player "23".
	/// </summary>
	public void MakeHash()
	{
		m_strHash = GetMD5( "EXPANDNEST" + m_nMemberSID + m_nPlayerSID + m_strAuth_key + m_nLoginTime + m_strPetYN );
	}
}

/// <summary>
/// Top-level reply. RESULT carries the call's status string and DATA the payload; the names and
/// casing are what name-based JSON mapping matches, so renaming a member stops it being filled.
/// </summary>
public class CExpandNestInfoResult {
	public string						RESULT { get; set; }
	public CExpandNestInfoData			DATA { get; set; }
}

/// <summary>
/// ERROR_CODE and ERROR_DESC are fields that start as empty strings, so a reply that omits them
/// leaves them empty rather than null, while RESULT_DATA stays null unless it is filled.
/// </summary>
public class CExpandNestInfoData {
	public	string						ERROR_CODE = string.Empty;
	public	string						ERROR_DESC = string.Empty;
	public CExpandNestInfoResultData	RESULT_DATA { get; set; }
}

/// <summary>
/// Player values after the nest is expanded, kept as strings; callers must parse them before
/// comparing or doing arithmetic.
/// </summary>
public class CExpandNestInfoResultData {
	public string	pl_birdnest_size	{ get; set; }
	public string	pl_star				{ get; set; }
}

//----------------------------------------------------------------------------------------------
// 펫 돔 구매 정보 ( BUYPETSLOT.php )
//----------------------------------------------------------------------------------------------
public class CBuyPetSlotInfo : Protocol {
	
	public	string		m_nPlayerSID = string.Empty;
	public	string		m_nSlot = string.Empty;		// pet slot
	
	/// <summary>
	/// Same order as the other player calls, with the slot appended last, so m_nSlot must be set
	/// before this runs or the stored hash will not include it.
	/// </summary>
	public void MakeHash()
	{
		m_strHash = GetMD5( "BUYPETSLOT" + m_nMemberSID + m_nPlayerSID + m_strAuth_key + m_nLoginTime + m_nSlot);
	}
}

public class CBuyPetSlotInfoResult {
	public string						RESULT { get; set; }
	public CBuyPetSlotInfoData			DATA { get; set; }
}

public class CBuyPetSlotInfoData {
	public	string						ERROR_CODE = string.Empty;
	public	string						ERROR_DESC = string.Empty;
	public CBuyPetSlotInfoResultData	RESULT_DATA { get; set; }
}

/// <summary>
/// The updated balance and slot value, both as strings to be parsed by the caller.
/// </summary>
public class CBuyPetSlotInfoResultData {
	public string	pl_star				{ get; set; }
	public string	pl_slot				{ get; set; }
}

//----------------------------------------------------------------------------------------------
// 자동비행 시작 정보( ( STARTAUTOFLY.php )
//----------------------------------------------------------------------------------------------
public class CStartAutoFlyInfo : Protocol {
	
	public	string		m_nPlayerSID = string.Empty;
	/// <summary>
	/// Sent with the request but never read by MakeHash, so changing it after the hash is built
	/// leaves m_strHash unchanged.
	/// </summary>
	public	string		m_nImmediately = string.Empty;		// 즉시 수행 여부
	
	/// <summary>
	/// Uses only the shared pieces: call name, member id, player id, auth key and login time.
	/// </summary>
	public void MakeHash()
	{
		m_strHash = GetMD5( "STARTAUTOFLY" + m_nMemberSID + m_nPlayerSID + m_strAuth_key + m_nLoginTime);
	}
}

public class CStartAutoFlyInfoResult {
	public string						RESULT { get; set; }
	public CStartAutoFlyInfoData		DATA { get; set; }
}

public class CStartAutoFlyInfoData {
	public	string						ERROR_CODE = string.Empty;
	public	string						ERROR_DESC = string.Empty;
	public CStartAutoFlyInfoResultData	RESULT_DATA { get; set; }
}

/// <summary>
/// Player state after the run starts: timing fields for the flight, energy with its date, currency,
/// level and experience bounds, plus AUTOFLY_RESULT. That list is a reference property and stays
/// null unless the reply fills it, so check it before iterating.
/// </summary>
public class CStartAutoFlyInfoResultData {
	public string	pl_autofly_starttime		{ get; set; }
	public string	server_time					{ get; set; }
	public string	pl_autofly_count			{ get; set; }
	public string	pl_autofly_progress			{ get; set; }
	public string	pl_autofly_complete			{ get; set; }
	public string	pl_autofly_interval			{ get; set; }
	public string	pl_strength					{ get; set; }
	public string	pl_strengthdate				{ get; set; }
	public string	pl_coin						{ get; set; }
	public string	pl_star						{ get; set; }
	public string	lv_exp_prev					{ get; set; }
	public string	lv_exp_next					{ get; set; }
	public string	pl_exp						{ get; set; }
	public string	pl_level					{ get; set; }
	public string	pl_levelup					{ get; set; }
	public List<CStartAutoFlyInfoResultData_Detail> AUTOFLY_RESULT	{ get; set; }
}

/// <summary>
/// One entry of AUTOFLY_RESULT, holding score, distance, the experience and coins received, and the
/// bonus coins kept apart from pl_coin_rec.
/// </summary>
public class CStartAutoFlyInfoResultData_Detail {
	public string	pl_score					{ get; set; }
	public string	pl_meter					{ get; set; }
	public string	pl_exp_rec					{ get; set; }
	public string	pl_coin_rec					{ get; set; }
	public string	pl_coin_bonus				{ get; set; }
}

//----------------------------------------------------------------------------------------------
// 자동비행 중지 정보( ( STOPAUTOFLY.php )
//----------------------------------------------------------------------------------------------
public class CStopAutoFlyInfo : Protocol {
	
	public	string		m_nPlayerSID = string.Empty;
	
	public void MakeHash()
	{
		// Same five shared pieces as the start call, differing only in the call name, so the two
		// requests never share a hash for the same session values.
		m_strHash = GetMD5( "STOPAUTOFLY" + m_nMemberSID + m_nPlayerSID + m_strAuth_key + m_nLoginTime);
	}
}

public class CStopAutoFlyInfoResult {
	public string						RESULT { get; set; }
	public CStopAutoFlyInfoData			DATA { get; set; }
}

/// <summary>
/// Unlike most replies, RESULT_DATA here is a single string rather than a nested object.
/// </summary>
public class CStopAutoFlyInfoData {
	public	string						ERROR_CODE = string.Empty;
	public	string						ERROR_DESC = string.Empty;
	public string						RESULT_DATA { get; set; }
}

//----------------------------------------------------------------------------------------------
// 감사뽐내기 의뢰 ( BOASTSCORE.php )
//----------------------------------------------------------------------------------------------
public class CBoastScoreInfo : Protocol {
	public	string		m_nPlayerSID = string.Empty;
	public	string		m_nFriendPlayerSID = string.Empty;
	public	string		m_nScore = string.Empty;
	/// <summary>
	/// The coin value goes last in the hash text, after the friend id and score.
	/// </summary>
	public	string		m_nCoin = string.Empty;

	public void MakeHash()
	{
		// After login time it appends friend player id, then score, then coin; swapping any two
		// changes the text and therefore the hash.
		m_strHash = GetMD5( "BOASTSCORE" + m_nMemberSID + m_nPlayerSID + m_strAuth_key + m_nLoginTime + m_nFriendPlayerSID + m_nScore + m_nCoin );
	}
}

public class CBoastScoreInfoResult {
	public string					RESULT { get; set; }
	public CBoastScoreInfoData		DATA { get; set; }
}

public class CBoastScoreInfoData {
	public	string					ERROR_CODE = string.Empty;
	public	string					ERROR_DESC = string.Empty;
	public CBoastScoreInfoResultData	RESULT_DATA { get; set; }
}

/// <summary>
/// Reply after the request: the player's coin balance, the coins awarded, and the reward counter
/// with its maximum, all as strings.
/// </summary>
public class CBoastScoreInfoResultData {
	public string	pl_coin				{ get; set; }
 	public string	reward_coin			{ get; set; }
 	public string	reward_count		{ get; set; }
 	public string	reward_count_max	{ get; set; }
}

//-----------------------------------------------------------------------------
// 아이템 구매 ( BUYITEM.php )
//-----------------------------------------------------------------------------
public class CBuyItemInfo : Protocol {

	public	string		m_nPlayerSID = string.Empty;
	public	string		m_nItemCode = string.Empty;
	public	string		m_nCoin = string.Empty;
	public	string		m_nCash = string.Empty;
	/// <summary>
	/// The count is the final piece of the hashed text, after code, coin and cash.
	/// </summary>
	public	string		m_nItemCnt = string.Empty;

	public void MakeHash()
	{
		// After the shared pieces it appends item code, coin, cash and count in that order, so all
		// four must be set before calling.
		m_strHash = GetMD5( "BUYITEM" + m_nMemberSID + m_nPlayerSID + m_strAuth_key + m_nLoginTime + m_nItemCode + m_nCoin + m_nCash + m_nItemCnt  );
	}
}

public class CBuyItemInfoResult {
	public string					RESULT { get; set; }
	public CBuyItemInfoData			DATA { get; set; }
}

public class CBuyItemInfoData {
	public	string						ERROR_CODE = string.Empty;
	public	string						ERROR_DESC = string.Empty;
	public CBuyItemInfoResultData		RESULT_DATA { get; set; }
}

/// <summary>
/// The bought item's id, code and count, the new coin and star balances, and im_random, all
/// returned as strings.
/// </summary>
public class CBuyItemInfoResultData {
	public string	im_sid					{ get; set; }
	public string	im_code					{ get; set; }
	public string	im_cnt					{ get; set; }
	public string	pl_coin					{ get; set; }
	public string	pl_star					{ get; set; }
	public string	im_random				{ get; set; }
}

//-----------------------------------------------------------------------------
// 아이템 사용 요청 ( USEITEM.php )
//-----------------------------------------------------------------------------
public class CUseItemInfo : Protocol {
	
	public	string		m_nPlayerSID = string.Empty;
	public	string		m_nItemSID = string.Empty;
	public	string		m_nItemCode = string.Empty;
	
	public void MakeHash()
	{
		// Appends the item id and then the item code to the shared pieces; both are read, so both
		// must be set first.
		m_strHash = GetMD5( "USEITEM" + m_nMemberSID + m_nPlayerSID + m_strAuth_key + m_nLoginTime + m_nItemSID + m_nItemCode);
	}
}

public class CUseItemInfoResult {
	public string					RESULT { get; set; }
	public CUseItemInfoData			DATA { get; set; }
}

public class CUseItemInfoData {
	public	string						ERROR_CODE = string.Empty;
	public	string						ERROR_DESC = string.Empty;
	public CUseItemInfoResultData		RESULT_DATA { get; set; }
}

/// <summary>
/// The code comes back as im_code_sid rather than im_code as in the purchase reply, so code that
/// reads both replies must use different members.
/// </summary>
public class CUseItemInfoResultData {
	public string	im_sid				{ get; set; }
	public string	im_code_sid			{ get; set; }
	public string	im_cnt				{ get; set; }
	public string	im_random			{ get; set; }
}

//-----------------------------------------------------------------------------
// 달모양 거리계 정보 ( GETMOONMETER.php )
//-----------------------------------------------------------------------------
public class CGetMoonMeterInfo : Protocol {
	
	public	string		m_nPlayerSID = string.Empty;
	public	string		m_nRefreshTime = string.Empty;		// 갱신 시간
	public	string		m_strAction = string.Empty;			// action type 로비 등이 처음 들어올 때는 'normal' 그 외는 'click' 이 들어 오게 됨
	
	public void MakeHash()
	{
		// Refresh time is appended before the action value; both are hashed, so the action must be
		// chosen before this runs.
		m_strHash = GetMD5( "GETMOONMETER" + m_nMemberSID + m_nPlayerSID + m_strAuth_key + m_nLoginTime + m_nRefreshTime + m_strAction);
	}
}

public class CGetMoonMeterInfoResult {
	public string					RESULT { get; set; }
	public CGetMoonMeterInfoData			DATA { get; set; }
}

public class CGetMoonMeterInfoData {
	public	string						ERROR_CODE = string.Empty;
	public	string						ERROR_DESC = string.Empty;
	public CGetMoonMeterInfoResultData		RESULT_DATA { get; set; }
}

/// <summary>
/// Distance totals and goals for the player, the cash balance, and moon_list, which stays null
/// unless the reply fills it.
/// </summary>
public class CGetMoonMeterInfoResultData {
	public string	total_meter			{ get; set; }
	public string	today_meter			{ get; set; }
	public string	pl_cash				{ get; set; }
	public string	moon_meter_goal		{ get; set; }
	public string	today_meter_goal	{ get; set; }
	public string	pl_meter_moon		{ get; set; }
	public List<CMoonPlayerList> moon_list	{ get; set; }
}

/// <summary>
/// One ranked entry: a name, a summed distance, and mine, a flag string on the entry.
/// </summary>
public class CMoonPlayerList {
	public string	pl_name			{ get; set; }
	public string	pl_meter_sum	{ get; set; }
	public string	mine			{ get; set; }
}

//-----------------------------------------------------------------------------
// 등록정보 ( SETPUSHKEY.php )
//-----------------------------------------------------------------------------
public class CSetPushKeyInfo : Protocol {
	
	public	string		m_nPlayerSID = string.Empty;
	public	string		m_strPushKey = string.Empty;
	/// <summary>
	/// Sent with the request but not part of the hash, which ends at the push key.
	/// </summary>
	public	string		m_strCP = string.Empty;
	
	public void MakeHash()
	{
		// Appends only the push key to the shared pieces.
		m_strHash = GetMD5("SETPUSHKEY" + m_nMemberSID + m_nPlayerSID + m_strAuth_key + m_nLoginTime + m_strPushKey);
	}
}

public class CSetPushKeyInfoResult {
	public string					RESULT { get; set; }
	public CSetPushKeyInfoData			DATA { get; set; }
}

public class CSetPushKeyInfoData {
	public	string						ERROR_CODE = string.Empty;
	public	string						ERROR_DESC = string.Empty;
	public CSetPushKeyInfoResultData		RESULT_DATA { get; set; }
}

/// <summary>
/// A single result string from the reply.
/// </summary>
public class CSetPushKeyInfoResultData {
	public string	result			{ get; set; }
}

//-----------------------------------------------------------------------------
// 에러 리포팅 요청 ( ERRORREPORTING.php )
//-----------------------------------------------------------------------------
public class CErrorReportingInfo : Protocol {

	public	string		m_strErrorData = string.Empty;

	/// <summary>
	/// Reads only the call name, member id and error text; it does not use the auth key, login time
	/// or a player id, so it gives the same hash for the same error text and member id.
	/// </summary>
	public void MakeHash()
	{
		m_strHash = GetMD5("ERRORREPORTING" + m_nMemberSID + m_strErrorData);
	}
}

public class CErrorReportingInfoResult {
	public string					RESULT { get; set; }
	public CErrorReportingInfoData			DATA { get; set; }
}

public class CErrorReportingInfoData {
	public	string						ERROR_CODE = string.Empty;
	public	string						ERROR_DESC = string.Empty;
	public CErrorReportingInfoResultData		RESULT_DATA { get; set; }
}

/// <summary>
/// A single result string from the reply.
/// </summary>
public class CErrorReportingInfoResultData {
	public string	result			{ get; set; }
}

//-----------------------------------------------------------------------------
// 푸시정보 업데이트 ( SETPUSHSTATE.php )
//-----------------------------------------------------------------------------
public class CSetPushStateInfo : Protocol {
	
	public	string		m_nPlayerSID = string.Empty;
	public	string		m_strPushYN = string.Empty;		// push_state
	
	public void MakeHash()
	{
		// Appends the push flag to the shared pieces; the flag must be set before hashing.
		m_strHash = GetMD5("SETPUSHSTATE" + m_nMemberSID + m_nPlayerSID + m_strAuth_key + m_nLoginTime + m_strPushYN);
	}
}

public class CSetPushStateInfoResult {
	public string					RESULT { get; set; }
	public CSetPushStateInfoData	DATA { get; set; }
}

public class CSetPushStateInfoData {
	public	string					ERROR_CODE = string.Empty;
	public	string					ERROR_DESC = string.Empty;
	public CSetPushStateInfoResultData	RESULT_DATA { get; set; }
}

/// <summary>
/// The push state as the reply gives it back.
/// </summary>
public class CSetPushStateInfoResultData {
	public string	mb_push_state			{ get; set; }
}

//----------------------------------------------------------------------------------------------
// 릴레이 비행 정보
//----------------------------------------------------------------------------------------------
public class CSetRelayInfo : Protocol {
	
	public	string		m_nPlayerSID = string.Empty;
	public	string		m_nBirdSID = string.Empty;
	
	public void MakeHash()
	{
		// Appends the bird id to the shared pieces under the call name SETRELAY.
		m_strHash = GetMD5( "SETRELAY" + m_nMemberSID + m_nPlayerSID + m_strAuth_key + m_nLoginTime + m_nBirdSID);
	}
}

public class CSetRelayInfoResult {
	public string					RESULT { get; set; }
	public CSetRelayInfoData		DATA { get; set; }
}

public class CSetRelayInfoData {
	public	string					ERROR_CODE = string.Empty;
	public	string					ERROR_DESC = string.Empty;
	public CSetRelayInfoResultData	RESULT_DATA { get; set; }
}

/// <summary>
/// The relay value returned after the bird is set.
/// </summary>
public class CSetRelayInfoResultData {
	public string	pl_relay		{ get; set; }
}

//-----------------------------------------------------------------------------
// 친구 목록 설정 ( SETFRIENDINFO.php )
//-----------------------------------------------------------------------------
public class CSetFriendInfoInfo : Protocol {

	public	string		m_nPlayerSID = string.Empty;
	/// <summary>
	/// The friend list travels as one string and is the only call-specific value in the hash.
	/// </summary>
	public	string		m_strFriendList = string.Empty;
	/// <summary>
	/// Carried with the request but not read by MakeHash.
	/// </summary>
	public	string		m_strFriendHash = string.Empty;

	public void MakeHash()
	{
		m_strHash = GetMD5("SETFRIENDINFO" + m_nMemberSID + m_nPlayerSID + m_strAuth_key + m_nLoginTime + m_strFriendList);
	}
}

public class CSetFriendInfoInfoResult {
	public string					RESULT { get; set; }
	public CSetFriendInfoInfoData	DATA { get; set; }
}

public class CSetFriendInfoInfoData {
	public	string					ERROR_CODE = string.Empty;
	public	string					ERROR_DESC = string.Empty;
	public CSetFriendInfoInfoResultData	RESULT_DATA { get; set; }
}

/// <summary>
/// How many friends were added and removed, both as strings.
/// </summary>
public class CSetFriendInfoInfoResultData {
	public string	add_cnt			{ get; set; }
	public string	del_cnt			{ get; set; }
}

/// <summary>
/// Shape of one friend entry with only an id; nothing in this file builds or reads it.
/// </summary>
public class CFriendItem {
	public	string	id				{ get; set; }
}

//-----------------------------------------------------------------------------
// 친구 추가 및 친구 초대 ( INVITEFRIEND.php )
//-----------------------------------------------------------------------------
public class CInviteFriendInfo : Protocol {
	
	public	string		m_nPlayerSID = string.Empty;
	public	string		m_strInviteList = string.Empty;
	
	public void MakeHash()
	{
		// Appends the invite list string to the shared pieces.
		m_strHash = GetMD5("INVITEFRIEND" + m_nMemberSID + m_nPlayerSID + m_strAuth_key + m_nLoginTime + m_strInviteList);
	}
}

public class CInviteFriendInfoResult {
	public string					RESULT { get; set; }
	public CInviteFriendInfoData		DATA { get; set; }
}

public class CInviteFriendInfoData {
	public	string						ERROR_CODE = string.Empty;
	public	string						ERROR_DESC = string.Empty;
	public CInviteFriendInfoResultData		RESULT_DATA { get; set; }
}

/// <summary>
/// Invite and insert counts, a granted item type and count, and a block of br_ values with three
/// option id and value pairs, a pet flag and a grade.
/// </summary>
public class CInviteFriendInfoResultData {
	public string	invite_count		{ get; set; }
	public string	insert_count		{ get; set; }
	public string	item_type			{ get; set; }
	public string	item_count			{ get; set; }
	public string	br_sid				{ get; set; }
	public string	br_code				{ get; set; }
	public string	br_option1_sid		{ get; set; }
	public string	br_option2_sid		{ get; set; }
	public string	br_option3_sid		{ get; set; }
	public string	br_option1_val		{ get; set; }
	public string	br_option2_val		{ get; set; }
	public string	br_option3_val		{ get; set; }
	public string	br_pet_yn			{ get; set; }
	public string	br_grade			{ get; set; }
}

/// <summary>
/// Shape of one invite entry with only an id; nothing in this file builds or reads it.
/// </summary>
public class CInviteItem {
	public	string	id				{ get; set; }
}

//-----------------------------------------------------------------------------
// 초대받은 친구 목록 ( INVITELIST.php )
//-----------------------------------------------------------------------------
public class CInviteListInfo : Protocol {

	public	string		m_nPlayerSID = string.Empty;
	
	public void MakeHash()
	{
		// Uses only the five shared pieces.
		m_strHash = GetMD5("INVITELIST" + m_nMemberSID + m_nPlayerSID + m_strAuth_key + m_nLoginTime);
	}
}

public class CInviteListInfoResult {
	public string					RESULT { get; set; }
	public CInviteListInfoData		DATA { get; set; }
}

/// <summary>
/// Here RESULT_DATA is a list of invited ids, and LIMIT plus two bird code and name pairs sit
/// beside it in DATA rather than inside RESULT_DATA.
/// </summary>
public class CInviteListInfoData {
	public	string					ERROR_CODE = string.Empty;
	public	string					ERROR_DESC = string.Empty;
	public List<CInviteItemInfo>	RESULT_DATA { get; set; }
	public	string					LIMIT { get; set; }
	public	string					bird1_code { get; set; }
	public	string					bird1_name { get; set; }
	public	string					bird2_code { get; set; }
	public	string					bird2_name { get; set; }
}

/// <summary>
/// One invited entry carrying only iv_id.
/// </summary>
public class CInviteItemInfo {
	public	string	iv_id			{ get; set; }
}

//-----------------------------------------------------------------------------
// 아이템 정보 요청 ( GETITEMTABLE.php )
//-----------------------------------------------------------------------------
public class CGetItemTableInfo : Protocol {
	
	public	string		m_nPlayerSID = string.Empty;
	/// <summary>
	/// Sent with the request but not read by MakeHash.
	/// </summary>
	public	string		m_nType = string.Empty;
	
	public void MakeHash()
	{
		// Uses only the five shared pieces.
		m_strHash = GetMD5("GETITEMTABLE" + m_nMemberSID + m_nPlayerSID + m_strAuth_key + m_nLoginTime);

	}
}

public class CGetItemTableInfoResult {
	public string					RESULT { get; set; }
	public CGetItemTableInfoData	DATA { get; set; }
}

/// <summary>
/// RESULT_DATA is the list of item rows, and FIRST_BUY arrives beside it in DATA rather than inside
/// each row.
/// </summary>
public class CGetItemTableInfoData {
	public	string					ERROR_CODE = string.Empty;
	public	string					ERROR_DESC = string.Empty;
	public List<CItemTableInfo> RESULT_DATA { get; set; }
	public	string		FIRST_BUY { get; set; }
	
}

/// <summary>
/// One row of item data: id, type and label, prices in coin, cash and dollar, an amount, an event
/// marker and separate per-platform usage flags, all as strings.
/// </summary>
public class CItemTableInfo {
	public	string		im_code_sid { get; set; }
	public	string		im_type { get; set; }
	public	string		im_code_string { get; set; }
	public	string		im_code_coin { get; set; }
	public	string		im_code_cash { get; set; }
	public	string		im_code_dollar { get; set; }
	public	string		im_code_amount { get; set; }
	public	string		im_code_event { get; set; }
	public	string		im_code_use_android { get; set; }
	public	string		im_code_use_ios { get; set; }
}

//-----------------------------------------------------------------------------
// 메시지 차단 및 차단 해제 요청 ( MESSAGEBLOCK.php )
//-----------------------------------------------------------------------------
public class CMessageBlockInfo : Protocol {
	
	public	string		m_nPlayerSID = string.Empty;
	public	string		m_strMessageBlock = string.Empty;
	
	public void MakeHash()
	{
		// Appends the block value to the shared pieces.
		m_strHash = GetMD5("MESSAGEBLOCK" + m_nMemberSID + m_nPlayerSID + m_strAuth_key + m_nLoginTime + m_strMessageBlock);
	}
}

public class CMessageBlockInfoResult {
	public string					RESULT { get; set; }
	public CMessageBlockInfoData	DATA { get; set; }
}

public class CMessageBlockInfoData {
	public	string					ERROR_CODE = string.Empty;
	public	string					ERROR_DESC = string.Empty;
	public CMessageBlockInfoResultData	RESULT_DATA { get; set; }
}

/// <summary>
/// This nested RESULT is separate from the top-level RESULT on the wrapper, and the two can differ.
/// </summary>
public class CMessageBlockInfoResultData {
	public string	RESULT			{ get; set; }
}

//-----------------------------------------------------------------------------
// 쿠폰 체크 ( CHECKCOUPON.php )
//-----------------------------------------------------------------------------
public class CCheckCouponInfo : Protocol {
	
	public	string		m_nPlayerSID = string.Empty;
	public	string		m_strCoupon = string.Empty;
	
	public void MakeHash()
	{
		// Appends the coupon text to the shared pieces, so the exact coupon string, casing
		// included, shapes the hash.
		m_strHash = GetMD5("CHECKCOUPON" + m_nMemberSID + m_nPlayerSID + m_strAuth_key + m_nLoginTime + m_strCoupon);
	}
}

public class CCheckCouponInfoResult {
	public string					RESULT { get; set; }
	public CCheckCouponInfoData		DATA { get; set; }
}

public class CCheckCouponInfoData {
	public	string						ERROR_CODE = string.Empty;
	public	string						ERROR_DESC = string.Empty;
	public CCheckCouponInfoResultData		RESULT_DATA { get; set; }
}

/// <summary>
/// The item type and count granted for the coupon.
/// </summary>
public class CCheckCouponInfoResultData {
	public string	item_type			{ get; set; }
	public string	item_cnt			{ get; set; }
}

//-----------------------------------------------------------------------------
// 선물하기 ( SENDFEATHER.php )
//-----------------------------------------------------------------------------
public class CSendFeatherInfo : Protocol {
	
	public	string		m_nPlayerSID = string.Empty;
	public	string		m_nTargetMemberSID = string.Empty;
	public	string		m_nTargetPlayerSID = string.Empty;	
	public	string		m_nType = string.Empty;
	
	public void MakeHash()
	{
		// Uses only the five shared pieces; the target member, target player and type fields are
		// sent but not read here.
		m_strHash = GetMD5( "SENDFEATHER" + m_nMemberSID + m_nPlayerSID + m_strAuth_key + m_nLoginTime );
	}
}

public class CSendFeatherInfoResult {
	public string					RESULT { get; set; }
	public CSendFeatherInfoData			DATA { get; set; }
}

public class CSendFeatherInfoData {
	public	string						ERROR_CODE = string.Empty;
	public	string						ERROR_DESC = string.Empty;
	public CSendFeatherInfoResultData		RESULT_DATA { get; set; }
}

/// <summary>
/// A nested RESULT plus NEXT_TIME, both strings.
/// </summary>
public class CSendFeatherInfoResultData {
	public	string						RESULT { get; set; }
	public	string						NEXT_TIME { get; set; }
}

//-----------------------------------------------------------------------------
// 아이템 받기( RECVITEM.php )
//-----------------------------------------------------------------------------
public class CRecvItemInfo : Protocol {
	
	public	string		m_nPlayerSID = string.Empty;
	public	string		m_nMessageSID = string.Empty;
	/// <summary>
	/// Sent with the request but not read by MakeHash, which ends at the message id.
	/// </summary>
	public	string		m_nTargetPlayerSID = string.Empty;
	
	public void MakeHash()
	{
		// Appends the message id to the shared pieces.
		m_strHash = GetMD5("RECVITEM" + m_nMemberSID + m_nPlayerSID + m_strAuth_key + m_nLoginTime + m_nMessageSID);
	}
}

public class CRecvItemInfoResult {
	public string					RESULT { get; set; }
	public CRecvItemInfoData			DATA { get; set; }
}

public class CRecvItemInfoData {
	public	string						ERROR_CODE = string.Empty;
	public	string						ERROR_DESC = string.Empty;
	public CRecvItemInfoResultData		RESULT_DATA { get; set; }
}

/// <summary>
/// A primary item and count with an extra item and count in the _ext pair, the updated balances,
/// energy with its date, the gift count, and the message and target ids.
/// </summary>
public class CRecvItemInfoResultData {
	public string	item				{ get; set; }
	public string	item_cnt			{ get; set; }
	public string	item_ext			{ get; set; }
	public string	item_cnt_ext		{ get; set; }
	public string	pl_coin				{ get; set; }
	public string	pl_cash				{ get; set; }
	public string	pl_strength			{ get; set; }
	public string	pl_strengthdate		{ get; set; }
	public string	pl_giftcount		{ get; set; }
	public string	ms_sid				{ get; set; }
	public string	target_pl_sid		{ get; set; }
}

//-----------------------------------------------------------------------------
// 수신 리스트 받기( MESSAGELIST.php )
//-----------------------------------------------------------------------------
public class CMessageListInfo : Protocol {
	
	public	string		m_nPlayerSID = string.Empty;
	
	public void MakeHash()
	{
		// Uses only the five shared pieces.
		m_strHash = GetMD5("MESSAGELIST" + m_nMemberSID + m_nPlayerSID + m_strAuth_key + m_nLoginTime);
	}
}

public class CMessageListInfoResult {
	public string					RESULT { get; set; }
	public CMessageListInfoData		DATA { get; set; }
}

/// <summary>
/// RESULT_DATA is a list of messages, and the gift count sits beside it in DATA.
/// </summary>
public class CMessageListInfoData {
	public	string						ERROR_CODE = string.Empty;
	public	string						ERROR_DESC = string.Empty;
	public List<CMessageListInfoResultData>	RESULT_DATA { get; set; }
	public	string						pl_giftcount { get; set; }
}

/// <summary>
/// One message: id, item type and count, sender id and name, date, text, two address strings, and a
/// received flag.
/// </summary>
public class CMessageListInfoResultData {
	public string	ms_sid				{ get; set; }
	public string	im_type				{ get; set; }
	public string	pl_sid				{ get; set; }
	public string	pl_name				{ get; set; }
	public string	im_cnt				{ get; set; }
	public string	ms_date				{ get; set; }
	public string	ms_message			{ get; set; }
	public string	ms_imgurl			{ get; set; }
	public string	ms_url				{ get; set; }
	public string	ms_recved			{ get; set; }
}

//-----------------------------------------------------------------------------
// 계정삭제 요청 ( UNREGISTER.php )
//-----------------------------------------------------------------------------
public class CUnRegisterInfo : Protocol {
	public string		m_nPlayerSID = string.Empty;
	
	public void MakeHash()
	{
		// Uses only the five shared pieces under the call name UNREGISTER.
		m_strHash = GetMD5("UNREGISTER" + m_nMemberSID + m_nPlayerSID + m_strAuth_key + m_nLoginTime);
	}
}

public class CUnRegisterInfoResult {
	public string					RESULT { get; set; }
	public CUnRegisterInfoData		DATA { get; set; }
}

public class CUnRegisterInfoData {
	public	string					ERROR_CODE = string.Empty;
	public	string					ERROR_DESC = string.Empty;
	public CUnRegisterInfoResultData	RESULT_DATA { get; set; }
}

/// <summary>
/// The login date string returned by the reply.
/// </summary>
public class CUnRegisterInfoResultData {
	public string	mb_logindate		{ get; set; }
}

//-----------------------------------------------------------------------------
// 친구 보상 ( FRIENDSREWARD.php )
//-----------------------------------------------------------------------------
public class CFriendsReward : Protocol {

	public	string		m_nPlayerSID = string.Empty;
	public	string		m_nMode = string.Empty;		// 0 : Get info,  1 : receive coin

	/// <summary>
	/// Unlike the other calls, the mode goes between player id and auth key, not at the end: member
	/// "5", player "9", mode "1" gives "FRIENDSREWARD591" followed by the key and login time.
	/// </summary>
	public void MakeHash()
	{
		m_strHash = GetMD5("FRIENDSREWARD" + m_nMemberSID + m_nPlayerSID + m_nMode + m_strAuth_key + m_nLoginTime);
	}
}

public class CFriendsRewardResult {
	public string					RESULT { get; set; }
	public CFriendsRewardData		DATA { get; set; }
}

public class CFriendsRewardData {
	public	string					ERROR_CODE = string.Empty;
	public	string					ERROR_DESC = string.Empty;
	public CFriendsRewardResultData	RESULT_DATA { get; set; }
}

/// <summary>
/// Friend count, coins received, coins remaining, and the player's coin balance.
/// </summary>
public class CFriendsRewardResultData {
	public string	friend_count		{ get; set; }
	public string	receive_coin		{ get; set; }
	public string	rest_coin			{ get; set; }
	public string	pl_coin				{ get; set; }
}

//-----------------------------------------------------------------------------
// 체크 윙 ( CHECKWING.php )
//-----------------------------------------------------------------------------
public class CCheckWing : Protocol {
	
	public	string		m_nPlayerSID = string.Empty;
	
	public void MakeHash()
	{
		// Uses only the five shared pieces.
		m_strHash = GetMD5("CHECKWING" + m_nMemberSID + m_nPlayerSID + m_strAuth_key + m_nLoginTime );
	}
}

public class CCheckWingResult {
	public string					RESULT { get; set; }
	public CCheckWingData			DATA { get; set; }
}

public class CCheckWingData {
	public	string					ERROR_CODE = string.Empty;
	public	string					ERROR_DESC = string.Empty;
	public CCheckWingResultData			RESULT_DATA { get; set; }
}

/// <summary>
/// Current energy with its date, the maximum, and a time value for energy, all as strings.
/// </summary>
public class CCheckWingResultData {
	public string	pl_strength			{ get; set; }
	public string	pl_strengthdate		{ get; set; }
	public string	pl_strength_max		{ get; set; }
	public string	pl_strength_time	{ get; set; }
}

//-----------------------------------------------------------------------------
// 핑 퐁 ( PINGPONG.php )
//-----------------------------------------------------------------------------
public class CPingPong : Protocol {
	
	public	string		m_nPlayerSID = string.Empty;
	
	public void MakeHash()
	{
		// Uses only the five shared pieces.
		m_strHash = GetMD5("PINGPONG" + m_nMemberSID + m_nPlayerSID + m_strAuth_key + m_nLoginTime );
	}
}

public class CPingPongResult {
	public string					RESULT { get; set; }
	public CPingPongData			DATA { get; set; }
}

/// <summary>
/// As with the stop call, RESULT_DATA is a plain string here.
/// </summary>
public class CPingPongData {
	public	string					ERROR_CODE = string.Empty;
	public	string					ERROR_DESC = string.Empty;
	public string					RESULT_DATA { get; set; }
}

//-----------------------------------------------------------------------------
// 결재정보( CHARGE.php )
//-----------------------------------------------------------------------------
public class CChargeInfo : Protocol {
	
	public	string		m_nPlayerSID = string.Empty;
	/// <summary>
	/// Sent with the request but not read by MakeHash.
	/// </summary>
	public 	string		m_strCharge = string.Empty;
	public	string		m_strItemID = string.Empty;
	public	string		m_strReceipt = string.Empty;
	public	string		m_strSignature = string.Empty;
	public	string		m_nPayType = string.Empty;
	/// <summary>
	/// Sent with the request but not read by MakeHash.
	/// </summary>
	public	string		m_nFriendSID = string.Empty;
	
	public void MakeHash()
	{
		// Appends item id, receipt, signature and pay type in that order, so a receipt or
		// signature with different whitespace or encoding yields a different hash.
		m_strHash = GetMD5("CHARGE" + m_nMemberSID + m_nPlayerSID + m_strAuth_key + m_nLoginTime + m_strItemID + m_strReceipt + m_strSignature + m_nPayType );
	}
}

public class CChargeInfoResult {
	public string					RESULT { get; set; }
	public CChargeInfoData			DATA { get; set; }
}

public class CChargeInfoData {
	public	string					ERROR_CODE = string.Empty;
	public	string					ERROR_DESC = string.Empty;
	public CChargeInfoResultData		RESULT_DATA { get; set; }
}

/// <summary>
/// The star and coin balances after the charge.
/// </summary>
public class CChargeInfoResultData {
	public string	pl_star		{ get; set; }
	public string	pl_coin		{ get; set; }
}

//-----------------------------------------------------------------------------
// 새 친구로 가능한 비행기 구매 ( BIRDPRICE.php )
//-----------------------------------------------------------------------------
public class CBirdPriceInfo : Protocol {
	
	public void MakeHash()
	{
		// Reads no player id at all, only the call name, member id, auth key and login time.
		m_strHash = GetMD5("BIRDPRICE" + m_nMemberSID + m_strAuth_key + m_nLoginTime );
	}
}
