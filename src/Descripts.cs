/*
 * Supplies the text shown in dialogs, share posts and labels. Most properties check
 * MultLangDB.localeKind: when it equals LANG_KIND.LNG_NUMBER they return built-in English text,
 * otherwise they read the matching field of the LangDataInfos entry at that index. Each value is
 * computed on every read, so a locale change takes effect at the next access.
 */
using UnityEngine;

public static class Descripts
{
	/// <summary>
	/// Localized properties return whatever the table field holds, null or empty included, with no
	/// English fallback; only Str_NextPostHours falls back when the table text is empty.
	/// </summary>
	public static string Str_OK
	{
		get
		{
			// LNG_NUMBER is the case with no table lookup; any other value is used directly as an
			// array index.
			if(MultLangDB.localeKind == LANG_KIND.LNG_NUMBER)
				return "OK";
			else
				return MultLangDB.LangDataInfos[(int)MultLangDB.localeKind].lng_OK;
		}
	}
	public static string Str_Cancel
	{
		get
		{
			if(MultLangDB.localeKind == LANG_KIND.LNG_NUMBER)
				return "Cancel";
			else
				return MultLangDB.LangDataInfos[(int)MultLangDB.localeKind].lng_Cancel;
		}
	}
	
	public static string Str_Yes
	{
		get
		{
			if(MultLangDB.localeKind == LANG_KIND.LNG_NUMBER)
				return "Yes";
			else
				return MultLangDB.LangDataInfos[(int)MultLangDB.localeKind].lng_Yes;
		}
	}

	public static string Str_No
	{
		get
		{
			if(MultLangDB.localeKind == LANG_KIND.LNG_NUMBER)
				return "No";
			else
				return MultLangDB.LangDataInfos[(int)MultLangDB.localeKind].lng_No;
		}
	}
	
	public static string Str_Close
	{
		get
		{
			if(MultLangDB.localeKind == LANG_KIND.LNG_NUMBER)
				return "Close";
			else
				return MultLangDB.LangDataInfos[(int)MultLangDB.localeKind].lng_Close;
		}
	}
	

	public static string Str_CannotPostTwitter
	{
		get
		{
			if(MultLangDB.localeKind == LANG_KIND.LNG_NUMBER)
				return "Cannot post to twitter.\nCheck device settings.";
			else
				return MultLangDB.LangDataInfos[(int)MultLangDB.localeKind].lng_CannotPostTwitter;
		}
	}

	public static string Str_CannotPostFacebook
	{
		get
		{
			if(MultLangDB.localeKind == LANG_KIND.LNG_NUMBER)
				return "Cannot post to facebook.\nCheck device settings.";
			else
				return MultLangDB.LangDataInfos[(int)MultLangDB.localeKind].lng_CannotPostFacebook;
		}
	}

	public static string Str_CannotPostSinaWeibo
	{
		get
		{
			if(MultLangDB.localeKind == LANG_KIND.LNG_NUMBER)
				return "Cannot post to SinaWeibo.\nCheck device settings.";
			else
				return MultLangDB.LangDataInfos[(int)MultLangDB.localeKind].lng_CannotPostSinaWeibo;
		}
	}

	public static string Str_CannotPostTencentWeibo
	{
		get
		{
			if(MultLangDB.localeKind == LANG_KIND.LNG_NUMBER)
				return "Cannot post to TencentWeibo.\nCheck device settings.";
			else
				return MultLangDB.LangDataInfos[(int)MultLangDB.localeKind].lng_CannotPostTencentWeibo;
		}
	}

	/// <summary>
	/// Unlike the properties above, these three return fixed English text whatever the locale is.
	/// </summary>
	public static string Str_CannotPostOffline
	{
		get
		{
				return "An internet connection is required";
		}
	}
	public static string Str_NotEnoughCherry
	{
		get
		{
				return "Cherry is not enough!";
		}
	}
	public static string Str_CannotPlayHard
	{
		get
		{
				return "Unable to connect with the server.";
		}
	}
	
