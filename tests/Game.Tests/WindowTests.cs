/*
 * Drives the game's windows through the scripted host: the mode choice, game over with its
 * dialogs, continue, free cherries, the rating window, the shop, and interstitial ads. Tests set
 * GAME_UserInfos or GAME_Status values, start the host, and read results by parsing the "show"
 * text with Line. Some also check the fake services (SocialService.Posts, AdService.Shown) or the
 * "open" and "banner" lines that Run prints. Counters kept in private statics are zeroed in the
 * constructor, which xUnit runs before each test, so one test's game overs or sign-ins don't carry
 * into the next.
 */
using System;
using System.Reflection;
using AdNetwork;
using SocialPosting;
using UnityEngine;
using Xunit;

public class WindowTests : GameTest
{
	public WindowTests()
	{
		// Counts that the scripts keep in private statics, as at a new start.
		typeof(ServiceForMain).GetField("nSignIn", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0);
		typeof(GoogleMobileAdsDemoScript).GetField("nGameOvers", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0);
	}

	/// <summary>The text `show` printed for NAME, or null.</summary>
	static string Line(string screen, string name)
	{
		// Matches "NAME: " including the colon, so "Stick1" never matches a "Stick10: " line. For
		// "Score: 1\r" it returns "1".
		foreach (string line in screen.Split('\n'))
			if (line.StartsWith(name + ": "))
				return line.Substring(name.Length + 2).TrimEnd('\r');
		return null;
	}

	/// <summary>`main` for a player taken as signed in, so no sign-up reply replaces the cherries.</summary>
	void OpenMain()
	{
		// Set before Start, so the game treats the player as signed in.
		GAME_Status.GameSignIn = true;
		host.Start();
		Run("load main", "wait 2");
	}

	/// <summary>A stick held for hold seconds, then the fall and the game over.</summary>
	string Die(string hold = "0")
	{
		// The default hold of "0" gives a stick too short to land. The 4.5 s wait covers the fall
		// and the game-over window.
		return Run("press", "wait " + hold, "release", "wait 4.5", "show");
	}

	string OpenShop()
	{
		host.Start();
		return Run("load shop", "wait 2", "show");
	}

	[Fact]
	public void ModeChoiceShowsTheCompetitionAndPlaysCash()
	{
		// A competition number of 2 appears as "2nd Competition" on both mode buttons.
		GAME_UserInfos.CompetitionNumber = 2;
		// The last Cherry run ended in a death: Cash still opens on a new run.
		GAME_Status.IsDeath = true;
		host.Start();
		string screen = Run("wait 2", "click Play", "wait 2", "show");
		Assert.Equal("2nd Competition", Line(screen, "CherryCompetition"));
		Assert.Equal("2nd Competition", Line(screen, "CashCompetition"));
		Assert.Contains("load main", Run("click PlayCash", "wait 2"));
		Assert.Equal(GAME_Status.HardMode, GAME_UserInfos.playmode);
		screen = Show();
		Assert.Equal("C A S H", Line(screen, "Mode"));
		// A recorded death from the Cherry run does not bring a game over into the new Cash run.
		Assert.Null(Line(screen, "GameOverTitle"));
	}

	[Fact]
	public void GameOverShowsScoreBestAndTheShortStickDialog()
	{
		// A one-metre stick limit makes a 1 s hold trigger the short-stick dialog. "Yes" opens the
		// shop and "No" shows the game over.
		GAME_UserInfos.StickLength = 1;
		OpenMain();
		Assert.Equal("Your Stick is too short. / You can increase the length of your stick and get it in the store. / Do you want to go to the store?",
			Line(Die("1"), "DialogMessage"));
		string screen = Run("click No", "wait 3", "show");
		Assert.Equal("GAME OVER", Line(screen, "GameOverTitle"));
		Assert.Equal("0", Line(screen, "Score"));
		Assert.Equal("0", Line(screen, "BestScore"));
		Assert.Equal("Continue", Line(screen, "Continue"));
		Run("click Restart", "wait 2", "wait 2");
		Die("1");
		Assert.Contains("load shop", Run("click Yes", "wait 2"));
		Assert.Equal("+1 m", Line(Show(), "Stick1"));
	}

	[Fact]
	public void ContinueNeedsCherriesThenPaysAndTheRoundGoesOn()
	{
		GAME_UserInfos.NumberCherries = 3;
		OpenMain();
		Die();
		// Continue costs more than 3 cherries, so it is refused and the count is unchanged.
		Assert.Equal("Cherry is not enough!", Line(Run("click Continue", "wait 1", "show"), "DialogMessage"));
		Assert.Equal(3, GAME_UserInfos.NumberCherries);
		// The free-cherries button keeps bouncing in a loop to point at a way to earn cherries.
		TweenPosition bounce = Host.Find("FreeCherries").GetComponent<TweenPosition>();
		Assert.True(bounce.enabled);
		Assert.Equal(UITweener.Style.Loop, bounce.style);

		// The video reward sent from the Services object pays for the continue, so the 3 cherries
		// are kept.
		Run("click OK", "send Services ShowVideoAds", "click Continue", "wait 2");
		Assert.Equal(3, GAME_UserInfos.NumberCherries);
		string screen = Run("press", "wait 0.3", "show");
		Assert.Null(Line(screen, "GameOverTitle"));
		// A stick that grows after the press shows the round is playing again.
		Assert.NotEqual("0.0", Line(screen, "StickLength"));
	}

