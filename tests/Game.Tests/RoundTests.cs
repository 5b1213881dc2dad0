/*
 * Plays whole rounds through the scripted host and checks the round's rules: landing and falling,
 * cherries, the training course, the Cash-mode timer, resuming a saved run, and the per-mode
 * player values. Each test sets GAME_UserInfos or GAME_Status statics first, then calls host.Start
 * and ToMain, because the game reads those values when it loads. SaveLayout writes a saved run
 * before the start, so the game builds a known row of grounds instead of a random one. Ahead and
 * Reach turn that layout into stick lengths, and Stick turns a length into how long the finger is
 * held.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The round and the rules it rests on.</summary>
public class RoundTests : GameTest
{
	string ToMain(string mode = "PlayCherry")
	{
		// Returns everything Run printed. mode is the button pressed on the mode screen:
		// PlayCherry by default, PlayCash for the timed mode.
		return Run("offline", "wait 2", "click Play", "wait 2", "click " + mode, "wait 3");
	}

	static Transform Character()
	{
		// Falls back to WhiteCharacter when the plain character is not in the scene.
		return (Host.Find("Character") ?? Host.Find("WhiteCharacter")).transform;
	}

	/// <summary>The grounds from the one the character stands on, left to right.</summary>
	static GameObject[] Ahead()
	{
		// Grounds are compared by their right edge (position.x), so index 0 is the first ground
		// whose right edge is at or past the character, which is the one it stands on.
		float x = Character().position.x;
		return Engine.Objects.Where(g => g != null && g.activeInHierarchy && g.GetComponent<Grounds>() != null && g.transform.position.x >= x)
			.OrderBy(g => g.transform.position.x).ToArray();
	}

	/// <summary>The stick that reaches the middle of the n-th ground ahead.</summary>
	static float Reach(int n)
	{
		GameObject[] g = Ahead();
		// The middle is half the ground's scale to the left of its right edge. With
		// SaveLayout(-12, 0, 12) and a localScale.x of 4 on the second ground, mid.x is -2 and the
		// reach from the start edge at -12 is 10.
		Vector3 mid = g[n].transform.position - new Vector3(g[n].transform.localScale.x / 2f, 0f, 0f);
		// This is a full vector length, so a target ground lower than the start ground needs a
		// longer stick than the x gap alone.
		return (mid - g[0].transform.position).magnitude;
	}

	/// <summary>Holds the finger while the stick grows (15 a second) to about length, then lands.</summary>
	void Stick(float length)
	{
		Run("press");
		// The hold is cut by 2/30 s. For a length of 10 it is 10/15 - 2/30 = 0.6 s.
		host.Wait(length / 15f - 2f / 30f);
		// The 5 s wait lets the walk and any fall finish before the caller checks the result.
		Run("release", "wait 5");
	}

	/// <summary>A death in Cherry mode, then training, paid from 10 cherries.</summary>
	void StartTraining()
	{
		// Ten cherries: an instant press and release makes a stick too short to land, and paying
		// for training leaves 7.
		GAME_UserInfos.NumberCherries = 10;
		host.Start();
		ToMain();
		Assert.Contains("Cherries: 7", Run("press", "release", "wait 6", "click Train", "wait 0.7", "show"));
		// The rest of the 4 s lets the training course load before the mode flag is checked.
		Run("wait 3.3");
		Assert.Equal(1, GAME_UserInfos.bTrainMode);
		Assert.Equal(7, GAME_UserInfos.NumberCherries);
	}

	/// <summary>Lands on the training course's targets while go holds.</summary>
	void Train(System.Func<bool> go)
	{
		// Each stick is twice the fTargetH of the ground being stood on. The limit of 25 ends the
		// loop even if go never turns false.
		for (int i = 0; i < 25 && go(); i++)
			Stick(Ahead()[0].GetComponent<Grounds>().fTargetH * 2f);
	}

	/// <summary>A saved Cherry-mode run on flat grounds with right edges at xs (the first the start
	/// ground); with fruit, a cherry waits above the second.</summary>
	static void SaveLayout(bool fruit, params float[] xs)
	{
		// The bridge is parked far off at -100. The character's x of -14.7 lies inside the 8-wide
		// start ground, whose right edge is at -12.
		TotalInfo t = new TotalInfo { nFirst = 1, bInfos = new List<BlockInfo>(), cInfos = new List<CherryInfo>(), iGforLC = -1,
			beforeBridge = new BridgeInfo { posX = -100f, posY = -100f }, characterPosX = -14.7f, characterPosY = -10f, fOriginalCharacterX = -14.7f };
		for (int i = 0; i < xs.Length; i++)
			t.bInfos.Add(new BlockInfo { x = xs[i], y = -10f, nWidth = i == 0 ? 8f : 4f, bCherry = fruit && i == 1 });
		if (fruit)
			t.cInfos.Add(new CherryInfo { posX = xs[1] - 2f });
		// Saves are kept per mode, so the mode is set before SaveBridges to store this run as a
		// Cherry-mode run.
		GAME_Status.SavedPlayMode = GAME_Status.EasyMode;
		GAME_Status.SaveBridges(t);
	}

	[Fact]
	public void TutorialCrossesOnTheFirstThreeOpenings()
	{
		host.Start();
		// The first start, with no earlier load of the first screen, shows the tutorial's question
		// mark and walks the character to x 4–10.
		Assert.Contains("QuestionMark: ?", Run("wait 3", "show"));
		Run("wait 4");
		Assert.InRange(Character().position.x, 4f, 10f);
		Assert.Null(Host.Find("HomeCherry"));
		// Three loads of the first screen mark the tutorial as done, so the next opening shows
		// neither the question mark nor a grown home stick.
		Run("load first", "load first", "load first");
		Assert.DoesNotContain("QuestionMark", Run("wait 3", "show"));
		Run("wait 4");
		Assert.Equal(0f, Host.Find("HomeStick").GetComponent<Bridge>().GetLength());
		Assert.InRange(Character().position.x, -11f, -10f);
	}

	[Fact]
	public void RoundLandsThenFallsIntoTheWater()
	{
		host.Start();
		ToMain();
		Assert.Contains("Mode: C H E R R Y", Show());
		Assert.Contains("quit", Run("key Escape"));
		// The next ground is captured before landing, because Ahead is measured from the character
		// and shifts once it walks.
		GameObject next = Ahead()[1];
		Stick(Reach(1));
		Assert.Contains("Score: 1", Show());
		// The character stops within the next ground's span, between its left edge and its right
		// edge.
		Assert.InRange(Character().position.x, next.transform.position.x - next.transform.localScale.x, next.transform.position.x);
		Assert.InRange(Character().position.y - next.transform.position.y, -0.05f, 0.05f);
		// A zero-length stick drops the character into the water, well below y -30.
		Run("press", "release", "wait 6");
		Assert.True(Character().position.y < -30f);
		string over = Show();
		Assert.Contains("GameOverTitle: GAME OVER", over);
		Assert.Contains("BestScore: 1", over);
		// The best score of 1 belongs to Cherry mode only. The Cash mode screen still shows 0.
		Assert.Contains("Best Score: 0", Run("click Home", "wait 3", "click Play", "wait 2", "click PlayCash", "wait 3", "show"));
	}

	[Fact]
	public void GroundIsStoodOnFromAboveNotTouchedOnItsSide()
	{
		host.Start();
		ToMain();
		Assert.True(Ahead()[0].GetComponent<Grounds>().CharacterStayNow());
		Grounds next = Ahead()[1].GetComponent<Grounds>();
		Transform face = next.transform;
		// Its box against the ground's left face, its feet below the top, above the front collider.
		Character().position = new Vector3(face.position.x - face.localScale.x - 0.15f, face.position.y - 0.6f, Character().position.z);
		// One frame lets the contact checks run.
		host.Wait(Host.FrameSeconds);
		// A side touch must neither count as standing nor mark the ground as the one fallen from.
		Assert.False(next.CharacterStayNow());
		Assert.NotEqual(next.GetIndex(), GameManger.manager.nFalledGround);
	}

	[Fact]
	public void CherryFallsOnItsGroundAndCountsAtTheLanding()
	{
		// Start edge at -12, with a cherry above the ground that ends at 0 and a third ground at
		// 12.
		SaveLayout(true, -12f, 0f, 12f);
		host.Start();
		ToMain();
		// After a second the cherry has dropped to rest near the ground's top at y -10.
		Run("wait 1");
		GameObject cherry = Engine.Objects.First(g => g.activeInHierarchy && g.GetComponent<Cherry>() != null);
		Assert.True(cherry.GetComponent<SpriteRenderer>().enabled);
		Assert.InRange(cherry.transform.position.y, -10f, -8f);
		Stick(Reach(1));
		// The cherry is counted only once the character lands on its ground.
		Assert.Equal(1, GAME_UserInfos.NumberCherries);
		Assert.Contains("Cherries: 1", Show());
	}

	[Fact]
	public void TrainingPlaysTheCourseWithItsTargets()
	{
		StartTraining();
		Assert.NotNull(Host.Find("StickTarget"));
		// marker records whether a G_Target appeared at any landing, since targets come and go as
		// the course advances.
		bool marker = false;
		Train(() =>
		{
			marker |= Host.Find("G_Target") != null;
			return GAME_UserInfos.bTrainMode == 1;
		});
		Assert.True(marker);
		Assert.Equal(0, GAME_UserInfos.bTrainMode);
		// Completing the course clears the training flag and turns the 7 left after paying into
		// 11.
		Assert.Equal(11, GAME_UserInfos.NumberCherries);
		Assert.Contains("CongratulationsText: Training complete!", Show());
	}

	[Fact]
	public void TrainingStickPastEveryGroundSlotStillFallsIntoTheWater()
	{
		StartTraining();
		// A 12-second hold grows a stick of about 180, past every ground, yet the round still ends
		// in the water.
		Assert.Contains("GameOverTitle: GAME OVER", Run("press", "wait 12", "release", "wait 30", "show"));
	}

	[Fact]
	public void TrainingCherriesAreTakenBackOnceAtTheGameOver()
	{
		StartTraining();
		// Trains only until the first cherry is earned, 7 to 8.
		Train(() => GAME_UserInfos.NumberCherries == 7);
		Assert.Equal(8, GAME_UserInfos.NumberCherries);
		// The death takes the cherry earned in training back, 8 to 7.
		Assert.Contains("Cherries: 7", Run("press", "release", "wait 6", "show"));
		Assert.Equal(7, GAME_UserInfos.NumberCherries);
		// Continue costs 5, leaving 2. The second death takes nothing more back, because the
		// training cherries were already returned.
		Assert.Contains("Cherries: 2", Run("click Continue", "wait 3", "press", "release", "wait 6", "show"));
		Assert.Equal(2, GAME_UserInfos.NumberCherries);
	}

	[Fact]
	public void CashModeTimerEndsTheRunAtZero()
	{
		host.Start();
		ToMain("PlayCash");
		Assert.Contains("Mode: C A S H", Show());
		UILabel seconds = Host.Find("Seconds").GetComponent<UILabel>();
		int left = int.Parse(seconds.text);
		// The countdown starts between 50 and 59 seconds. After 10 s it has fallen by 10, give or
		// take one.
		Assert.InRange(left, 50, 59);
		Run("wait 10");
		Assert.InRange(int.Parse(seconds.text), left - 11, left - 9);
		// Fifty more seconds run the clock out, zero every field and end the run.
		string end = Run("wait 50", "show");
		Assert.Contains("Minutes: 00", end);
		Assert.Contains("Seconds: 00", end);
		Assert.Contains("Hundredths: 00", end);
		Assert.Contains("GameOverTitle: GAME OVER", end);
	}

	[Fact]
	public void CashModeTimeUpJustAfterALandingEndsTheRun()
	{
		host.Start();
		ToMain("PlayCash");
		Run("press");
		host.Wait(Reach(1) / 15f - 2f / 30f);
		Run("release");
		// Waits up to 150 frames for the landing to write a saved run, which marks that the
		// landing has been counted.
		for (int i = 0; i < 150 && GAME_Status.ReadInfos() == null; i++)
			host.Wait(Host.FrameSeconds);
		// Puts the elapsed time 0.05 s short of the limit, so time runs out just after the
		// landing. "click No" closes the dialog shown then.
		GAME_Status.secondsForHard = GAME_UserInfos.NumSecondsForCompetition - 0.05f;
		string end = Run("wait 3", "click No", "wait 3", "show");
		Assert.Contains("Score: 1", end);
		Assert.Contains("Seconds: 00", end);
		Assert.Contains("GameOverTitle: GAME OVER", end);
	}

	[Fact]
	public void RunIsResumedAfterALandingAndAfterARestart()
	{
		host.Start();
		ToMain();
		Stick(Reach(1));
		// The grounds' x positions are recorded so both resumes can be compared against them.
		float[] layout = Ahead().Select(g => g.transform.position.x).ToArray();
		Assert.Contains("Score: 1", Run("load main", "wait 2", "show"));
		Assert.Equal(layout, Ahead().Select(g => g.transform.position.x).ToArray());

		// The engine and the session are cleared to act as a fresh app start. Only the saved run
		// carries the layout and score over.
		Engine.Reset();
		ResetSession();
		host.Start();
		ToMain();
		Assert.Contains("Score: 1", Show());
		Assert.Equal(layout, Ahead().Select(g => g.transform.position.x).ToArray());

		Run("press", "release", "wait 6");
		// After a death, reloading shows the game over instead of resuming.
		Assert.True(GAME_Status.IsDeath);
		Assert.Contains("GameOverTitle: GAME OVER", Run("load main", "wait 3", "show"));
	}

	[Fact]
	public void RunIsResumedStandingOnAGroundBelowTheStartLine()
	{
		SaveLayout(false, 4f, 20f, 32f);
		TotalInfo low = GAME_Status.ReadInfos();
		// The start ground and the character are lowered to -11.5, below the usual -10. An x of
		// 1.9 lies inside that 8-wide ground ending at 4.
		low.bInfos[0].y = low.characterPosY = -11.5f;
		low.characterPosX = 1.9f;
		GAME_Status.SaveBridges(low);
		host.Start();
		ToMain();
		Assert.Equal(-11.5f, Character().position.y, 2);
	}

	[Fact]
	public void LandingScoresOneForTheNextGroundAndMoreForSkipping()
	{
		// A longer stick limit lets the stick reach two grounds ahead.
		GAME_UserInfos.StickLength = 20;
		SaveLayout(false, -12f, 0f, 12f, 24f);
		host.Start();
		ToMain();
		Stick(Reach(1));
		Assert.Contains("Score: 1", Show());
		Assert.Equal(1, GAME_Status.ReadInfos().score);
		Stick(Reach(2));
		// Skipping one ground adds 3, so the score goes from 1 to 4. The saved run stores the same
		// score.
		Assert.Contains("Score: 4", Show());
		Assert.Equal(4, GAME_Status.ReadInfos().score);
	}

	[Fact]
	public void SavedRunIsKeptPerModeAndPerAccount()
	{
		GAME_UserInfos.UserID = 5;
		GAME_UserInfos.playmode = GAME_Status.HardMode;
		SaveLayout(false, -12f, 0f, 12f);
		// The run was saved under Cherry mode while the player is in Cash mode, so nothing is
		// read.
		Assert.Null(GAME_Status.ReadInfos());
		GAME_Status.SavedPlayMode = GAME_Status.HardMode;
		GAME_Status.SaveBridges(new TotalInfo { score = 9 });
		GAME_Status.SecondsTimeDuringHard = 12f;
		Assert.Equal(9, GAME_Status.ReadInfos().score);
		// A save stamps the current UserID into prevUserID.
		Assert.Equal(5L, GAME_Status.ReadInfos().prevUserID);
		// Clearing the Cash save also zeroes its elapsed time. The Cherry save stays and is read
		// once the mode switches back.
		GAME_Status.RemoveSaveInfos();
		Assert.Null(GAME_Status.ReadInfos());
		Assert.Equal(0f, GAME_Status.SecondsTimeDuringHard);
		GAME_UserInfos.playmode = GAME_Status.EasyMode;
		Assert.Equal(-12f, GAME_Status.ReadInfos().bInfos[0].x);

		GAME_UserInfos.UserID = 6;
		host.Start();
		ToMain();
		// Another account does not get user 5's run: no ground stands at 12.
		Assert.DoesNotContain(Ahead(), g => g.transform.position.x == 12f);
		GAME_Status.RemoveAllSaveInfos();
		Assert.Null(GAME_Status.ReadInfos());
	}

	[Fact]
	public void UserInfosFollowThePlayMode()
	{
		GAME_UserInfos.playmode = GAME_Status.EasyMode;
		GAME_UserInfos.BestScore = 3;
		GAME_UserInfos.CompetitionScore = 2;
		GAME_UserInfos.PostedEasyBestScore = 1;
		GAME_UserInfos.PostedHardCompetitionScore = 4;
		// The player values read and write the current mode's fields. In Cherry mode, play costs 5
		// and the posted Cash competition score is hidden.
		Assert.Equal(5, GAME_UserInfos.NumCherriesForPlay);
		Assert.Equal(1, GAME_UserInfos.PostedBestScore);
		Assert.Equal(0, GAME_UserInfos.PostedCompetitionScore);
		GAME_UserInfos.playmode = GAME_Status.HardMode;
		Assert.Equal(0, GAME_UserInfos.BestScore);
		Assert.Equal(0, GAME_UserInfos.CompetitionScore);
		Assert.Equal(0, GAME_UserInfos.PostedBestScore);
		Assert.Equal(4, GAME_UserInfos.PostedCompetitionScore);
		Assert.Equal(GAME_UserInfos.NumCherriesToPlayHard, GAME_UserInfos.NumCherriesForPlay);
		// In Cash mode, setting BestScore writes only the Hard value and leaves the Easy value of
		// 3 alone.
		GAME_UserInfos.BestScore = 8;
		Assert.Equal(3, GAME_UserInfos.EasyBestScore);
		Assert.Equal(8, GAME_UserInfos.HardBestScore);
		Assert.Equal(2, GAME_UserInfos.EasyCompetitionScore);
	}
}
