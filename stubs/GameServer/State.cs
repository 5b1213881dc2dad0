// Stand-in for the game's web server: the accounts, scores and competition, kept in memory, and
// the answer of each Service.svc method.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;

namespace GameServer
{
	/// <summary>One player's account. Index 0 of the score arrays is easy (Cherry) mode, 1 hard (Cash).</summary>
	class Account
	{
		public long Id;
		public string DeviceUid;
		public int DeviceId;
		public string Nickname;
		public string Paypal = string.Empty;
		public bool NeedPaypal;
		public int[] Best = new int[2];
		public DateTime[] BestTime = new DateTime[2];
		public int CptNumber;
		public int[] Cpt = new int[2];
		public DateTime[] CptTime = new DateTime[2];
		public int NumberCherries, WhiteCharacter, AlreadyReviewed, NumberPosted, SecondsPlayed, PressedSocial;
		public bool NoAds;
		public float StickLength, PurchasedMoney;
	}

	/// <summary>
	/// The server's state: accounts and the settings, which the admin calls change.
	/// </summary>
	class State
	{
		const string TimeFormat = "yyyy-MM-dd HH:mm:ss";

		readonly Settings settings;
		readonly string ownUrl;
		readonly Dictionary<long, Account> accounts = new Dictionary<long, Account>();
		long lastId;

		public State(Settings settings, string ownUrl)
		{
			this.settings = settings;
			this.ownUrl = ownUrl;
		}

		string SubUrl { get { return string.IsNullOrEmpty(settings.SubServerUrl) ? ownUrl : settings.SubServerUrl; } }
		bool Running { get { return DateTime.Now < settings.CompetitionEnd; } }
		/// <summary>The competition number, negative once it has ended.</summary>
		int CptNumber { get { return Running ? settings.CompetitionNumber : -settings.CompetitionNumber; } }

		/// <summary>
		/// Answers a Service.svc method: an object to send as JSON, a string to send as text, or
		/// null for an unknown method.
		/// </summary>
		public object Handle(string method, NameValueCollection q)
		{
			switch (method)
			{
				case "SignUp": return SignUp(q);
				case "SignIn": return SignIn(q);
				case "PostNewScore": return PostNewScore(q);
				case "GetLeaderBoards": return Leaderboards(1);
				case "GetLeaderBoardsForEasy": return Leaderboards(0);
				case "InputNicknameAndPaypal": return InputNicknameAndPaypal(q);
				case "GetCptInfosForMan": return CptInfos();
				case "SaveCptInfosForMan": return SaveCptInfos(q);
				case "GetAllowVersions": return AllowVersions();
				case "UpgradeVersions": return UpgradeVersions(q);
				case "GetReasonMainServerBlock": return ReasonMainServerBlock(q);
			}
			return null;
		}

		object SignUp(NameValueCollection q)
		{
			int deviceId = Int(q["deviceID"], -1);
			bool available = Int(q["version"], 0) >= settings.AllowedVersion(deviceId);
			Dictionary<string, object> ret = SettingsReply(available);
			if (available)
			{
				Account a = NewAccount(++lastId, deviceId);
				a.DeviceUid = q["strDeviceUID"];
				ret["userInfo"] = new
				{
					userID = a.Id, nickname = a.Nickname, needInputNickname = true, needInputPaypal = a.NeedPaypal,
					paypal = a.Paypal, hardBestScore = a.Best[1], easyBestScore = a.Best[0], noAds = a.NoAds,
					lengthStick = a.StickLength, NumberCherries = a.NumberCherries, purcharsedMoney = a.PurchasedMoney,
				};
			}
			return ret;
		}

		object SignIn(NameValueCollection q)
		{
			Account a = Find(q["userid"]);
			if (a == null)
				return new { bSuccess = false };
			if (Bool(q["ItemChanged"]))
			{
				a.NumberCherries = Int(q["NumberCherries"], a.NumberCherries);
				a.AlreadyReviewed = Int(q["AlreadyReviewed"], a.AlreadyReviewed);
				a.NoAds = Bool(q["NoAds"]);
				a.WhiteCharacter = Int(q["WhiteCharacter"], a.WhiteCharacter);
				a.StickLength = Float(q["StickLength"], a.StickLength);
				a.PurchasedMoney = Float(q["purcharsedMoney"], a.PurchasedMoney);
				a.NumberPosted = Int(q["NumberPosted"], a.NumberPosted);
				a.SecondsPlayed = Int(q["pt"], a.SecondsPlayed);
				a.PressedSocial = Int(q["psS"], a.PressedSocial);
			}
			Dictionary<string, object> ret = SettingsReply(Int(q["versionID"], 0) >= settings.AllowedVersion(a.DeviceId));
			ret["bNeedInputPaypal"] = a.NeedPaypal;
			ret["bNeedUsername"] = a.Nickname == settings.NoneName;
			ret["username"] = a.Nickname;
			ret["plusCherries"] = 0;
			return ret;
		}

