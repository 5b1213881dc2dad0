/*
 * Static handlers that copy server replies into GAME_UserInfos and GAME_Status. Each one acts only
 * when errKind is NONE. Sign-in and sign-up also need a non-null reply with bSuccess. If
 * AvailableVersion is false, they only set NotRightVersion. Most numeric settings are written only
 * when positive, so zero or negative values keep the stored ones. Competition data goes through
 * InitCompetitionInfos, which wipes scores when the competition number changes.
 * PostScoreRetProcess is the only handler here that sets GameSignIn to false, and it does so on
 * error.
 */
using System;
using UnityEngine;

public class ServiceRetRoutine
{
	/// <summary>
	/// On error or an unsuccessful reply, nothing is changed, GameSignIn included.
	/// </summary>
	public static void SignInRetProcess(ws_error errKind, SignInRet retSignin)
	{
		if (errKind == ws_error.NONE)
		{
			if (retSignin != null && retSignin.bSuccess)
			{
				// A version refusal skips every setting below, but UnpostedDataProcess still runs
				// because it sits outside this branch.
				if (!retSignin.AvailableVersion)
				{
					NotAvailableVersion();
				}
				else
				{
					// Sign-in can only set these flags to 1. Sign-up writes them both ways.
					if (retSignin.bNeedInputPaypal)
						GAME_UserInfos.NeededInputPaypal = 1;
					if (retSignin.bNeedUsername)
						GAME_UserInfos.NeededInputUsername = 1;
                    //	When paypal email address or username have not save yet in game.
                    //	Request to server if the user had already inputted them already.
                    if (retSignin.cptInfo != null)
						InitCompetitionInfos(retSignin.cptInfo, retSignin.cptInfo.numberCpt != GAME_UserInfos.CompetitionNumber);
					
					GAME_Status.GameSignIn = true;
					
					GAME_UserInfos.Username = retSignin.username;
					GAME_UserInfos.SubServerUrl = retSignin.subServerUrl;

					//////////	security value setting from server ///////////
					if (retSignin.nCherriesForPost > 0)
						GAME_UserInfos.NumCherriesForPost = retSignin.nCherriesForPost;
					if (retSignin.nCherriesForVideo > 0)
						GAME_UserInfos.NumCherriesForWatchVideo = retSignin.nCherriesForVideo;
					if (retSignin.nSecondsForRepost > 0)
						GAME_UserInfos.NumSecondsRestoreSocial = retSignin.nSecondsForRepost;
					if (retSignin.nCherriesForReview > 0)
						GAME_UserInfos.NumCherriesForRateMe = retSignin.nCherriesForReview;
					if (retSignin.nCherriesForContinue > 0)
						GAME_UserInfos.NumCherriesForContinue = retSignin.nCherriesForContinue;
					///////////////////////////////////////////////////////
					if (retSignin.plusCherries > 0)
					{
						// Adds to the existing total instead of replacing it. For example, 120
						// stored plus 30 gives 150.
						GAME_UserInfos.NumberCherries = GAME_UserInfos.NumberCherries + retSignin.plusCherries;
					}
					
					// Copied even when false.
					GAME_UserInfos.bMustDo = retSignin.bMustDo;

					if (retSignin.nP1 > 0)
						GAME_UserInfos.NumCherriesForP1 = retSignin.nP1;
					if (retSignin.nP2 > 0)
						GAME_UserInfos.NumCherriesForP2 = retSignin.nP2;
					if (retSignin.nP3 > 0)
						GAME_UserInfos.NumCherriesForP3 = retSignin.nP3;
					if (retSignin.nP4 > 0)
						GAME_UserInfos.NumCherriesForP4 = retSignin.nP4;
					if (retSignin.nCS1 > 0)
						GAME_UserInfos.NumCherriesForStick1 = retSignin.nCS1;
					if (retSignin.nCS10 > 0)
						GAME_UserInfos.NumCherriesForStick10 = retSignin.nCS10;
					if (retSignin.nCC > 0)
						GAME_UserInfos.NumCherriesForCharacter = retSignin.nCC;
					if (retSignin.nCA > 0)
						GAME_UserInfos.NumCherriesForNoAds = retSignin.nCA;
					
					// URLs are replaced only when non-empty. Sign-up copies them as they come.
					if (!string.IsNullOrEmpty(retSignin.urlGoogle))
						GAME_UserInfos.UrlGoogleForPost = retSignin.urlGoogle;
					
					if (!string.IsNullOrEmpty(retSignin.urlIOS))
						GAME_UserInfos.UrlIosForPost = retSignin.urlIOS;
					
					if (retSignin.nCycleInterstBegin > 0)
						GAME_UserInfos.NumCycleForInterstBegin = retSignin.nCycleInterstBegin;
					if (retSignin.nCycleInterstEnd > 0)
						GAME_UserInfos.NumCycleForInterstEnd = retSignin.nCycleInterstEnd;
					
					GAME_UserInfos.bShowBanner = retSignin.bShowBanner;
					// Runs after both cycle values are updated, so it picks from the newest ones.
					// If no review, post or interstitial has happened yet, Begin is used; if any
					// count is nonzero, End is used.
					if (GAME_UserInfos.AlreadyReviewed == 0 && GAME_UserInfos.NumPosted == 0 &&
					    GAME_UserInfos.NumShownItAd == 0)
					{
						GAME_UserInfos.NumCycleForInterstitialAd = GAME_UserInfos.NumCycleForInterstBegin;
					}
					else
					{
						GAME_UserInfos.NumCycleForInterstitialAd = GAME_UserInfos.NumCycleForInterstEnd;
					}
					if (retSignin.nSecondsForCompetition > 0)
						GAME_UserInfos.NumSecondsForCompetition = retSignin.nSecondsForCompetition;
					
					// Copied even when zero.
					GAME_UserInfos.NumCycleSignIn = retSignin.nCycleSignIn;
					
					GAME_UserInfos.ItemChanged = 0;
				
				}
				
				UnpostedDataProcess();
			}
		}
	}

