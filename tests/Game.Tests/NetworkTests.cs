using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net.Http;
using UnityEngine;
using Xunit;

public class NetworkTests : GameTest
{
	static readonly HttpClient http = new HttpClient();

	string Get(string call)
	{
		// Blocks on .Result; GetStringAsync throws on a non-success status, so a refused setup
		// call fails the test.
		return http.GetStringAsync(serverUrl + "/Service.svc/" + call).Result;
	}

	/// <summary>Another device's account with a nickname, made straight on the server.</summary>
	void OtherPlayer(long id, string name)
	{
		// Tests call this with ids 1 and then 2 before the game signs up, and later post scores
		// for those same user IDs under these names.
		Get("SignUp?strDeviceUID=dev" + id + "&deviceID=100&version=" + GAME_Status.CurrentAppVersion);
		Get("InputNicknameAndPaypal?userID=" + id + "&nickname=" + name);
	}

	/// <summary>Opens `main` and waits for the sign-up that runs while signed out.</summary>
	void SignUpInMain()
	{
		host.Start();
		// The 11.5 s wait must cover the automatic sign-up; the assert fails if no user ID arrived
		// by then.
		Run("load main", "wait 11.5");
		Assert.True(GAME_UserInfos.UserID > 0);
	}

	/// <summary>Holds the finger until the stick reaches the middle of the next ground.</summary>
	void Land()
	{
		Transform from = GameManger.manager.grounds[1].transform, to = GameManger.manager.grounds[2].transform;
		// The hold is (left edge of the next ground minus the x of the current one) over the
		// stick's growth speed; e.g. from at 0, to at 300 with scale x 100 and speed 500 gives
		// (300 − 50 − 0) / 500 = 0.5 s.
		float hold = (to.position.x - to.localScale.x / 2f - from.position.x) / GameManger.manager.speedIncreaseBridge;
		// One frame is taken off the hold; InvariantCulture writes the number with a point, not a
		// comma, whatever the machine's culture.
		Run("press", "wait " + (hold - Host.FrameSeconds).ToString(CultureInfo.InvariantCulture), "release", "wait 5");
	}

	static PlayerInfo P(string name, int score, string time)
	{
		// Only the time of day differs between entries, so tests can put equal scores in a known
		// order by time.
		return new PlayerInfo { username = name, score = score, updatedtime = "2020-01-01 " + time, deviceID = 100 };
	}

	static List<PlayerInfo> L(params PlayerInfo[] p)
	{
		return new List<PlayerInfo>(p);
	}

	[Fact]
	public void HomeMenuSlidesInAndServicesLiveOn()
	{
		host.Start();
		string screen = Run("wait 3", "show");
		Assert.Contains("Title: STICK", screen);
		Assert.Contains("Play: Play", screen);
		// After 3 s the Play button must have slid in to a local y between −100 and −85.
		Assert.InRange(Host.Find("Play").transform.localPosition.y, -100f, -85f);
		GAME_Services services = GAME_Services.instance;
		Assert.Contains("load SelectMode", Run("click Play", "wait 2"));
		// The services object must survive the scene load, not be rebuilt.
		Assert.Same(services, GAME_Services.instance);
		Assert.Contains("load first", Run("click Home", "wait 1"));
		Assert.Contains("quit", Run("wait 3", "click Quit"));
	}

	[Fact]
	public void NavigationBetweenScenes()
	{
		// With the server stopped before start, every screen change below must still work offline.
		server.Stop();
		host.Start();
		Assert.Contains("load shop", Run("wait 2", "click Shop", "wait 2"));
		Assert.Contains("load first", Run("click Home", "wait 2"));
		Assert.Contains("load main", Run("click Play", "wait 2", "click PlayCherry", "wait 2"));
		// The Shop, Restart and Home clicks that follow rely on the round ended by this instant
		// press and release and the 6 s wait.
		Run("press", "release", "wait 6");
		Assert.Contains("load shop", Run("click Shop", "wait 2"));
		Assert.Contains("load main", Run("click Back", "wait 2"));
		Assert.Contains("load main", Run("wait 2", "click Restart", "wait 2"));
		Run("press", "release", "wait 6");
		Assert.Contains("load first", Run("click Home", "wait 2"));
		Assert.Contains("load first", Run("load signin", "wait 1", "click SignOut", "wait 1"));
	}

