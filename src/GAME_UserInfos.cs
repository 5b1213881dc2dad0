using System;
using UnityEngine;

/// <summary>
/// The player's data and the server's settings. Each member is kept in PlayerPrefs under its own
/// name; until it is first set it reads as its default. BestScore, CompetitionScore, the posted
/// scores and NumCherriesForPlay are views of the Easy/Hard members by playmode, not stores.
/// </summary>
public class GAME_UserInfos
{
	/// <summary>The name that means "no name set".</summary>
	public const string noneName = "noname";

	/// <summary>Default address of both servers: GAME_SERVER_URL if set, else the local server stand-in.</summary>
	static string DefaultServerUrl
	{
		get
		{
			string url = Environment.GetEnvironmentVariable("GAME_SERVER_URL");
			return string.IsNullOrEmpty(url) ? "http://127.0.0.1:8090" : url;
		}
	}

	#region Stored as text
	static string GetText(string key, string def)
	{
		return PlayerPrefs.GetString(key, def);
	}

	/// <summary>A null value removes the key, so the member reads as its default again.</summary>
	static void SetText(string key, string value)
	{
		if (value == null)
			PlayerPrefs.DeleteKey(key);
		else
			PlayerPrefs.SetString(key, value);
	}

	static DateTime GetDate(string key)
	{
		long ticks;
		if (long.TryParse(GetText(key, ""), out ticks))
			return new DateTime(ticks);
		return DateTime.MinValue;
	}

	static void SetDate(string key, DateTime value)
	{
		SetText(key, value.Ticks.ToString());
	}
	#endregion

	/// <summary>The account's id; -1 while there is none (ServiceForMain then signs up).</summary>
	public static long UserID
	{
		get
		{
			long id;
			return long.TryParse(GetText("UserID", ""), out id) ? id : -1;
		}
		set { SetText("UserID", value.ToString()); }
	}

	public static string Username
	{
		get { return GetText("Username", noneName); }
		set { SetText("Username", value); }
	}

	/// <summary>null while none is set.</summary>
	public static string Paypal
	{
		get { return GetText("Paypal", null); }
		set { SetText("Paypal", value); }
	}

	public static string MainServerUrl
	{
		get { return GetText("MainServerUrl", DefaultServerUrl); }
		set { SetText("MainServerUrl", string.IsNullOrEmpty(value) ? null : value); }
	}

	/// <summary>Server that tells why the main server can't be reached.</summary>
	public static string SubServerUrl
	{
		get { return GetText("SubServerUrl", DefaultServerUrl); }
		set { SetText("SubServerUrl", string.IsNullOrEmpty(value) ? null : value); }
	}

	public static string UrlGoogleForPost
	{
		get { return GetText("UrlGoogleForPost", GAME_Status.urlStore); }
		set { SetText("UrlGoogleForPost", value); }
	}

	public static string UrlIosForPost
	{
		get { return GetText("UrlIosForPost", GAME_Status.urlStore); }
		set { SetText("UrlIosForPost", value); }
	}

	public static string EasyCptDescription
	{
		get { return GetText("EasyCptDescription", ""); }
		set { SetText("EasyCptDescription", value); }
	}

	public static string HardCptDescription
	{
		get { return GetText("HardCptDescription", ""); }
		set { SetText("HardCptDescription", value); }
	}

	/// <summary>End of the running competition on this device's clock.</summary>
	public static DateTime CompetitionEndTime
	{
		get { return GetDate("CompetitionEndTime"); }
		set { SetDate("CompetitionEndTime", value); }
	}

	/// <summary>When the player left for the store review.</summary>
	public static DateTime LeftAppTime
	{
		get { return GetDate("LeftAppTime"); }
		set { SetDate("LeftAppTime", value); }
	}

	public static bool NoAds
	{
		get { return PlayerPrefs.GetInt("NoAds", 0) == 1; }
		set { PlayerPrefs.SetInt("NoAds", value ? 1 : 0); }
	}

	public static bool bShowBanner
	{
		get { return PlayerPrefs.GetInt("bShowBanner", 1) == 1; }
		set { PlayerPrefs.SetInt("bShowBanner", value ? 1 : 0); }
	}