	private static void NotAvailableVersion()
	{
		GAME_Status.NotRightVersion = true;
	}

	private static void InitCompetitionInfos(CompetitionInfoForFirst_Ret cptInfo, bool anotherCptNumber)
	{
		// Scores and saved infos are wiped only for a new competition number. The number,
		// descriptions and end time below are refreshed every time.
		if (anotherCptNumber)
		{
			if (GAME_UserInfos.CompetitionNumber != cptInfo.numberCpt)
			{
				GAME_UserInfos.EasyCompetitionScore = 0;
				GAME_UserInfos.HardCompetitionScore = 0;
				GAME_UserInfos.PostedHardCompetitionScore = 0;
				GAME_UserInfos.PostedEasyCptScore = 0;
				
				GAME_Status.RemoveAllSaveInfos();
			}
		}
		GAME_UserInfos.CompetitionNumber = cptInfo.numberCpt;
		GAME_UserInfos.EasyCptDescription = cptInfo.strEasyCpt;
		GAME_UserInfos.HardCptDescription = cptInfo.strHardCpt;
		
		
		// The end time uses the local clock plus the remaining seconds. A value of 3600 means one
		// hour from now.
		GAME_UserInfos.CompetitionEndTime = DateTime.Now.AddSeconds(cptInfo.remainSeconds);
	}
	
	private static void UnpostedDataProcess()
	{
	}