	[Fact]
	public void LeaderboardShowsMyRankAndConnectionError()
	{
		OtherPlayer(1, "bob");
		// Bob's 50 is posted before this device exists, so it ranks above the single landing
		// scored below.
		Get("PostNewScore?userID=1&newScore=50&BestAlso=1&PlayMode=true");
		SignUpInMain();
		Land();
		// Lands once, then fails with a short stick and declines with No, which must post the new
		// best score.
		Run("press", "release", "wait 6", "click No", "wait 3");
		Assert.True(GAME_UserInfos.EasyBestScore > 0);
		Assert.Equal(GAME_UserInfos.EasyBestScore, GAME_UserInfos.PostedEasyBestScore);
		string screen = Run("click Leaderboard", "wait 3", "show");
		Assert.Contains("MyTopRank: 2nd", screen);
		// Two players: bob and the account this device just signed up.
		Assert.Contains("TopPlayerCount: 2 players", screen);
		Assert.Contains("Player: bob", screen);
		// With the server gone, reopening the board must show the connection error dialog instead
		// of stale rows.
		server.Stop();
		screen = Run("click CloseLeaderboard", "wait 2", "click Leaderboard", "wait 2", "show");
		Assert.Contains("DialogTitle: Connection error!", screen);
	}

	[Fact]
	public void NicknameIsAskedForAndSubmittedUnlessTaken()
	{
		OtherPlayer(1, "bob");
		SignUpInMain();
		Assert.Contains("Submit: Submit", Run("load main", "wait 2", "show"));
		// Submitting an empty field asks for a nickname without calling the server.
		Assert.Contains("\nMessage: Please input your nickname.", Run("click Submit", "wait 0.5", "show"));
		string screen = Run("type Nickname bob", "click Submit", "wait 2", "show");
		Assert.Contains("Nickname already exists", screen);
		// The progress circle must be hidden again after the refusal, and the name stays unset.
		Assert.False(Progress.instance.goCircle.activeSelf);
		Assert.Equal(GAME_UserInfos.noneName, GAME_UserInfos.Username);
		try
		{
			// localeKind is a static outside GameTest's reset, so the finally below restores it
			// for later tests.
			MultLangDB.localeKind = LANG_KIND.LNG_ITALIAN;
			// "type Nickname" with no text clears the field before the empty submit.
			Assert.Contains("\nMessage: Scegliere un nickname", Run("click OK", "wait 1", "type Nickname", "click Submit", "wait 0.5", "show"));
			Assert.Contains("DialogMessage: Questo nick esiste già!", Run("type Nickname bob", "click Submit", "wait 2", "show"));
			MultLangDB.localeKind = LANG_KIND.LNG_GERNAM;
			// The field still holds bob from the last typing, so this submit is refused again, now
			// in German.
			Assert.Contains("DialogMessage: Dieser Benutzername existiert bereits", Run("click OK", "wait 1", "click Submit", "wait 2", "show"));
		}
		finally
		{
			MultLangDB.localeKind = LANG_KIND.LNG_NUMBER;
		}
		screen = Run("click OK", "wait 1", "type Nickname alice", "click Submit", "wait 2", "show");
		Assert.Equal("alice", GAME_UserInfos.Username);
		// A successful submit clears the flag that asked for a nickname.
		Assert.Equal(0, GAME_UserInfos.NeededInputUsername);
		Assert.Contains("UserInfo: alice", screen);
	}

	[Fact]
	public void SignUpShowsUserAndRefusedVersionBringsDialog()
	{
		host.Start();
		string screen = Run("load main", "wait 11.5", "show");
		Assert.True(GAME_UserInfos.UserID > 0);
		Assert.Contains("UserInfo: Player /  / Best Score: 0", screen);
		Assert.Contains("CompetitionInfo: 1st Competition", screen);
		// Raises the allowed Google version above the app's, so the next sign-in after going back
		// online is refused.
		Get("UpgradeVersions?google=" + (GAME_Status.CurrentAppVersion + 1));
		screen = Run("offline", "wait 3.5", "online", "wait 12", "show");
		Assert.True(GAME_Status.NotRightVersion);
		Assert.Contains("DialogTitle: New Version updated!", screen);
		// OK on the version dialog makes the host print an open command.
		Assert.Contains("open ", Run("click OK"));
	}