	public static float NumSecondsPlayed
	{
		get { return PlayerPrefs.GetFloat("NumSecondsPlayed", 0f); }
		set { PlayerPrefs.SetFloat("NumSecondsPlayed", value); }
	}

	public static float purcharsedMoney
	{
		get { return PlayerPrefs.GetFloat("purcharsedMoney", 0f); }
		set { PlayerPrefs.SetFloat("purcharsedMoney", value); }
	}

	public static RewardStatus StatusReward
	{
		get { return (RewardStatus)PlayerPrefs.GetInt("StatusReward", (int)RewardStatus.NONE); }
		set { PlayerPrefs.SetInt("StatusReward", (int)value); }
	}

	/// <summary>1 once the player has reviewed the game.</summary>
	public static int AlreadyReviewed
	{
		get { return PlayerPrefs.GetInt("AlreadyReviewed", 0); }
		set { PlayerPrefs.SetInt("AlreadyReviewed", value); }
	}

	/// <summary>Number of the running competition; -1 once it has ended, 0 before any is known.</summary>
	public static int CompetitionNumber
	{
		get { return PlayerPrefs.GetInt("CompetitionNumber", 0); }
		set { PlayerPrefs.SetInt("CompetitionNumber", value); }
	}

	public static int EasyBestScore
	{
		get { return PlayerPrefs.GetInt("EasyBestScore", 0); }
		set { PlayerPrefs.SetInt("EasyBestScore", value); }
	}

	public static int HardBestScore
	{
		get { return PlayerPrefs.GetInt("HardBestScore", 0); }
		set { PlayerPrefs.SetInt("HardBestScore", value); }
	}

	public static int EasyCompetitionScore
	{
		get { return PlayerPrefs.GetInt("EasyCompetitionScore", 0); }
		set { PlayerPrefs.SetInt("EasyCompetitionScore", value); }
	}

	public static int HardCompetitionScore
	{
		get { return PlayerPrefs.GetInt("HardCompetitionScore", 0); }
		set { PlayerPrefs.SetInt("HardCompetitionScore", value); }
	}

	/// <summary>Scores the server has accepted.</summary>
	public static int PostedEasyBestScore
	{
		get { return PlayerPrefs.GetInt("PostedEasyBestScore", 0); }
		set { PlayerPrefs.SetInt("PostedEasyBestScore", value); }
	}

	public static int PostedHardBestScore
	{
		get { return PlayerPrefs.GetInt("PostedHardBestScore", 0); }
		set { PlayerPrefs.SetInt("PostedHardBestScore", value); }
	}

	public static int PostedEasyCptScore
	{
		get { return PlayerPrefs.GetInt("PostedEasyCptScore", 0); }
		set { PlayerPrefs.SetInt("PostedEasyCptScore", value); }
	}

	public static int PostedHardCompetitionScore
	{
		get { return PlayerPrefs.GetInt("PostedHardCompetitionScore", 0); }
		set { PlayerPrefs.SetInt("PostedHardCompetitionScore", value); }
	}

	/// <summary>1 while cherries or items changed since the last sign-in sent them.</summary>
	public static int ItemChanged
	{
		get { return PlayerPrefs.GetInt("ItemChanged", 0); }
		set { PlayerPrefs.SetInt("ItemChanged", value); }
	}

	/// <summary>1 while the server waits for a nickname.</summary>
	public static int NeededInputUsername
	{
		get { return PlayerPrefs.GetInt("NeededInputUsername", 0); }
		set { PlayerPrefs.SetInt("NeededInputUsername", value); }
	}

	/// <summary>Above 0 while the server waits for a PayPal address.</summary>
	public static int NeededInputPaypal
	{
		get { return PlayerPrefs.GetInt("NeededInputPaypal", 0); }
		set { PlayerPrefs.SetInt("NeededInputPaypal", value); }
	}

	public static int NumberCherries
	{
		get { return PlayerPrefs.GetInt("NumberCherries", 0); }
		set { PlayerPrefs.SetInt("NumberCherries", value); }
	}

	/// <summary>Prices and rewards in cherries; the server may change them.</summary>
	public static int NumCherriesForContinue
	{
		get { return PlayerPrefs.GetInt("NumCherriesForContinue", 5); }
		set { PlayerPrefs.SetInt("NumCherriesForContinue", value); }
	}