	[Fact]
	public void Continue_CashModeOfflineLeavesTheGameOverButtonsWorking()
	{
		GAME_UserInfos.NumberCherries = 3;
		GAME_UserInfos.playmode = GAME_Status.HardMode;
		OpenMain();
		Die();
		// In Cash mode, continuing offline is refused and charges nothing. After OK, Home still
		// works.
		Assert.Equal("An internet connection is required", Line(Run("offline", "wait 6", "click Continue", "wait 1", "show"), "DialogMessage"));
		Assert.Equal(3, GAME_UserInfos.NumberCherries);
		Assert.Contains("load first", Run("click OK", "online", "click Home", "wait 2"));
	}

	[Fact]
	public void FreeCherryWindowShareAndVideoGrantCherries()
	{
		int posts = SocialService.Posts.Count;
		OpenMain();
		Die();
		string screen = Run("click FreeCherries", "wait 1", "show");
		Assert.Equal("Facebook", Line(screen, "Facebook"));
		// Home is disabled while the window is open.
		Assert.Equal("Home  (disabled)", Line(screen, "Home"));

		screen = Run("click Facebook", "wait 2", "show");
		// A Facebook share grants 5 cherries, posts once, and starts the wait before the next
		// post.
		Assert.Equal(5, GAME_UserInfos.NumberCherries);
		Assert.Equal("You can post again after 24 hours.", Line(screen, "DialogMessage"));
		Assert.Equal(posts + 1, SocialService.Posts.Count);
		Assert.Equal(1, GAME_UserInfos.NumPosted);
		// An offline video grants nothing. The online one adds 5, for 10.
		Run("click OK", "offline", "click Video", "wait 2");
		Assert.Equal(5, GAME_UserInfos.NumberCherries);
		Run("online", "click Video", "wait 2");
		Assert.Equal(10, GAME_UserInfos.NumberCherries);

		Assert.Equal("Home", Line(Run("click CloseFreeCherries", "wait 1", "show"), "Home"));
		screen = Run("click FreeCherries", "wait 1", "show");
		// After the share, Facebook stays disabled while Twitter is still offered.
		Assert.Equal("Facebook  (disabled)", Line(screen, "Facebook"));
		Assert.Equal("Twitter", Line(screen, "Twitter"));
	}

	[Fact]
	public void RateMeWindowWhenDueRewardsAReturnAndNeedsTheNetwork()
	{
		// These values make the rating window appear at the game over.
		GAME_UserInfos.NumShownItAd = 3;
		GAME_UserInfos.bMustDo = 1;
		OpenMain();
		string screen = Die();
		Assert.Equal("Review Me", Line(screen, "ReviewMe"));
		Assert.Equal("Home  (disabled)", Line(screen, "Home"));

		screen = Run("offline", "wait 5.2", "click ReviewMe", "show");
		Assert.Equal("An internet connection is required", Line(screen, "DialogMessage"));
		// Offline, the store page is never opened.
		Assert.DoesNotContain("open ", screen);
		Assert.Contains("open " + GAME_Status.urlStore, Run("click OK", "online", "wait 3.2", "click ReviewMe", "pause"));
		// Shows the app as left 11 s ago, so the return counts as a real visit: 10 cherries,
		// granted once.
		GAME_UserInfos.LeftAppTime = DateTime.Now.AddSeconds(-11);
		Run("resume");
		Assert.Equal(10, GAME_UserInfos.NumberCherries);
		Assert.Equal(1, GAME_UserInfos.AlreadyReviewed);
		Assert.Equal("Home", Line(Show(), "Home"));
	}

	[Fact]
	public void ShopBuysEachItemWithCherries()
	{
		// 350 cherries cover all four items and leave 5, so the items cost 345 in all. The stick
		// grows 10 + 1 + 10 = 21 m.
		GAME_UserInfos.NumberCherries = 350;
		Assert.Equal("10m", Line(OpenShop(), "StickLength"));
		// Buying RemoveAds hides the banner at once.
		Assert.Contains("banner hidden", Run("click Stick1", "click Stick10", "click WhiteCharacter", "click RemoveAds"));
		string screen = Run("wait 15", "show");
		Assert.Equal(5, GAME_UserInfos.NumberCherries);
		Assert.Equal(21, GAME_UserInfos.StickLength);
		Assert.Equal(1, GAME_UserInfos.WhiteCharacter);
		Assert.True(GAME_UserInfos.NoAds);
		Assert.Equal("5", Line(screen, "Cherries"));
		Assert.Equal("21m", Line(screen, "StickLength"));
		Assert.Equal("White Character  (disabled)", Line(screen, "WhiteCharacter"));
		Assert.Equal("Remove Ads  (disabled)", Line(screen, "RemoveAds"));
	}