	[Fact]
	public void OfflineClearsOnlineAndSignIn()
	{
		SignUpInMain();
		Assert.True(GAME_Status.g_bOnline && GAME_Status.GameSignIn);
		// Both flags must drop within 5.5 s offline; coming back online only g_bOnline is checked.
		Run("offline", "wait 5.5");
		Assert.False(GAME_Status.g_bOnline);
		Assert.False(GAME_Status.GameSignIn);
		Run("online", "wait 3.5");
		Assert.True(GAME_Status.g_bOnline);
	}

	[Fact]
	public void SignInScreenForms()
	{
		// No host.Start here: loading the scene alone is enough to build the forms.
		Run("load signin", "wait 1");
		Assert.Contains("SignUpTitle: Sign Up", Run("show"));
		Assert.Contains("SignInTitle: Sign In", Run("click GoSignIn", "wait 1", "show"));
		Assert.Contains("SignUpTitle: Sign Up", Run("click GoSignUp", "wait 1", "show"));
		GAME_UserInfos.Username = "alice";
		// With a username already set, the same scene opens on the settings form instead of
		// sign-up.
		Assert.Contains("SettingTitle: Settings", Run("load signin", "wait 1", "show"));
	}

	[Fact]
	public void AdminShowsSettingsAndBoardsAndSaves()
	{
		OtherPlayer(1, "bob");
		OtherPlayer(2, "carl");
		// Cherry mode (PlayMode true) gets carl 7 and bob 5; cash mode (false) only bob's 4.
		Get("PostNewScore?userID=1&newScore=5&BestAlso=1&PlayMode=true");
		Get("PostNewScore?userID=2&newScore=7&BestAlso=1&PlayMode=true");
		Get("PostNewScore?userID=1&newScore=4&BestAlso=1&PlayMode=false");
		Get("UpgradeVersions?ios=2");
		string screen = Run("load admin", "wait 1", "show");
		// Field #13 shows the iOS version 2 set above.
		Assert.Contains("#13 TextField: 2", screen);
		Assert.Contains("#0 TextArea: Cherry mode competition", screen);
		Assert.Contains("#1 TextArea: Cash mode competition", screen);
		// Carl's 7 must come first, ahead of bob's 5.
		Assert.Contains("TextArea: 1\tcarl\t7\t\t / 2\tbob\t5", screen);
		Assert.Contains("TextArea: 1\tbob\t4", screen);
		// Sets the description in #0 and 30 in #2, then saves; the server's data is checked
		// afterwards.
		Run("type #0 Big prize", "type #2 30", "click change", "wait 1");
		string saved = Get("GetCptInfosForMan");
		Assert.Contains("\"cptEasyDescription\":\"Big prize\"", saved);
		Assert.Contains("\"addNumCpt\":30", saved);
		// Fields left half typed keep their values and the rest is still drawn; a long sub-server
		// address is kept whole.
		Assert.Contains("Button: change", Run("type #2", "show"));
		Assert.Contains("Button: change", Run("type #4 12//2026", "show"));
		Run("type #3 7", "type #5 " + serverUrl + "/sub/server/path", "click change", "wait 1");
		saved = Get("GetCptInfosForMan");
		// The 30 saved earlier must survive the second save next to the new 7.
		Assert.Contains("\"addNumCpt\":30,\"addNumStatic\":7", saved);
		Assert.Contains(serverUrl + "/sub/server/path\"", saved);
		// Field #15 feeds the Google version; iOS must stay 2.
		Run("type #15 5", "click Upgrade Versions", "wait 1");
		Assert.Contains("\"ios\":2,\"google\":5", Get("GetAllowVersions"));
	}

