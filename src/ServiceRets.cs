using System;
using System.Collections.Generic;

/// <summary>
/// The running competition as sign-in and sign-up answer it. remainSeconds counts from the reply.
/// </summary>
public class CompetitionInfoForFirst_Ret
{
	public int numberCpt;
	public string strEasyCpt;
	public string strHardCpt;
	public int remainSeconds;
}

/// <summary>
/// The server's settings and prices, shared by the sign-in and sign-up replies. A price or cycle of
/// zero or below keeps the stored one.
/// </summary>
public class ServerSettingsRet
{
	public bool bSuccess;
	public bool AvailableVersion;
	public CompetitionInfoForFirst_Ret cptInfo;
	public string subServerUrl;

	public int nCherriesForPost;
	public int nCherriesForVideo;
	public int nSecondsForRepost;
	public int nCherriesForReview;
	public int nCherriesForContinue;

	public int bMustDo;
	public bool bShowBanner;

	public int nP1;
	public int nP2;
	public int nP3;
	public int nP4;
	public int nCS1;
	public int nCS10;
	public int nCC;
	public int nCA;

	public string urlGoogle;
	public string urlIOS;

	public int nCycleInterstBegin;
	public int nCycleInterstEnd;
	public int nSecondsForCompetition;
	public int nCycleSignIn;
}

/// <summary>
/// Reply of Service.svc/SignIn.
/// </summary>
public class SignInRet : ServerSettingsRet
{
	public bool bNeedInputPaypal;
	public bool bNeedUsername;
	public string username;
	/// <summary>Cherries the server grants; added to the balance.</summary>
	public int plusCherries;
}

/// <summary>
/// The account that sign-up answers.
/// </summary>
public class UserInfo
{
	public long userID;
	public string nickname;
	public bool needInputNickname;
	public bool needInputPaypal;
	public string paypal;
	public int hardBestScore;
	public int easyBestScore;
	public bool noAds;
	public float lengthStick;
	public int NumberCherries;
	public float purcharsedMoney;
}

/// <summary>
/// Reply of Service.svc/SignUp.
/// </summary>
public class SignUpRet : ServerSettingsRet
{
	public UserInfo userInfo;
}

/// <summary>
/// Reply of Service.svc/PostNewScore. PlayMode true is easy mode.
/// </summary>
public class PostScoreRet
{
	public bool PlayMode;
	public int bestScore;
	public int cptScore;
	public bool bNeedInputNickname;
}

/// <summary>
/// Reply of Service.svc/InputNicknameAndPaypal: 0 the nickname is taken, 1 stored, 2 stored with a PayPal address.
/// </summary>
public class InputNickNameRet
{
	public int nRet;
}

/// <summary>
/// One leaderboard entry. updatedtime is a date text that Convert.ToDateTime reads.
/// </summary>
public class PlayerInfo
{
	public string username;
	public int score;
	public int deviceID;
	public string updatedtime;
	public string paypal;
}

/// <summary>
/// The two lists of a leaderboard: the running competition's scores and the all-time best scores.
/// </summary>
public class TopScores
{
	public List<PlayerInfo> cptInfos = new List<PlayerInfo>();
	public List<PlayerInfo> staticInfos = new List<PlayerInfo>();
}

/// <summary>
/// Reply of Service.svc/GetLeaderBoards and GetLeaderBoardsForEasy. cptNumber is negative once the
/// competition has ended.
/// </summary>
public class Leaderboards
{
	public int numCptPlayers;
	public int numStaticPlayers;
	public int cptNumber;
	public string strCash;
	public TopScores topscores;
}

/// <summary>
/// Reply of Service.svc/GetCptInfosForMan and SaveCptInfosForMan: the admin's competition settings.
/// </summary>
public class CptInfosForMan
{
	public int addNumCpt;
	public int addNumStatic;
	public string endTime;
	public string cptEasyDescription;
	public string cptDescription;
	public string subServerUrl;
}

/// <summary>
/// Reply of Service.svc/GetAllowVersions and UpgradeVersions: the lowest version allowed per store.
/// </summary>
public class AllowVersions
{
	public int ios;
	public int google;
	public int amazone;
	public int mobango;
	public int yandex;
	public int opera;
}

/// <summary>
/// Reply of the sub server's Service.svc/GetReasonMainServerBlock, a plain text "id|text":
/// "1|http://host:port" (NotCorrectUrl: the main server moved, text is its new address) or
/// "2|message" (Maintenance). Any other id, or a text without '|', is an unknown reason (0).
/// </summary>
public class SubServerRet
{
	public const int Unknown = 0;
	public const int NotCorrectUrl = 1;
	public const int Maintenance = 2;

	public int reasonId;
	public string reasonStr;

	public SubServerRet(string text)
	{
		reasonId = Unknown;
		reasonStr = string.Empty;
		if (string.IsNullOrEmpty(text))
			return;
		text = text.Trim();
		int bar = text.IndexOf('|');
		if (bar < 0)
			return;
		int id;
		if (int.TryParse(text.Substring(0, bar), out id))
			reasonId = id;
		reasonStr = text.Substring(bar + 1);
	}
}