		object PostNewScore(NameValueCollection q)
		{
			int mode = Bool(q["PlayMode"]) ? 0 : 1;
			Account a = Find(q["userID"]);
			if (a == null)
				return new { PlayMode = mode == 0, bestScore = 0, cptScore = 0, bNeedInputNickname = false };
			int score = Int(q["newScore"], 0);
			if (Bool(q["BestAlso"]) && score > a.Best[mode])
			{
				a.Best[mode] = score;
				a.BestTime[mode] = DateTime.Now;
			}
			if (Running)
			{
				if (a.CptNumber != settings.CompetitionNumber)
				{
					a.CptNumber = settings.CompetitionNumber;
					a.Cpt = new int[2];
				}
				if (score > a.Cpt[mode])
				{
					a.Cpt[mode] = score;
					a.CptTime[mode] = DateTime.Now;
				}
			}
			return new { PlayMode = mode == 0, bestScore = a.Best[mode], cptScore = CptScore(a, mode), bNeedInputNickname = a.Nickname == settings.NoneName };
		}

		object Leaderboards(int mode)
		{
			List<Account> cpt = CptRanking(mode).ToList();
			List<Account> best = accounts.Values.Where(a => a.Best[mode] > 0)
				.OrderByDescending(a => a.Best[mode]).ThenBy(a => a.BestTime[mode]).ToList();
			return new
			{
				numCptPlayers = cpt.Count + settings.AddNumCpt,
				numStaticPlayers = best.Count + settings.AddNumStatic,
				cptNumber = CptNumber,
				strCash = mode == 0 ? settings.EasyDescription : settings.HardDescription,
				topscores = new
				{
					cptInfos = cpt.Take(settings.TopCount).Select(a => Entry(a, a.Cpt[mode], a.CptTime[mode])).ToList(),
					staticInfos = best.Take(settings.TopCount).Select(a => Entry(a, a.Best[mode], a.BestTime[mode])).ToList(),
				},
			};
		}

		object InputNicknameAndPaypal(NameValueCollection q)
		{
			Account a = Find(q["userID"]);
			string nickname = (q["nickname"] ?? string.Empty).Trim();
			string paypal = (q["paypal"] ?? string.Empty).Trim();
			if (a == null || nickname.Length == 0 || nickname == settings.NoneName
				|| accounts.Values.Any(o => o != a && string.Equals(o.Nickname, nickname, StringComparison.OrdinalIgnoreCase)))
				return new { nRet = 0 };
			a.Nickname = nickname;
			if (paypal.Length == 0)
				return new { nRet = 1 };
			a.Paypal = paypal;
			a.NeedPaypal = false;
			return new { nRet = 2 };
		}

		object CptInfos()
		{
			return new
			{
				addNumCpt = settings.AddNumCpt,
				addNumStatic = settings.AddNumStatic,
				endTime = settings.CompetitionEnd.ToString(TimeFormat, CultureInfo.InvariantCulture),
				cptEasyDescription = settings.EasyDescription,
				cptDescription = settings.HardDescription,
				subServerUrl = SubUrl,
			};
		}

		/// <summary>
		/// Keeps the admin's settings. A save after the competition has ended starts the next one,
		/// and each mode's winner of the ended one is asked for a PayPal address.
		/// </summary>
		object SaveCptInfos(NameValueCollection q)
		{
			if (!Running)
			{
				for (int mode = 0; mode < 2; mode++)
				{
					Account winner = CptRanking(mode).FirstOrDefault();
					if (winner != null && winner.Paypal.Length == 0)
						winner.NeedPaypal = true;
				}
				settings.CompetitionNumber++;
			}
			settings.AddNumCpt = Int(q["addNumCpt"], settings.AddNumCpt);
			settings.AddNumStatic = Int(q["addNumStatic"], settings.AddNumStatic);
			settings.HardDescription = q["hardCptDescription"] ?? settings.HardDescription;
			settings.EasyDescription = q["easyCptDescription"] ?? settings.EasyDescription;
			DateTime end;
			if (DateTime.TryParse(q["endTime"], out end))
				settings.CompetitionEnd = end;
			if (!string.IsNullOrEmpty(q["subServerUrl"]))
				settings.SubServerUrl = q["subServerUrl"];
			return CptInfos();
		}

