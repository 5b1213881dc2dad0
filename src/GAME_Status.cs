using System;
using UnityEngine;
using Newtonsoft.Json;

/// <summary>
/// The game's constants, the session state that the scripts share, and the saved run.
/// IsDeath, SecondsTimeDuringHard and the saved runs are kept in PlayerPrefs, so that reopening
/// the app resumes as a scene load does; the rest lives for the session.
/// </summary>
public class GAME_Status
{
	#region Constants
	public const int EasyMode = 0;
	public const int HardMode = 1;

	/// <summary>World length of the stick whose shown length is DefaultShowLength.</summary>
	public const float DefaultStickLength = 20.0f;
	/// <summary>Shown length (m) of a DefaultStickLength stick; also the owned stick length at first.</summary>
	public const float DefaultShowLength = 10.0f;

	/// <summary>How high above a ground's top the character's position (its feet) is while it rests on it.</summary>
	public const float fDiffByGravity = 0.0f;
	/// <summary>Below any angle GetBridgeAngle can find: no ground was reached.</summary>
	public const float fInitAngle = -1000.0f;

	/// <summary>Device (store) ids. 0 to 99 are iOS; Android stores from 100.</summary>
	public const int dvAG = 100;	// Android, Google Play
	public const int dvAA = 101;	// Android, Amazon
	public const int dvAM = 102;	// Android, Mobango
	public const int dvAY = 103;	// Android, Yandex
	public const int dvAO = 104;	// Android, Opera
	public const int CurrentDevice = dvAG;
	public const int CurrentAppVersion = 1;

	public const string urlStore = "market://details?id=com.example.game";
	/// <summary>Shown instead of a name while the player has none.</summary>
	public const string defaultName = "Player";

	public const bool PUBLISH_RANDOMPOST = false;
	public static bool debug_mode = false;
	public static bool bCaptureVideo = false;
	/// <summary>Test mode that posts the virtual scores below instead of the played ones.</summary>
	public static bool bVirtualPostMode = false;
	public static string virtualPostScore = "";
	public static int easyVPostScore = 0;
	public static int hardVPostScore = 0;

	/// <summary>File that SavePlayScreenshot writes, for the share buttons to post.</summary>
	public const string PlayScreenshotFile = "PlayScreenshot.png";
	#endregion

	#region Session
	public static bool bOneClick = false;
	public static bool goShop = false;
	public static bool bFromHome = false;
	public static bool g_bOnline = false;
	public static bool GameSignIn = false;
	public static bool NotRightVersion = false;
	public static bool bFirstOpened = true;
	public static bool MusicPlayable = true;
	public static int firstScene = 0;
	public static int playcount = 0;
	public static int playcountForEasy = 0;
	public static int notEnoughCherry = 0;
	public static int nScreenCapture = 0;
	public static int NumShowStickMessage = 0;
	public static int NumShowCharaterMessage = 0;
	public static int HighScore = 0;
	public static int reportScore = 0;
	public static int vKeyForScore = 1;
	public static float secondsForHard = 0f;
	public static int SavedPlayMode = EasyMode;
	public static PurposeToGoShop purposeGoShop = PurposeToGoShop.NONE;
	public static AnimationCurve acFirstStart;
	public static string debugString = "";
	#endregion

	/// <summary>
	/// The last run of the current play mode ended in a death: the next `main` opens on the game over.
	/// </summary>
	public static bool IsDeath
	{
		get { return PlayerPrefs.GetInt("IsDeath" + GAME_UserInfos.playmode, 0) == 1; }
		set { PlayerPrefs.SetInt("IsDeath" + GAME_UserInfos.playmode, value ? 1 : 0); }
	}

	/// <summary>
	/// Seconds of the saved hard-mode run already used.
	/// </summary>
	public static float SecondsTimeDuringHard
	{
		get { return PlayerPrefs.GetFloat("SecondsTimeDuringHard", 0f); }
		set { PlayerPrefs.SetFloat("SecondsTimeDuringHard", value); }
	}

	/// <summary>
	/// 1st, 2nd, 3rd, 4th ... 11th, 12th, 13th ... 21st, 22nd, 23rd ... 111th, 112th.
	/// </summary>
	public static string GetOrderString(int n)
	{
		int last2 = Math.Abs(n) % 100;
		if (last2 >= 11 && last2 <= 13)
			return n + "th";
		switch (last2 % 10)
		{
		case 1: return n + "st";
		case 2: return n + "nd";
		case 3: return n + "rd";
		default: return n + "th";
		}
	}

	/// <summary>
	/// The child named name at any depth under parent, or null.
	/// </summary>
	public static Transform Search(Transform parent, string name)
	{
		for (int i = 0; i < parent.childCount; i++)
		{
			Transform child = parent.GetChild(i);
			if (child.name == name)
				return child;
			Transform found = Search(child, name);
			if (found != null)
				return found;
		}
		return null;
	}

	#region Saved run
	static string SaveKey(int mode)
	{
		return "SavedRun" + mode;
	}

	/// <summary>
	/// Keeps the run for SavedPlayMode, stamped with the current user.
	/// </summary>
	public static void SaveBridges(TotalInfo tInfos)
	{
		tInfos.prevUserID = GAME_UserInfos.UserID;
		PlayerPrefs.SetString(SaveKey(SavedPlayMode), JsonConvert.SerializeObject(tInfos));
	}

	/// <summary>
	/// The kept run of the current play mode, or null.
	/// </summary>
	public static TotalInfo ReadInfos()
	{
		string json = PlayerPrefs.GetString(SaveKey(GAME_UserInfos.playmode), "");
		if (string.IsNullOrEmpty(json))
			return null;
		return JsonConvert.DeserializeObject<TotalInfo>(json);
	}

	/// <summary>
	/// Drops the current mode's run, and in hard mode its used seconds.
	/// </summary>
	public static void RemoveSaveInfos()
	{
		PlayerPrefs.DeleteKey(SaveKey(GAME_UserInfos.playmode));
		if (GAME_UserInfos.playmode == HardMode)
			SecondsTimeDuringHard = 0f;
	}

	/// <summary>
	/// Drops the runs of both modes.
	/// </summary>
	public static void RemoveAllSaveInfos()
	{
		PlayerPrefs.DeleteKey(SaveKey(EasyMode));
		PlayerPrefs.DeleteKey(SaveKey(HardMode));
		SecondsTimeDuringHard = 0f;
	}
	#endregion

	/// <summary>
	/// Asks the engine for a screenshot of the play and returns its file name.
	/// </summary>
	public static string SavePlayScreenshot()
	{
		Application.CaptureScreenshot(PlayScreenshotFile);
		Debug.Log("SavePlayScreenshot " + PlayScreenshotFile);
		return PlayScreenshotFile;
	}
}
