/*
 * Loads competition settings, allowed versions and two leaderboards through GAME_Services
 * coroutines started in Start. The results come back through the static RecieveEvents handlers,
 * which fill the fields that OnGUI draws and edits on every frame. Each button sends the current
 * field values back to GAME_Services. Numeric fields keep their last valid value through ToInt.
 * Leaderboards are sorted as they arrive and stored as easy or hard according to the mode flag.
 */
using System;
using UnityEngine;

/// <summary>
/// Admin screen that loads competition settings, allowed versions and both leaderboards on start,
/// lets them be edited in OnGUI, and saves the settings, or the versions, when their button is
/// pressed.
/// </summary>
public class CreateNewCpt : MonoBehaviour
{
	private int addCptNumPlayer;

	private int addStaticNumPlayer;

	private DateTime cptEndTime;

	private Leaderboards ldsInfoEasy;

	private Leaderboards ldsInfoHard;

	private string cptCashEasy = "Not recieved";

	private string cptCashHard = "Not recieved";

	private string subServerUrl = string.Empty;

	private string strButton = "change";

	private int iosVersion = -1;

	private int googleVersion = -1;

	private int amazoneVersion = -1;

	private int mobangoVersion = -1;

	private int yandexVersion = -1;

	private int operaVersion = -1;

	private void Awake()
	{
		// Awake runs before Start, so the handlers are in place before any request coroutine
		// begins.
		RecieveEvents.onRecieveCptInfosForMan += onRecieveCptInfosForMan;
		RecieveEvents.onRecieveAllowVersions += onRecieveAllowVersions;
		RecieveEvents.onRecieveLeaderboards += onRecieveLeaderboards;
	}

	private void OnDestroy()
	{
		// Removing the handlers keeps the static events from calling into this object after it is
		// destroyed.
		RecieveEvents.onRecieveCptInfosForMan -= onRecieveCptInfosForMan;
		RecieveEvents.onRecieveAllowVersions -= onRecieveAllowVersions;
		RecieveEvents.onRecieveLeaderboards -= onRecieveLeaderboards;
	}

	private void Start()
	{
		StartCoroutine(GAME_Services.GetCptInfosForMan());
		StartCoroutine(GAME_Services.GetAllowVersions());
		// true fills ldsInfoEasy and false fills ldsInfoHard (see onRecieveLeaderboards).
		StartCoroutine(GAME_Services.GetLeaderboardInfo(true));
		StartCoroutine(GAME_Services.GetLeaderboardInfo(false));
	}

	private void onRecieveCptInfosForMan(int nError, CptInfosForMan cptInfo)
	{
		if (nError == (int)ws_error.NONE)
		{
			addCptNumPlayer = cptInfo.addNumCpt;
			addStaticNumPlayer = cptInfo.addNumStatic;
			// Convert.ToDateTime gives DateTime.MinValue for a null string and throws
			// FormatException for text it cannot parse.
			cptEndTime = Convert.ToDateTime(cptInfo.endTime);
			// The label reads "Create New Cpt" only when both descriptions are null, and "change"
			// otherwise.
			if (cptInfo.cptEasyDescription == null && cptInfo.cptDescription == null)
			{
				strButton = "Create New Cpt";
			}
			else
			{
				strButton = "change";
			}
			// A null description is shown as "no info", so the text areas always get a non-null
			// string.
			if (cptInfo.cptEasyDescription == null)
			{
				cptCashEasy = "no info";
			}
			else
			{
				cptCashEasy = cptInfo.cptEasyDescription;
			}
			if (cptInfo.cptDescription == null)
			{
				cptCashHard = "no info";
			}
			else
			{
				cptCashHard = cptInfo.cptDescription;
			}
			if (cptCashHard == null)
			{
				cptCashHard = string.Empty;
			}
			subServerUrl = cptInfo.subServerUrl;
		}
	}

	private void onRecieveAllowVersions(int nError, AllowVersions allowVersions)
	{
		if (nError == (int)ws_error.NONE)
		{
			iosVersion = allowVersions.ios;
			googleVersion = allowVersions.google;
			amazoneVersion = allowVersions.amazone;
			mobangoVersion = allowVersions.mobango;
			yandexVersion = allowVersions.yandex;
			operaVersion = allowVersions.opera;
		}
	}

	private void onRecieveSaveCptInfosForMan(int nError, int nRet)
	{
		if (nError == (int)ws_error.NONE)
		{
		}
	}