	/// <summary>Price of a hard-mode continue; each continue raises it towards NumCherriesForContinue.</summary>
	public static int NumCherriesToPlayHard
	{
		get { return PlayerPrefs.GetInt("NumCherriesToPlayHard", 1); }
		set { PlayerPrefs.SetInt("NumCherriesToPlayHard", value); }
	}

	/// <summary>Price of a training; BtnTrain raises it up to 5.</summary>
	public static int NumCherriesToPlayTrain
	{
		get { return PlayerPrefs.GetInt("NumCherriesToPlayTrain", 3); }
		set { PlayerPrefs.SetInt("NumCherriesToPlayTrain", value); }
	}

	public static int NumCherriesForPost
	{
		get { return PlayerPrefs.GetInt("NumCherriesForPost", 5); }
		set { PlayerPrefs.SetInt("NumCherriesForPost", value); }
	}

	public static int NumCherriesForWatchVideo
	{
		get { return PlayerPrefs.GetInt("NumCherriesForWatchVideo", 5); }
		set { PlayerPrefs.SetInt("NumCherriesForWatchVideo", value); }
	}

	public static int NumCherriesForRateMe
	{
		get { return PlayerPrefs.GetInt("NumCherriesForRateMe", 10); }
		set { PlayerPrefs.SetInt("NumCherriesForRateMe", value); }
	}

	public static int NumCherriesForStick1
	{
		get { return PlayerPrefs.GetInt("NumCherriesForStick1", 5); }
		set { PlayerPrefs.SetInt("NumCherriesForStick1", value); }
	}

	public static int NumCherriesForStick10
	{
		get { return PlayerPrefs.GetInt("NumCherriesForStick10", 40); }
		set { PlayerPrefs.SetInt("NumCherriesForStick10", value); }
	}

	public static int NumCherriesForCharacter
	{
		get { return PlayerPrefs.GetInt("NumCherriesForCharacter", 100); }
		set { PlayerPrefs.SetInt("NumCherriesForCharacter", value); }
	}

	public static int NumCherriesForNoAds
	{
		get { return PlayerPrefs.GetInt("NumCherriesForNoAds", 200); }
		set { PlayerPrefs.SetInt("NumCherriesForNoAds", value); }
	}

	/// <summary>Cherries in the four packs for sale.</summary>
	public static int NumCherriesForP1
	{
		get { return PlayerPrefs.GetInt("NumCherriesForP1", 100); }
		set { PlayerPrefs.SetInt("NumCherriesForP1", value); }
	}

	public static int NumCherriesForP2
	{
		get { return PlayerPrefs.GetInt("NumCherriesForP2", 300); }
		set { PlayerPrefs.SetInt("NumCherriesForP2", value); }
	}

	public static int NumCherriesForP3
	{
		get { return PlayerPrefs.GetInt("NumCherriesForP3", 700); }
		set { PlayerPrefs.SetInt("NumCherriesForP3", value); }
	}

	public static int NumCherriesForP4
	{
		get { return PlayerPrefs.GetInt("NumCherriesForP4", 1500); }
		set { PlayerPrefs.SetInt("NumCherriesForP4", value); }
	}

	/// <summary>Plays between interstitial ads: Begin for new players, End for the others.</summary>
	public static int NumCycleForInterstBegin
	{
		get { return PlayerPrefs.GetInt("NumCycleForInterstBegin", 5); }
		set { PlayerPrefs.SetInt("NumCycleForInterstBegin", value); }
	}

	public static int NumCycleForInterstEnd
	{
		get { return PlayerPrefs.GetInt("NumCycleForInterstEnd", 3); }
		set { PlayerPrefs.SetInt("NumCycleForInterstEnd", value); }
	}

	public static int NumCycleForInterstitialAd
	{
		get { return PlayerPrefs.GetInt("NumCycleForInterstitialAd", 5); }
		set { PlayerPrefs.SetInt("NumCycleForInterstitialAd", value); }
	}