	[Fact]
	public void TitlesInDeviceLanguage()
	{
		string lang = Environment.GetEnvironmentVariable("LANG");
		try
		{
			// The game's language must follow LANG, so the variable is changed and then restored
			// in finally with localeKind.
			Environment.SetEnvironmentVariable("LANG", "fr_FR.UTF-8");
			host.Start();
			Assert.Contains("Expert: Expert", Run("wait 3", "show"));
			Assert.Contains("PlayMode: MODE DE JEU", Run("click Play", "wait 2", "show"));
			Assert.Contains("Mode: Cerise", Run("click PlayCherry", "wait 2", "show"));
			Environment.SetEnvironmentVariable("LANG", "zh_CN.UTF-8");
			// LANG is changed after start, yet reloading first shows Chinese, so the language is
			// taken again when the scene loads.
			Assert.Contains("Expert: 专家", Run("load first", "wait 3", "show"));
			Environment.SetEnvironmentVariable("LANG", "ja_JP.UTF-8");
			Assert.Contains("PlayCherry: プレー", Run("click Play", "wait 2", "show"));
		}
		finally
		{
			Environment.SetEnvironmentVariable("LANG", lang);
			MultLangDB.localeKind = LANG_KIND.LNG_NUMBER;
		}
	}

	[Fact]
	public void SmallScriptsDoTheirPart()
	{
		Run("load admin", "wait 0.5");
		Assert.Contains("Label: Cash:", Run("show"));
		// Two clicks must take the target's x scale to 4.
		Run("click TestChange", "click TestChange");
		Assert.Equal(4f, Host.Find("TestTarget").transform.localScale.x);
		GameObject alpha = Host.Find("AlphaButton");
		alpha.GetComponent<btnAlphaSetting>().SetAlpha(0.5f);
		// IncreaseAlpha returns the new value, 0.5 + 0.25 = 0.75, and the sprite shows it after
		// one frame.
		Assert.Equal(0.75f, alpha.GetComponent<btnAlphaSetting>().IncreaseAlpha(0.25f));
		Run("wait 0.1");
		Assert.Equal(0.75f, alpha.GetComponent<UISprite>().alpha);

		Run("load signin");
		Transform spinner = Host.Find("ProgressBar").transform;
		Quaternion before = spinner.localRotation;
		Run("wait 0.1");
		// The spinner must turn within 0.1 s.
		Assert.NotEqual(before, spinner.localRotation);

		Run("load main", "wait 2");
		// A null default makes a missing key fail the test rather than match an empty string.
		Assert.Equal("Write", PlayerPrefs.GetString("LB_CptInfo1", null));
		Vector3 saved = Host.Find("CompetitionInfo").transform.localPosition;
		Run("load main");
		// Reloading main must put CompetitionInfo back at the same local position.
		Assert.Equal(saved, Host.Find("CompetitionInfo").transform.localPosition);
		G_Target target = GameManger.manager.G_Target.GetComponent<G_Target>();
		target.gameObject.SetActive(true);
		target.HideAnimation();
		Assert.True(target.tm_Target.GetComponent<TweenAlpha>().enabled);
	}

	[Fact]
	public void OrderStringEndings()
	{
		// 11, 12 and 13 take "th" although they end in 1, 2 and 3; 21 takes "st" and 112 takes
		// "th".
		int[] n = { 1, 2, 3, 4, 11, 12, 13, 21, 112 };
		string[] s = { "1st", "2nd", "3rd", "4th", "11th", "12th", "13th", "21st", "112th" };
		for (int i = 0; i < n.Length; i++)
			Assert.Equal(s[i], GAME_Status.GetOrderString(n[i]));
	}

	[Fact]
	public void LdbManSortsAndEstimatesRankBelowTheList()
	{
		Run("load main", "wait 1");
		GAME_UserInfos.Username = "me";
		GAME_UserInfos.EasyCompetitionScore = 250;
		GAME_UserInfos.EasyBestScore = 30;
		Leaderboards lds = new Leaderboards { numCptPlayers = 1003, numStaticPlayers = 3, cptNumber = 2, strCash = "Prize" };
		lds.topscores = new TopScores
		{
			cptInfos = L(P("a", 500, "10:05:00"), P("b", 900, "10:00:00"), P("c", 500, "10:00:00")),
			staticInfos = L(P("x", 10, "10:00:00"), P("me", 30, "10:00:00"), P("y", 40, "10:00:00")),
		};
		LdbMan.instance.AppearAnimation(lds);
		// Higher score first, and at equal score the earlier time: b 900, then c 500 at 10:00,
		// then a 500 at 10:05.
		Assert.Equal(new[] { "b", "c", "a" }, lds.topscores.cptInfos.ConvertAll(p => p.username).ToArray());
		string screen = Run("wait 2", "show");
		// My 250 is below every listed score, and with 1003 players the screen must show 503rd.
		Assert.Contains("MyCompetitionRank: 503rd", screen);
		// Only y's 40 is above my 30 on the top board, so 2nd.
		Assert.Contains("MyTopRank: 2nd", screen);
		Assert.Contains("CompetitionTab: 2nd Competition", screen);
	}