	public void onRecieveLeaderboards(int nError, Leaderboards lds, bool bPlayMode)
	{
		if (nError == (int)ws_error.NONE)
		{
			// The flag picks the slot, and the board is sorted before OnGUI next reads it.
			if (bPlayMode)
			{
				ldsInfoEasy = lds;
				SortLeaderboard(ref ldsInfoEasy);
			}
			else
			{
				ldsInfoHard = lds;
				SortLeaderboard(ref ldsInfoHard);
			}
		}
	}

	private void Update()
	{
	}

	private void OnGUI()
	{
		// Each description area accepts at most 200 characters.
		cptCashEasy = GUI.TextArea(new Rect(70f, 10f, 200f, 100f), cptCashEasy, 200);
		cptCashHard = GUI.TextArea(new Rect(330f, 10f, 200f, 100f), cptCashHard, 200);
		// If the user clears the field, ToInt gets "" and keeps the old number, so the field shows
		// that number again on the next frame.
		addCptNumPlayer = ToInt(GUI.TextField(new Rect(90f, 150f, 200f, 30f), addCptNumPlayer.ToString(), 25), addCptNumPlayer);
		addStaticNumPlayer = ToInt(GUI.TextField(new Rect(90f, 200f, 200f, 30f), addStaticNumPlayer.ToString(), 25), addStaticNumPlayer);
		DateTime endTime;
		// Text that does not parse leaves cptEndTime unchanged. The field is rebuilt from
		// cptEndTime.ToString() on every frame, so an edit that passes through an unparseable
		// state is undone. The field is capped at 25 characters.
		if (DateTime.TryParse(GUI.TextField(new Rect(90f, 250f, 200f, 30f), cptEndTime.ToString(), 25), out endTime))
		{
			cptEndTime = endTime;
		}
		subServerUrl = GUI.TextField(new Rect(90f, 280f, 200f, 30f), subServerUrl);
		GUI.Label(new Rect(10f, 10f, 100f, 20f), "EasyCash:");
		GUI.Label(new Rect(10f, 150f, 100f, 40f), "Competition\nAdd Players:");
		GUI.Label(new Rect(10f, 200f, 100f, 40f), "Static\nAdd Players:");
		GUI.Label(new Rect(10f, 250f, 100f, 40f), "End Time:");
		GUI.Label(new Rect(10f, 280f, 100f, 40f), "SubServerUrl:");
		if (GUI.Button(new Rect(300f, 250f, 100f, 50f), strButton))
		{
			// The hard text is passed before the easy text.
			StartCoroutine(GAME_Services.SaveCptInfosForMan(addCptNumPlayer, addStaticNumPlayer, cptCashHard, cptCashEasy, cptEndTime, subServerUrl));
		}
		GUI.Label(new Rect(550f, 10f, 100f, 20f), "iOS:");
		iosVersion = ToInt(GUI.TextField(new Rect(650f, 10f, 100f, 30f), iosVersion.ToString(), 25), iosVersion);
		GUI.Label(new Rect(550f, 50f, 100f, 20f), "Google:");
		googleVersion = ToInt(GUI.TextField(new Rect(650f, 50f, 100f, 30f), googleVersion.ToString(), 25), googleVersion);
		GUI.Label(new Rect(550f, 90f, 100f, 20f), "Amazon:");
		amazoneVersion = ToInt(GUI.TextField(new Rect(650f, 90f, 100f, 30f), amazoneVersion.ToString(), 25), amazoneVersion);
		GUI.Label(new Rect(550f, 130f, 100f, 20f), "Mobango:");
		mobangoVersion = ToInt(GUI.TextField(new Rect(650f, 130f, 100f, 30f), mobangoVersion.ToString(), 25), mobangoVersion);
		GUI.Label(new Rect(550f, 170f, 100f, 20f), "Yandex:");
		yandexVersion = ToInt(GUI.TextField(new Rect(650f, 170f, 100f, 30f), yandexVersion.ToString(), 25), yandexVersion);
		GUI.Label(new Rect(550f, 210f, 100f, 20f), "Opera:");
		operaVersion = ToInt(GUI.TextField(new Rect(650f, 210f, 100f, 30f), operaVersion.ToString(), 25), operaVersion);
		if (GUI.Button(new Rect(650f, 250f, 100f, 50f), "Upgrade Versions"))
		{
			// Yandex and Opera are passed in the reverse of their on-screen order.
			StartCoroutine(GAME_Services.UpgradeVersions(iosVersion, googleVersion, amazoneVersion, mobangoVersion, operaVersion, yandexVersion));
		}
		// The easy board is drawn at y=320 and the hard board 260 pixels lower, at y=580.
		int boardTop = 320;
		if (ldsInfoEasy != null && ldsInfoEasy.topscores != null)
		{
			// The easy board's static player count is shown to the right of its list.
			GUI.Label(new Rect(420f, boardTop, 100f, 40f), ldsInfoEasy.numStaticPlayers.ToString());
			string textEasy = string.Empty;
			for (int i = 0; i < ldsInfoEasy.topscores.cptInfos.Count; i++)
			{
				// Each row reads rank, username, score and paypal, separated by tabs, for example
				// "1\tname\t500\t\t…".
				textEasy += (i + 1) + "\t" + ldsInfoEasy.topscores.cptInfos[i].username + "\t" + ldsInfoEasy.topscores.cptInfos[i].score + "\t\t" + ldsInfoEasy.topscores.cptInfos[i].paypal + "\n";
			}
			GUI.TextArea(new Rect(10f, boardTop, 400f, 250f), textEasy);
		}
		if (ldsInfoHard != null && ldsInfoHard.topscores != null)
		{
			string textHard = string.Empty;
			for (int j = 0; j < ldsInfoHard.topscores.cptInfos.Count; j++)
			{
				textHard += (j + 1) + "\t" + ldsInfoHard.topscores.cptInfos[j].username + "\t" + ldsInfoHard.topscores.cptInfos[j].score + "\t\t" + ldsInfoHard.topscores.cptInfos[j].paypal + "\n";
			}
			GUI.TextArea(new Rect(10f, boardTop + 260, 400f, 250f), textHard);
		}
	}