	/// <summary>Sign in every this many plays; 0 never.</summary>
	public static int NumCycleSignIn
	{
		get { return PlayerPrefs.GetInt("NumCycleSignIn", 5); }
		set { PlayerPrefs.SetInt("NumCycleSignIn", value); }
	}

	public static int NumPosted
	{
		get { return PlayerPrefs.GetInt("NumPosted", 0); }
		set { PlayerPrefs.SetInt("NumPosted", value); }
	}

	public static int NumShownItAd
	{
		get { return PlayerPrefs.GetInt("NumShownItAd", 0); }
		set { PlayerPrefs.SetInt("NumShownItAd", value); }
	}

	/// <summary>Length of a hard-mode (Cash) run in seconds.</summary>
	public static int NumSecondsForCompetition
	{
		get { return PlayerPrefs.GetInt("NumSecondsForCompetition", 60); }
		set { PlayerPrefs.SetInt("NumSecondsForCompetition", value); }
	}

	/// <summary>Seconds before a share can be rewarded again.</summary>
	public static int NumSecondsRestoreSocial
	{
		get { return PlayerPrefs.GetInt("NumSecondsRestoreSocial", 86400); }
		set { PlayerPrefs.SetInt("NumSecondsRestoreSocial", value); }
	}

	public static int PressedReviewButton
	{
		get { return PlayerPrefs.GetInt("PressedReviewButton", 0); }
		set { PlayerPrefs.SetInt("PressedReviewButton", value); }
	}

	public static int PressedSocialButton
	{
		get { return PlayerPrefs.GetInt("PressedSocialButton", 0); }
		set { PlayerPrefs.SetInt("PressedSocialButton", value); }
	}

	public static int ReviewedWhenNoMustDo
	{
		get { return PlayerPrefs.GetInt("ReviewedWhenNoMustDo", 0); }
		set { PlayerPrefs.SetInt("ReviewedWhenNoMustDo", value); }
	}

	/// <summary>Longest stick the player owns, in shown metres.</summary>
	public static int StickLength
	{
		get { return PlayerPrefs.GetInt("StickLength", (int)GAME_Status.DefaultShowLength); }
		set { PlayerPrefs.SetInt("StickLength", value); }
	}

	/// <summary>1 once the second character is bought.</summary>
	public static int WhiteCharacter
	{
		get { return PlayerPrefs.GetInt("WhiteCharacter", 0); }
		set { PlayerPrefs.SetInt("WhiteCharacter", value); }
	}

	/// <summary>Review policy from the server: 0, 1 or 2.</summary>
	public static int bMustDo
	{
		get { return PlayerPrefs.GetInt("bMustDo", 0); }
		set { PlayerPrefs.SetInt("bMustDo", value); }
	}

	/// <summary>1 during a training run.</summary>
	public static int bTrainMode
	{
		get { return PlayerPrefs.GetInt("bTrainMode", 0); }
		set { PlayerPrefs.SetInt("bTrainMode", value); }
	}

	/// <summary>GAME_Status.EasyMode (Cherry) or GAME_Status.HardMode (Cash).</summary>
	public static int playmode
	{
		get { return PlayerPrefs.GetInt("playmode", GAME_Status.EasyMode); }
		set { PlayerPrefs.SetInt("playmode", value); }
	}

	#region Views by play mode
	static bool IsEasy
	{
		get { return playmode == GAME_Status.EasyMode; }
	}

	public static int BestScore
	{
		get { return IsEasy ? EasyBestScore : HardBestScore; }
		set { if (IsEasy) EasyBestScore = value; else HardBestScore = value; }
	}

	public static int CompetitionScore
	{
		get { return IsEasy ? EasyCompetitionScore : HardCompetitionScore; }
		set { if (IsEasy) EasyCompetitionScore = value; else HardCompetitionScore = value; }
	}

	public static int PostedBestScore
	{
		get { return IsEasy ? PostedEasyBestScore : PostedHardBestScore; }
	}

	public static int PostedCompetitionScore
	{
		get { return IsEasy ? PostedEasyCptScore : PostedHardCompetitionScore; }
	}

	/// <summary>Price of a continue in the current mode.</summary>
	public static int NumCherriesForPlay
	{
		get { return IsEasy ? NumCherriesForContinue : NumCherriesToPlayHard; }
	}
	#endregion
}