	[Fact]
	public void CreateNewCptSortsBoards()
	{
		Run("load admin", "wait 1");
		Leaderboards lds = new Leaderboards { topscores = new TopScores
		{
			cptInfos = L(P("a", 5, "10:05:00"), P("b", 9, "10:00:00"), P("c", 5, "10:00:00")),
		} };
		// Called by hand with a reply built above, so no server is involved.
		Engine.Objects.Find(o => o.name == "CreateNewCpt").GetComponent<CreateNewCpt>().onRecieveLeaderboards(0, lds, true);
		// Equal scores 5 keep the order by time: c at 10:00 before a at 10:05.
		Assert.Contains("TextArea: 1\tb\t9\t\t / 2\tc\t5\t\t / 3\ta\t5", Run("wait 0.1", "show"));
	}

	[Fact]
	public void ServiceRetRoutineAppliesReplies()
	{
		GAME_UserInfos.NumCherriesForP1 = 11;
		GAME_UserInfos.NumCherriesForP2 = 22;
		// A refused version must change neither cherries nor username and leave the user signed
		// out.
		SignInRetProcess(new SignInRet { AvailableVersion = false, nP1 = 99, username = "x" });
		Assert.True(GAME_Status.NotRightVersion);
		Assert.False(GAME_Status.GameSignIn);
		Assert.Equal(11, GAME_UserInfos.NumCherriesForP1);
		Assert.Equal(GAME_UserInfos.noneName, GAME_UserInfos.Username);

		GAME_UserInfos.CompetitionNumber = 1;
		GAME_UserInfos.EasyCompetitionScore = 5;
		GAME_UserInfos.PostedHardCompetitionScore = 6;
		SignInRetProcess(new SignInRet { AvailableVersion = true, username = "u", cptInfo = new CompetitionInfoForFirst_Ret { numberCpt = 1, remainSeconds = 60 } });
		// The same competition number keeps the stored score.
		Assert.Equal(5, GAME_UserInfos.EasyCompetitionScore);
		SignInRetProcess(new SignInRet { AvailableVersion = true, username = "u", nP1 = 0, nP2 = 77, cptInfo = new CompetitionInfoForFirst_Ret { numberCpt = 2, remainSeconds = 60 } });
		// A new number clears both competition scores; nP1 of 0 leaves the stored 11 while nP2 77
		// replaces 22.
		Assert.Equal(0, GAME_UserInfos.EasyCompetitionScore);
		Assert.Equal(0, GAME_UserInfos.PostedHardCompetitionScore);
		Assert.Equal(2, GAME_UserInfos.CompetitionNumber);
		Assert.Equal(11, GAME_UserInfos.NumCherriesForP1);
		Assert.Equal(77, GAME_UserInfos.NumCherriesForP2);
		Assert.True(GAME_Status.GameSignIn);

		GAME_UserInfos.NumberCherries = 10;
		ServiceRetRoutine.SignUpRetProcess(ws_error.NONE, new SignUpRet { bSuccess = true, AvailableVersion = true, userInfo = new UserInfo { userID = 4, nickname = "u", NumberCherries = 3 } });
		Assert.Equal(3, GAME_UserInfos.NumberCherries);
		SignInRetProcess(new SignInRet { AvailableVersion = true, username = "u", plusCherries = 4 });
		// plusCherries is added to the 3 set by sign-up, giving 7.
		Assert.Equal(7, GAME_UserInfos.NumberCherries);
	}

	static void SignInRetProcess(SignInRet ret)
	{
		// Each case above varies only its own fields; success and ws_error.NONE are fixed here.
		ret.bSuccess = true;
		ServiceRetRoutine.SignInRetProcess(ws_error.NONE, ret);
	}
}