	/// <summary>
	/// Both post texts put a fixed title line before the sentence, so a shared post reads as the
	/// title, a newline, then the localized or English sentence.
	/// </summary>
	public static string Str_PostForCash
	{
		get
		{
			string postSentence;
			if(MultLangDB.localeKind == LANG_KIND.LNG_NUMBER)
				postSentence = "I'm playing in the Cash Competition where you can win up to $500 Cash via Paypal!";
			else
				postSentence = MultLangDB.LangDataInfos[(int)MultLangDB.localeKind].lng_PostSentenceForCash;
			return "Shaft Hero\n" + postSentence;
		}
	}
		
	public static string Str_PostForCherry
	{
		get
		{
			string postSentence;
			if(MultLangDB.localeKind == LANG_KIND.LNG_NUMBER)
				postSentence = "I'm playing in the Cherry Competiton looking to win the Cherries. Give it a go!\n";
			else
				postSentence = MultLangDB.LangDataInfos[(int)MultLangDB.localeKind].lng_PostSentenceForPlay;
			return "Shaft Hero\n" + postSentence;
		}
	}
	
	public static string Str_ShortStick
	{
		get
		{
			if(MultLangDB.localeKind == LANG_KIND.LNG_NUMBER)
				return "Your Stick is too short.\nYou can increase the length of your stick and get it in the store.\nDo you want to go to the store?";
			else
				return MultLangDB.LangDataInfos[(int)MultLangDB.localeKind].lng_ShortStick;
		}
	}
	
	
	public static string Str_NotClearBlackCharacter
	{
		get
		{
			if(MultLangDB.localeKind == LANG_KIND.LNG_NUMBER)
				return "You have the Black Ninja Character.\nYou can change to the cool White Ninja Character in the Store.\nDo you want to go to the store?";
			else
				return MultLangDB.LangDataInfos[(int)MultLangDB.localeKind].lng_NotClearBlackCharacter;
		}
	}
	
	public static string Str_RemoveAds
	{
		get
		{
			if(MultLangDB.localeKind == LANG_KIND.LNG_NUMBER)
				return "You can remove Ads (Adverts) in the Store.\nDo you want to go to the store?";
			else
				return MultLangDB.LangDataInfos[(int)MultLangDB.localeKind].lng_RemoveAds;
		}
	}
	
	/// <summary>
	/// Builds the wait message from GAME_UserInfos.NumSecondsRestoreSocial: 3600 seconds or more is
	/// shown in hours, anything less in minutes.
	/// </summary>
	public static string Str_NextPostHours
	{
		get
		{
			string ret;
			// strP starts null so that under LNG_NUMBER, or when the table entry is null or empty,
			// the English template below is used.
			string strP = null;
			if(GAME_UserInfos.NumSecondsRestoreSocial >= 3600)
			{
				if(MultLangDB.localeKind != LANG_KIND.LNG_NUMBER)
					strP = MultLangDB.LangDataInfos[(int)MultLangDB.localeKind].lng_AvailableNextPost;
				if(string.IsNullOrEmpty(strP))
					strP = "You can post again after {0} hours.";
						
				// The {0} placeholder receives seconds divided by 3600, so 7200 seconds reads as 2
				// hours.
				ret = string.Format(strP,GAME_UserInfos.NumSecondsRestoreSocial/3600);

				return ret;
			}
			else
			{
				if(MultLangDB.localeKind != LANG_KIND.LNG_NUMBER)
					strP = MultLangDB.LangDataInfos[(int)MultLangDB.localeKind].lng_AvailableNextPostForMin;
				if(string.IsNullOrEmpty(strP))
					strP = "You can post again after {0} minutes.";
					
				// 1800 seconds reads as 30 minutes; a localized template with a malformed brace
				// would make string.Format throw FormatException.
				ret = string.Format(strP,GAME_UserInfos.NumSecondsRestoreSocial/ 60);

				return ret;
			}
		}
	}	
}