	public static void SignUpRetProcess(ws_error errKind, SignUpRet retSignUp)
	{
		if (errKind == ws_error.NONE)
		{
			if (retSignUp != null && retSignUp.bSuccess)
			{
				if (!retSignUp.AvailableVersion)
				{
					NotAvailableVersion();
				}
				else
				{
				
					if (retSignUp.userInfo != null)
					{
						// Sign-up overwrites identity, scores and cherries with the server's copy.
						GAME_UserInfos.UserID = retSignUp.userInfo.userID;
						GAME_UserInfos.Username = retSignUp.userInfo.nickname;
						
						GAME_UserInfos.NeededInputUsername = retSignUp.userInfo.needInputNickname ? 1 : 0;
						GAME_UserInfos.NeededInputPaypal = retSignUp.userInfo.needInputPaypal ? 1 : 0;
						
						GAME_UserInfos.Paypal = retSignUp.userInfo.paypal;
						
						GAME_UserInfos.Username = retSignUp.userInfo.nickname;
						
						int score = retSignUp.userInfo.hardBestScore;
						GAME_UserInfos.HardBestScore = score;
						// Local and posted bests are both set to the server value, so they start
						// equal.
						GAME_UserInfos.PostedHardBestScore = score;
						
						score = retSignUp.userInfo.easyBestScore;
						GAME_UserInfos.EasyBestScore = score;
						GAME_UserInfos.PostedEasyBestScore = score;
						
						GAME_UserInfos.NoAds = retSignUp.userInfo.noAds;
						// The cast drops any fractional part of lengthStick.
						GAME_UserInfos.StickLength = (int)retSignUp.userInfo.lengthStick;
						
						GAME_UserInfos.NumberCherries = retSignUp.userInfo.NumberCherries;
						GAME_UserInfos.purcharsedMoney = retSignUp.userInfo.purcharsedMoney;

						// Unlike sign-in, these five settings apply only when userInfo is present.
						if (retSignUp.nCherriesForPost > 0)
							GAME_UserInfos.NumCherriesForPost = retSignUp.nCherriesForPost;
						if (retSignUp.nCherriesForVideo > 0)
							GAME_UserInfos.NumCherriesForWatchVideo = retSignUp.nCherriesForVideo;
						if (retSignUp.nSecondsForRepost > 0)
							GAME_UserInfos.NumSecondsRestoreSocial = retSignUp.nSecondsForRepost;
						if (retSignUp.nCherriesForReview > 0)
							GAME_UserInfos.NumCherriesForRateMe = retSignUp.nCherriesForReview;
						if (retSignUp.nCherriesForContinue > 0)
							GAME_UserInfos.NumCherriesForContinue = retSignUp.nCherriesForContinue;
					}
					
					GAME_UserInfos.bMustDo = retSignUp.bMustDo;
					
					if (retSignUp.cptInfo != null)
						InitCompetitionInfos(retSignUp.cptInfo, !(retSignUp.cptInfo.numberCpt == GAME_UserInfos.CompetitionNumber));
					
					GAME_UserInfos.SubServerUrl = retSignUp.subServerUrl;
					
					GAME_Status.GameSignIn = true;
					
					GAME_UserInfos.ItemChanged = 0;
					
					if (retSignUp.nP1 > 0)
						GAME_UserInfos.NumCherriesForP1 = retSignUp.nP1;
					if (retSignUp.nP2 > 0)
						GAME_UserInfos.NumCherriesForP2 = retSignUp.nP2;
					if (retSignUp.nP3 > 0)
						GAME_UserInfos.NumCherriesForP3 = retSignUp.nP3;
					if (retSignUp.nP4 > 0)
						GAME_UserInfos.NumCherriesForP4 = retSignUp.nP4;
					if (retSignUp.nCS1 > 0)
						GAME_UserInfos.NumCherriesForStick1 = retSignUp.nCS1;
					if (retSignUp.nCS10 > 0)
						GAME_UserInfos.NumCherriesForStick10 = retSignUp.nCS10;
					if (retSignUp.nCC > 0)
						GAME_UserInfos.NumCherriesForCharacter = retSignUp.nCC;
					if (retSignUp.nCA > 0)
						GAME_UserInfos.NumCherriesForNoAds = retSignUp.nCA;
					
					GAME_UserInfos.UrlGoogleForPost = retSignUp.urlGoogle;
					GAME_UserInfos.UrlIosForPost = retSignUp.urlIOS;
					
					if (retSignUp.nCycleInterstBegin > 0)
						GAME_UserInfos.NumCycleForInterstBegin = retSignUp.nCycleInterstBegin;
					if( retSignUp.nCycleInterstEnd > 0 )
						GAME_UserInfos.NumCycleForInterstEnd = retSignUp.nCycleInterstEnd;
					
					GAME_UserInfos.bShowBanner = retSignUp.bShowBanner;
					
					GAME_UserInfos.NumCycleSignIn = retSignUp.nCycleSignIn;
					
					if (GAME_UserInfos.AlreadyReviewed == 0 && GAME_UserInfos.NumPosted == 0 &&
					    GAME_UserInfos.NumShownItAd == 0)
					{
						GAME_UserInfos.NumCycleForInterstitialAd = GAME_UserInfos.NumCycleForInterstBegin;
					}
					else
					{
						GAME_UserInfos.NumCycleForInterstitialAd = GAME_UserInfos.NumCycleForInterstEnd;
					}
					
					if (retSignUp.nSecondsForCompetition > 0)
						GAME_UserInfos.NumSecondsForCompetition = retSignUp.nSecondsForCompetition;
					
					
				}
			}
		}
	}

	public static void PostScoreRetProcess(ws_error errKind, PostScoreRet retPosted)
	{
		if (errKind == ws_error.NONE)
		{
			// PlayMode true updates the easy fields, and false updates the hard ones.
			if (retPosted.PlayMode)
			{
				// A score of zero in the reply leaves the stored posted score as it is.
				if (retPosted.bestScore > 0)
					GAME_UserInfos.PostedEasyBestScore = retPosted.bestScore;
				if (retPosted.cptScore > 0)
					GAME_UserInfos.PostedEasyCptScore = retPosted.cptScore;
			}
			else
			{
				if (retPosted.bestScore > 0)
					GAME_UserInfos.PostedHardBestScore = retPosted.bestScore;
				if (retPosted.cptScore > 0)
					GAME_UserInfos.PostedHardCompetitionScore = retPosted.cptScore;
			}
			
			if (retPosted.bNeedInputNickname)
				GAME_UserInfos.NeededInputUsername = 1;
			
			GAME_Status.GameSignIn = true;
		}
		else
		{
			GAME_Status.GameSignIn = false;
		}
	}
}
