// Stand-in for the game's web server: the server's settings in one place, with plain defaults.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
	/// <summary>
	/// What the server sends the game at sign-in and sign-up, and what the admin screen edits
	/// (competition, added player counts, allowed versions).
	/// </summary>
	class Settings
	{
		// Prices and rewards, in cherries.
		public int CherriesForPost = 10;
		public int CherriesForVideo = 5;
		public int CherriesForReview = 20;
		public int CherriesForContinue = 5;
		public int CherriesP1 = 100, CherriesP2 = 300, CherriesP3 = 700, CherriesP4 = 1500;
		public int PriceStick1 = 50, PriceStick10 = 400, PriceCharacter = 200, PriceNoAds = 300;

		// Cycles (in plays) and seconds.
		public int SecondsForRepost = 3600;
		public int SecondsForCompetition = 60;
		public int CycleInterstBegin = 5;
		public int CycleInterstEnd = 3;
		public int CycleSignIn = 5;
		public int MustDo = 1;
		public bool ShowBanner = true;
		public string UrlGoogle = string.Empty;
		public string UrlIOS = string.Empty;

		// A new account: no nickname yet (the game's "none" name), cherries and stick length.
		public string NoneName = "noname";
		public int StartCherries = 0;
		public float StartStickLength = 10f;

		// Lowest version allowed per store, and the store of each device id (below 100: ios).
		public Dictionary<string, int> AllowedVersions = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase)
		{
			{ "ios", 0 }, { "google", 0 }, { "amazone", 0 }, { "mobango", 0 }, { "yandex", 0 }, { "opera", 0 },
		};
		public Dictionary<int, string> DeviceStores = new Dictionary<int, string>
		{
			{ 100, "google" }, { 101, "amazone" }, { 102, "mobango" }, { 103, "yandex" }, { 104, "opera" },
		};

		// The competition: number, descriptions per mode, end, and the player counts the admin adds.
		public int CompetitionNumber = 1;
		public string EasyDescription = "Cherry mode competition";
		public string HardDescription = "Cash mode competition";
		public DateTime CompetitionEnd = DateTime.Now.AddDays(7);
		public int AddNumCpt = 0;
		public int AddNumStatic = 0;
		public int TopCount = 100;

		// The sub server's address (null: this server's own address).
		public string SubServerUrl = null;

		/// <summary>
		/// The lowest version allowed on the store of this device; for a device of no known store,
		/// the highest of them.
		/// </summary>
		public int AllowedVersion(int deviceId)
		{
			string store;
			if (deviceId >= 0 && deviceId < 100)
				store = "ios";
			else if (!DeviceStores.TryGetValue(deviceId, out store))
				return AllowedVersions.Values.Max();
			return AllowedVersions[store];
		}
	}
}
