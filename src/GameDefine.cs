/**
 * @file GameDefine.cs
 * @date 2014/01/08, Wed
 * @brief 게임에서 사용하는 정보
 */

using UnityEngine;
using static CliProto;





// 이벤트 정보
public enum eActivity_id
{
	DS_girl_event = 1
}



// 메인 퀘스트 타입
public enum eMaintask_ActType
{
	ChargeDiamond_1 = 1,//충전하여 다이아획득(개인)
	ChargeDiamond_2,	//충전하여 다이아획득(누적)
	ServiceOpend,		//서버오픈 접속 일수(7일) 이벤트
	/// <summary>
	/// Daily is pinned to 7, leaving 4 to 6 unnamed here; Day7 becomes 8 and HotTime 9.
	/// </summary>
	Daily = 7,			//출석보상 : 일반보상
	Day7,				//출석보상 : 7일 보상
	HotTime,			//핫타임보상
}




//
// 이벤트 타입
//
public enum eActivityOnline_Type
{
	ChargeDiamond_1 = 1,//충전하여 다이아획득(개인)
	ChargeDiamond_2,	//충전하여 다이아획득(누적)
	ServiceOpend,		//서버오픈 접속 일수(7일) 이벤트
	/// <summary>
	/// The Deprecated placeholders hold 4 to 6, so LevelDaily stays 7, Day7 9 and HotTime 10.
	/// </summary>
	Deprecated_4,
	Deprecated_5,
	Deprecated_6,
	LevelDaily,			//레벨달성
	Playtime,			//누적플레이타임 보상	
	Day7,				//이벤트 기간동안 7일동안 접속하면 보상획득
	HotTime,			//핫타임보상
	OpenEvent1,			//Open 이벤트 아이템구매갯수
	OpenEvent2,			//Open 이벤트 충전갯수
	OpenEvent3,			//Open 이벤트 2주차 시작
	QuestWithoutMovingBtn,	//퀘스트UI에서 화살표가 사라진 퀘스트
	OpenEvent2_1,		//다음번 Open 이벤트 아이템구매갯수(이벤트 번호 뉴비 퇴치단..etc)
	OpenEvent2_2,		//다음번 Open 이벤트 충전갯수 (이벤트 번호 뉴비 퇴치단..etc)
	OpenEvent2_3,		//다음번 Open 이벤트 2주차 시작(이벤트 번호 뉴비 퇴치단..etc)
	DS_girl_event	//성녀와 함께 랜덤박스(파티던전 4시 이벤트)
}






//
// 이벤트 Key Id
//
public enum enumActID
{
	/// <summary>
	/// Ids start at 1001 and rise by one, so position fixes each id; Act_ID_SpecialParty is 1015.
	/// </summary>
	Act_ID_LapBoss = 1001,	//랩업보스
	Act_ID_WorldBoss,		//월드보스
	Act_ID_PetTrain,		//펫던전
	Act_ID_MoneyDungeon,	//머니던전
	Act_ID_EquipTrain,		//장비던전
	Act_ID_Chaos,			//혼돈의 부화장
	Act_ID_FMTower,			//무한의 탑
	Act_ID_Team,			//팀대전
	Act_ID_SkyRank,			//천상쟁탈전
	Act_ID_PVP,				//대항전 pvp
	Act_ID_SOLO,			//팀대전(솔로모드)
	Act_ID_Open,			//오픈이벤트(2017. 1. 10까지)
	Act_ID_Open2,			//오픈이벤트(2017. 1. 11부터 다음번 이벤트 시작까지)
	Act_ID_Special,			//스페셜이벤트(2017.8.18~)
	Act_ID_SpecialParty,	//스페셜 파티던전(2017.8.18~2017.8.20)
	Act_ID_EScape,
	Act_ID_Gundan,
	Act_ID_Arena,
	Act_ID_Double_DropItem,
	Act_ID_Snipe,
	Act_ID_MonopolizeStarTower,

	ACTID_BOSSNM = Act_ID_LapBoss,
	ACTID_BOSSDW = Act_ID_WorldBoss,
	ACTID_USERDEFAULT = Act_ID_PetTrain,
	ACTID_ACTMODEL = Act_ID_MoneyDungeon,
	ACTID_ACTDUALITY = Act_ID_EquipTrain,
	ACTID_CHAOS = Act_ID_Chaos,
	ACTID_TOWER = Act_ID_FMTower,
	ACTID_PARTY = Act_ID_Team,
	ACTID_WORLDHERO = Act_ID_SkyRank,
	ACTID_BOSSBIGLEAGUE = Act_ID_PVP,
	ACTID_ACTFOOT = Act_ID_Open,
	ACTID_ACTFOOT2 = Act_ID_Open2,
	ACTID_PARTY_DUNGEON = Act_ID_SpecialParty,
}