	/// <summary>
	/// A field's text as a number; text that is not one yet, such as "" or "12a", keeps nOld.
	/// </summary>
	private static int ToInt(string text, int nOld)
	{
		int n;
		return int.TryParse(text, out n) ? n : nOld;
	}

	/// <summary>
	/// Sorts staticInfos and then cptInfos in place with an exchange sort. Higher scores come
	/// first, and on equal scores the earlier updatedtime comes first. result is never changed, so
	/// the method returns false.
	/// </summary>
	private bool SortLeaderboard(ref Leaderboards ldb)
	{
		bool result = false;
		if (ldb.topscores == null)
		{
			return false;
		}
		if (ldb.topscores.staticInfos.Count > 0)
		{
			for (int i = 0; i < ldb.topscores.staticInfos.Count - 1; i++)
			{
				for (int j = i + 1; j < ldb.topscores.staticInfos.Count; j++)
				{
					// A pair already in descending order is skipped. Otherwise the two are
					// swapped, unless the scores are equal and i is not later than j. Trace with
					// scores [3,5,5]: i=0,j=1 gives [5,3,5]; i=0,j=2 is a tie and is kept if the
					// first 5 is not later; i=1,j=2 gives [5,5,3].
					if (ldb.topscores.staticInfos[i].score > ldb.topscores.staticInfos[j].score)
					{
						continue;
					}
					bool bChangeTwo = true;
					// Both updatedtime strings are parsed again on every comparison.
					if (ldb.topscores.staticInfos[i].score == ldb.topscores.staticInfos[j].score && Convert.ToDateTime(ldb.topscores.staticInfos[i].updatedtime) <= Convert.ToDateTime(ldb.topscores.staticInfos[j].updatedtime))
					{
						bChangeTwo = false;
					}
					if (bChangeTwo)
					{
						PlayerInfo playerInfo = ldb.topscores.staticInfos[i];
						ldb.topscores.staticInfos[i] = ldb.topscores.staticInfos[j];
						ldb.topscores.staticInfos[j] = playerInfo;
					}
				}
			}
		}
		// The same ordering rule is applied to cptInfos, which are the entries OnGUI lists.
		if (ldb.topscores.cptInfos.Count > 0)
		{
			for (int k = 0; k < ldb.topscores.cptInfos.Count - 1; k++)
			{
				for (int l = k + 1; l < ldb.topscores.cptInfos.Count; l++)
				{
					if (ldb.topscores.cptInfos[k].score > ldb.topscores.cptInfos[l].score)
					{
						continue;
					}
					bool bChangeTwo = true;
					if (ldb.topscores.cptInfos[k].score == ldb.topscores.cptInfos[l].score && Convert.ToDateTime(ldb.topscores.cptInfos[k].updatedtime) <= Convert.ToDateTime(ldb.topscores.cptInfos[l].updatedtime))
					{
						bChangeTwo = false;
					}
					if (bChangeTwo)
					{
						PlayerInfo playerInfo = ldb.topscores.cptInfos[k];
						ldb.topscores.cptInfos[k] = ldb.topscores.cptInfos[l];
						ldb.topscores.cptInfos[l] = playerInfo;
					}
				}
			}
		}
		return result;
	}
}
