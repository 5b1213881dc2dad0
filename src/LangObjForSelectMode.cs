/*
 * Localizes the mode-selection screen when Start runs: the mode names, the play buttons, the
 * competition caption and the winner message. The competition caption depends on
 * GAME_UserInfos.CompetitionNumber in both the localized branch and the English fallback. In the
 * fallback, lb_Msg and the other mode labels keep their scene text.
 */
using UnityEngine;

public class LangObjForSelectMode : MonoBehaviour {

	public UILabel lb_playmode;
	
	public UILabel lb_easy;
	public UILabel lb_hard;
	public UILabel lb_play_easy;
	public UILabel lb_play_hard;
	public UILabel l_cptnumber_easy;
	public UILabel l_cptnumber_hard;
	
	public UILabel lb_Msg;
	
	void Start ()
	{
		MultLangDB.DetectLocaleInfo();
		if( MultLangDB.localeKind != LANG_KIND.LNG_NUMBER )
		{
			lb_playmode.text = MultLangDB.LangDataInfos[(int)MultLangDB.localeKind].lng_PlayMode;
			lb_easy.text = MultLangDB.LangDataInfos[(int)MultLangDB.localeKind].lng_Cherry;
			lb_hard.text = MultLangDB.LangDataInfos[(int)MultLangDB.localeKind].lng_Cash;			
			lb_play_easy.text = MultLangDB.LangDataInfos[(int)MultLangDB.localeKind].lng_Play;
			lb_play_hard.text = MultLangDB.LangDataInfos[(int)MultLangDB.localeKind].lng_Play;
			
			// A number of zero or below counts as no running competition.
			if( GAME_UserInfos.CompetitionNumber > 0 )
			{
				// Take number 3 as an example. The caption becomes "3" followed by the raw
				// lng_Order and lng_Competition strings, so the ordinal form comes entirely from
				// the table.
				string str = GAME_UserInfos.CompetitionNumber.ToString() + MultLangDB.LangDataInfos[(int)MultLangDB.localeKind].lng_Order + MultLangDB.LangDataInfos[(int)MultLangDB.localeKind].lng_Competition;
				l_cptnumber_easy.text = l_cptnumber_hard.text = str;
			}
			else
			{
				l_cptnumber_easy.text = l_cptnumber_hard.text = MultLangDB.LangDataInfos[(int)MultLangDB.localeKind].lng_NoCompetition;
			}
			
			lb_Msg.text = MultLangDB.LangDataInfos[(int)MultLangDB.localeKind].lng_DescWinnerSeePaypal;
		}
		else
		{
			if( GAME_UserInfos.CompetitionNumber > 0 )
			{
				// The English fallback gets its ordinal text from GAME_Status.GetOrderString
				// instead of the table.
				string str = GAME_Status.GetOrderString(GAME_UserInfos.CompetitionNumber) + " Competition";
				l_cptnumber_easy.text = l_cptnumber_hard.text = str;
			}
			else
			{
				l_cptnumber_easy.text = l_cptnumber_hard.text = "No Competition";
			}
		}
	}
	
	void Update ()
	{
	}
}
