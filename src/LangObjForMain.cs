/*
 * Localizes the game-over, user-info, leaderboard and play-method labels when Start runs. Locale
 * detection runs first because localeKind picks the table entry. GAME_UserInfos.playmode decides
 * two things: Cherry in red or Cash in yellow for the mode label, and Continue or Play for the
 * continue button. When localeKind is LNG_NUMBER, no table entry is read. Only the mode label gets
 * fixed English text, plus the continue button when the mode is not easy, and every other label
 * keeps its scene text.
 */
using UnityEngine;

public class LangObjForMain : MonoBehaviour {

	public UILabel lb_GAMEOVER_D;
	public UILabel lb_compet_d;
	public UILabel lb_desc_clickad;
	public UILabel lb_best_d;
	public UILabel lb_continue;
	
	public UILabel lb_ReviewMe;
	
	public UILabel lb_UserInfo;
	public UILabel lb_d_paypal;
	public UILabel lb_desc_Cash_PP;
	public UILabel lb_d_nickname;
	public UILabel lb_desc_nn;
	public UILabel lb_Submit;
	public UILabel lb_All_cpt;
	public UILabel lb_Me_cpt;
	public UILabel lb_All_top;
	public UILabel lb_Me_top;
	public UILabel lb_TopPlayers;
	
	public UILabel lb_Mode;
	public UILabel lb_DescMethod1;
	public UILabel lb_DescMethod2;
	
	void Start ()
	{
		// This must come before any indexing, since every lookup below uses localeKind as the
		// array index.
		MultLangDB.DetectLocaleInfo();
		
		if( MultLangDB.localeKind != LANG_KIND.LNG_NUMBER )
		{
			// Game Over
			lb_GAMEOVER_D.text = MultLangDB.LangDataInfos[(int)MultLangDB.localeKind].lng_GameOver;
			lb_compet_d.text = MultLangDB.LangDataInfos[(int)MultLangDB.localeKind].lng_Competition;
			lb_desc_clickad.text = MultLangDB.LangDataInfos[(int)MultLangDB.localeKind].lng_DescClickAd;
			lb_best_d.text = MultLangDB.LangDataInfos[(int)MultLangDB.localeKind].lng_BestScore;
			// Easy mode offers to continue the run, while the other mode starts a fresh play.
			if( GAME_UserInfos.playmode == GAME_Status.EasyMode )
				lb_continue.text = MultLangDB.LangDataInfos[(int)MultLangDB.localeKind].lng_Continue;
			else
				lb_continue.text = MultLangDB.LangDataInfos[(int)MultLangDB.localeKind].lng_Play;
			
			// Bottom Button of Game Over
			lb_ReviewMe.text = MultLangDB.LangDataInfos[(int)MultLangDB.localeKind].lng_ReviewMe;
			
			// User Info
			lb_UserInfo.text = MultLangDB.LangDataInfos[(int)MultLangDB.localeKind].lng_UserInfo;
			lb_d_paypal.text = MultLangDB.LangDataInfos[(int)MultLangDB.localeKind].lng_Paypal;
			lb_d_nickname.text = MultLangDB.LangDataInfos[(int)MultLangDB.localeKind].lng_Nickname;
			lb_desc_nn.text = MultLangDB.LangDataInfos[(int)MultLangDB.localeKind].lng_ForLeaderboard;
			lb_desc_Cash_PP.text = MultLangDB.LangDataInfos[(int)MultLangDB.localeKind].lng_ForCashPrize;
			lb_Submit.text = MultLangDB.LangDataInfos[(int)MultLangDB.localeKind].lng_Submit;
			
			// The chained assignment gives the same text to the matching label on the competition
			// tab and on the top-players tab.
			lb_All_top.text = lb_All_cpt.text = MultLangDB.LangDataInfos[(int)MultLangDB.localeKind].lng_All;
			lb_Me_cpt.text = lb_Me_top.text = MultLangDB.LangDataInfos[(int)MultLangDB.localeKind].lng_Me;
			lb_TopPlayers.text = MultLangDB.LangDataInfos[(int)MultLangDB.localeKind].lng_TopPlayers;
			
			// Play Method
			lb_DescMethod1.text = MultLangDB.LangDataInfos[(int)MultLangDB.localeKind].lng_DescPlayMethod1;
			lb_DescMethod2.text = MultLangDB.LangDataInfos[(int)MultLangDB.localeKind].lng_DescPlayMethod2;
			if( GAME_UserInfos.playmode == GAME_Status.EasyMode )
			{
				lb_Mode.text = MultLangDB.LangDataInfos[(int)MultLangDB.localeKind].lng_Cherry;
				// These colours match the ones in the fallback branch, so the mode label looks the
				// same whatever the language.
				lb_Mode.color = new Color(0.831f, 0.145f, 0.145f);
			}
			else
			{
				lb_Mode.text = MultLangDB.LangDataInfos[(int)MultLangDB.localeKind].lng_Cash;
				lb_Mode.color = new Color(0.9f, 0.874f, 0.001f);
			}
		}
		else
		{
			if( GAME_UserInfos.playmode == GAME_Status.EasyMode )
			{
				lb_Mode.text = "C H E R R Y";
				lb_Mode.color = new Color(0.831f, 0.145f, 0.145f);
			}
			else
			{
				lb_Mode.text = "C A S H";
				lb_Mode.color = new Color(0.9f, 0.874f, 0.001f);
				// In easy mode this fallback branch leaves lb_continue untouched, so it keeps its
				// scene text.
				lb_continue.text = "Play";
			}
		}
	}
	
	void Update ()
	{
	}
}