		object AllowVersions()
		{
			Dictionary<string, int> v = settings.AllowedVersions;
			return new { ios = v["ios"], google = v["google"], amazone = v["amazone"], mobango = v["mobango"], yandex = v["yandex"], opera = v["opera"] };
		}

		object UpgradeVersions(NameValueCollection q)
		{
			foreach (string store in settings.AllowedVersions.Keys.ToList())
				settings.AllowedVersions[store] = Int(q[store], settings.AllowedVersions[store]);
			return AllowVersions();
		}

		/// <summary>
		/// The sub server's answer, "id|text": 1 with this server's address when the game asked with
		/// another main server, else 0.
		/// </summary>
		string ReasonMainServerBlock(NameValueCollection q)
		{
			if (!string.Equals((q["mainServerUrl"] ?? string.Empty).TrimEnd('/'), ownUrl, StringComparison.OrdinalIgnoreCase))
				return "1|" + ownUrl;
			return "0|";
		}

		Dictionary<string, object> SettingsReply(bool availableVersion)
		{
			Settings s = settings;
			return new Dictionary<string, object>
			{
				{ "bSuccess", true }, { "AvailableVersion", availableVersion },
				{ "cptInfo", new { numberCpt = CptNumber, strEasyCpt = s.EasyDescription, strHardCpt = s.HardDescription,
					remainSeconds = Running ? (int)(s.CompetitionEnd - DateTime.Now).TotalSeconds : 0 } },
				{ "subServerUrl", SubUrl },
				{ "nCherriesForPost", s.CherriesForPost }, { "nCherriesForVideo", s.CherriesForVideo },
				{ "nSecondsForRepost", s.SecondsForRepost }, { "nCherriesForReview", s.CherriesForReview },
				{ "nCherriesForContinue", s.CherriesForContinue }, { "bMustDo", s.MustDo }, { "bShowBanner", s.ShowBanner },
				{ "nP1", s.CherriesP1 }, { "nP2", s.CherriesP2 }, { "nP3", s.CherriesP3 }, { "nP4", s.CherriesP4 },
				{ "nCS1", s.PriceStick1 }, { "nCS10", s.PriceStick10 }, { "nCC", s.PriceCharacter }, { "nCA", s.PriceNoAds },
				{ "urlGoogle", s.UrlGoogle }, { "urlIOS", s.UrlIOS },
				{ "nCycleInterstBegin", s.CycleInterstBegin }, { "nCycleInterstEnd", s.CycleInterstEnd },
				{ "nSecondsForCompetition", s.SecondsForCompetition }, { "nCycleSignIn", s.CycleSignIn },
			};
		}

		Account NewAccount(long id, int deviceId)
		{
			Account a = new Account { Id = id, DeviceId = deviceId, Nickname = settings.NoneName,
				NumberCherries = settings.StartCherries, StickLength = settings.StartStickLength };
			accounts[id] = a;
			return a;
		}

		/// <summary>
		/// The account of a positive id. The stand-in keeps nothing across starts, so an id it has
		/// not seen gets a fresh account (of an unknown device) rather than a failure.
		/// </summary>
		Account Find(string userId)
		{
			long id;
			Account a;
			if (!long.TryParse(userId, out id) || id <= 0)
				return null;
			if (accounts.TryGetValue(id, out a))
				return a;
			lastId = Math.Max(lastId, id);
			return NewAccount(id, -1);
		}

		/// <summary>The players of the running competition in a mode, best first, the earlier first on a tie.</summary>
		IEnumerable<Account> CptRanking(int mode)
		{
			return accounts.Values.Where(a => CptScore(a, mode) > 0).OrderByDescending(a => a.Cpt[mode]).ThenBy(a => a.CptTime[mode]);
		}

		int CptScore(Account a, int mode)
		{
			return a.CptNumber == settings.CompetitionNumber ? a.Cpt[mode] : 0;
		}

		static object Entry(Account a, int score, DateTime time)
		{
			return new { username = a.Nickname, score = score, deviceID = a.DeviceId,
				updatedtime = time.ToString(TimeFormat, CultureInfo.InvariantCulture), paypal = a.Paypal };
		}

		static int Int(string s, int def)
		{
			int n;
			return int.TryParse(s, out n) ? n : def;
		}

		static float Float(string s, float def)
		{
			float f;
			if (float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out f) || float.TryParse(s, out f))
				return f;
			return def;
		}

		static bool Bool(string s)
		{
			return s == "1" || string.Equals(s, "true", StringComparison.OrdinalIgnoreCase);
		}
	}
}
