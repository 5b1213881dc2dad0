// Stands in for the Unity engine: Application (level loading through the host, quit/URL/screenshot
// reported to it, the device language and network) and SystemInfo.
using System;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
	public enum SystemLanguage
	{
		Chinese, ChineseSimplified, ChineseTraditional, English, French, German, Italian, Japanese, Korean, Russian, Spanish
	}

	public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		/// <summary>The named scene opens at the end of this frame; objects kept by DontDestroyOnLoad live on.</summary>
		public static void LoadLevel(string name)
		{
			Engine.pendingLoad = name;
		}

		public static void Quit()
		{
			Engine.Tell("quit");
		}

		public static void OpenURL(string url)
		{
			Engine.Tell("open " + url);
		}

		public static void CaptureScreenshot(string filename)
		{
			Engine.Tell("screenshot " + filename);
		}

		/// <summary>From the machine's LANG (de_DE.UTF-8 gives German); English otherwise.</summary>
		public static SystemLanguage systemLanguage
		{
			get
			{
				string lang = Environment.GetEnvironmentVariable("LANG") ?? "";
				switch (lang.Length >= 2 ? lang.Substring(0, 2).ToLowerInvariant() : "")
				{
					case "de": return SystemLanguage.German;
					case "fr": return SystemLanguage.French;
					case "es": return SystemLanguage.Spanish;
					case "it": return SystemLanguage.Italian;
					case "ru": return SystemLanguage.Russian;
					case "ja": return SystemLanguage.Japanese;
					case "ko": return SystemLanguage.Korean;
					case "zh": return SystemLanguage.ChineseSimplified;
					default: return SystemLanguage.English;
				}
			}
		}

		public static NetworkReachability internetReachability
		{
			get { return Engine.Online ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable; }
		}
	}

	public static class SystemInfo
	{
		/// <summary>$UNITY_DEVICE_ID if set, else a hash of the machine's name: the same on every start.</summary>
		public static string deviceUniqueIdentifier
		{
			get
			{
				string id = Environment.GetEnvironmentVariable("UNITY_DEVICE_ID");
				if (!string.IsNullOrEmpty(id)) return id;
				byte[] hash = SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName));
				return Convert.ToHexString(hash).ToLowerInvariant();
			}
		}
	}
}