	[Fact]
	public void NextPostHours_InHoursFromAnHourElseInMinutes()
	{
		// Spans of an hour or more are shown in whole hours. 3599 s falls back to whole minutes,
		// giving 59.
		GAME_UserInfos.NumSecondsRestoreSocial = 7200;
		Assert.Equal("You can post again after 2 hours.", Descripts.Str_NextPostHours);
		GAME_UserInfos.NumSecondsRestoreSocial = 3600;
		Assert.Equal("You can post again after 1 hours.", Descripts.Str_NextPostHours);
		GAME_UserInfos.NumSecondsRestoreSocial = 3599;
		Assert.Equal("You can post again after 59 minutes.", Descripts.Str_NextPostHours);
		LANG_KIND kind = MultLangDB.localeKind;
		MultLangDB.localeKind = LANG_KIND.LNG_GERNAM;
		try
		{
			Assert.Equal("Du kannst erst wieder in 59Minuten posten", Descripts.Str_NextPostHours);
		}
		finally
		{
			// The locale is restored even if the assert fails, so later tests keep the same
			// language.
			MultLangDB.localeKind = kind;
		}
	}

	[Fact]
	public void Shop_NotEnoughCherriesTakesNothingAndPulsesTheCounter()
	{
		GAME_UserInfos.NumberCherries = 4;
		OpenShop();
		Run("click Stick1");
		// A failed purchase pulses the cherry counter.
		Assert.True(Host.Find("Cherries").GetComponent<TweenScale>().enabled);
		string screen = Run("click Stick10", "click WhiteCharacter", "click RemoveAds", "wait 2", "show");
		Assert.Equal(4, GAME_UserInfos.NumberCherries);
		Assert.Equal(10, GAME_UserInfos.StickLength);
		Assert.Equal(0, GAME_UserInfos.WhiteCharacter);
		Assert.False(GAME_UserInfos.NoAds);
		// Four refused purchases still leave notEnoughCherry at 1.
		Assert.Equal(1, GAME_Status.notEnoughCherry);
		Assert.Equal("4", Line(screen, "Cherries"));
	}

	[Fact]
	public void Shop_UnpaidPacksCreditNothingAndTheReviewShowsToASignedInPlayerAndRewardsOnce()
	{
		OpenShop();
		// A player who is not signed in is not offered the Review button.
		Assert.Null(Line(Run("click Go", "wait 2", "show"), "Review"));
		// The packs are not paid for, so none of them credits cherries.
		Run("click Pack1", "click Pack2", "click Pack3", "click Pack4", "wait 2");
		Assert.Equal(0, GAME_UserInfos.NumberCherries);

		GAME_UserInfos.UserID = 1;
		GAME_UserInfos.bMustDo = 1;
		GAME_Status.goShop = true;
		Assert.Equal("Review", Line(Run("load shop", "wait 4", "show"), "Review"));
		// Leaving and coming straight back earns nothing.
		Run("click Review", "pause", "resume", "wait 2");
		Assert.Equal(0, GAME_UserInfos.NumberCherries);
		Assert.Contains("open " + GAME_Status.urlStore, Run("click Review", "pause"));
		// The shop keeps its own private leave time. Setting it 16 s back makes the next return
		// earn the reward.
		typeof(ShopMananger).GetField("leftAppTime", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(ShopMananger.manager, DateTime.Now.AddSeconds(-16));
		Run("resume", "pause", "resume", "wait 2");
		Assert.Equal(10, GAME_UserInfos.NumberCherries);
		Assert.Equal(1, GAME_UserInfos.AlreadyReviewed);
		// Once rewarded, the Review button is not offered again.
		Assert.Null(Line(Run("load shop", "wait 4", "show"), "Review"));
	}

	[Fact]
	public void Interstitial_EveryCycleOfGameOversAndNoneWithNoAds()
	{
		// A cycle of 2 with the counter at 1: the first game over shows no ad, and the second
		// shows one and raises the counter to 2.
		GAME_UserInfos.NumCycleForInterstitialAd = 2;
		GAME_UserInfos.NumShownItAd = 1;
		OpenMain();
		Die();
		Assert.Equal(1, GAME_UserInfos.NumShownItAd);
		Run("click Restart", "wait 2", "wait 2");
		Assert.Contains("interstitial shown", Die());
		Assert.Equal(2, GAME_UserInfos.NumShownItAd);
		Assert.Equal("interstitial", AdService.Shown[AdService.Shown.Count - 1]);
		// After the interstitial, the dialog offers to remove ads.
		Assert.Equal(Descripts.Str_RemoveAds, DialogManager.Instance.lblMessage.text);

		// With NoAds, two more game overs show no interstitial and leave the counter at 2. "click
		// No" closes the remove-ads dialog each time.
		GAME_UserInfos.NoAds = true;
		int shown = AdService.Shown.Count;
		for (int i = 0; i < 2; i++)
		{
			Run("click No", "wait 2", "click Restart", "wait 2", "wait 2");
			Die();
		}
		Assert.Equal(2, GAME_UserInfos.NumShownItAd);
		Assert.Equal(shown, AdService.Shown.Count);
	}
}
