/*
 * Holds one language's complete set of interface strings as public text fields. The label scripts
 * pick one entry from MultLangDB.LangDataInfos by casting MultLangDB.localeKind to an index, then
 * copy the fields they need onto their labels. A field left unset here means any label that reads
 * it receives no text for that language.
 */
using UnityEngine;
using System.Security.Cryptography;

public class LangDatas
{
	public string lng_Stick;
	public string lng_Expert;
	
	public string lng_BestScore;
	public string lng_GameOver;
	
	/// <summary>
	/// The selection screen joins these three pieces with no separator, as in "3" + lng_Order +
	/// lng_Competition, so any spacing must be inside the strings themselves.
	/// </summary>
	public string lng_Competition;
	public string lng_Order;
	public string lng_NoCompetition;
	
	public string lng_Nickname;
	public string lng_Paypal;
	public string lng_UserInfo;
	public string lng_ForLeaderboard;
	public string lng_ForCashPrize;
	
	public string lng_DescPlayMethod1;
	public string lng_DescPlayMethod2;
	public string lng_DescClickAd;
	
	public string lng_Cherry;
	public string lng_Cash;
	public string lng_TopPlayers;
	public string lng_PlayMode;
	/// <summary>
	/// Used for both play buttons on the selection screen, and on the game-over button when the
	/// mode is not easy.
	/// </summary>
	public string lng_Play;
	
	public string lng_DescWinnerSeePaypal;
	public string lng_Shop;
	public string lng_Store;
	/// <summary>
	/// One string serves the descriptions of both stick-increase shop items.
	/// </summary>
	public string lng_DescIncrStk;
	public string lng_DescWhiteChr;
	public string lng_DescWhiteChrFull;
	public string lng_DescRemoveAds;
	
	public string lng_ReviewMe;
	public string lng_Continue;
	public string lng_Submit;
	/// <summary>
	/// lng_All and lng_Me each fill two labels on the main screen, one on each tab.
	/// </summary>
	public string lng_All;
	public string lng_Me;
	public string lng_Players;
	public string lng_MyScore;
	
	public string lng_DescExistNickname;
	public string lng_DescInputNickName;
	public string lng_OK;
	public string lng_Cancel;
	public string lng_Yes;
	public string lng_No;
	public string lng_Close;
	
	public string lng_CannotPostFacebook;
	public string lng_CannotPostTwitter;
	public string lng_CannotPostSinaWeibo;
	public string lng_CannotPostTencentWeibo;
	
	public string lng_PostSentenceForCash;
	public string lng_PostSentenceForPlay;
	public string lng_ShortStick;
	public string lng_NotClearBlackCharacter;
	
	public string lng_RemoveAds;
	
	public string lng_AvailableNextPost;
	public string lng_AvailableNextPostForMin;
}
