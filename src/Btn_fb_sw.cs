using UnityEngine;
using System;
using SocialPosting;

/// <summary>
/// Facebook share button of the free-cherry window. A post of the play screenshot grants
/// NumCherriesForPost, and the button then waits NumSecondsRestoreSocial seconds.
/// </summary>
public class Btn_fb_sw : MonoBehaviour {

	/// <summary>
	/// The network posted to; the time of the last post is kept in PlayerPrefs under
	/// "LastPost" + its name, so the wait outlasts the scene.
	/// </summary>
	protected virtual string strNetwork { get { return "Facebook"; } }
	protected virtual string strCannotPost { get { return Descripts.Str_CannotPostFacebook; } }
	string strKeyLastPost { get { return "LastPost" + strNetwork; } }

	/// <summary>
	/// Enabled when online and the wait since the last post is over; greyed otherwise.
	/// </summary>
	public void CheckEnablable(){
		long nTicks;
		DateTime lastPost = DateTime.MinValue;
		if( long.TryParse( PlayerPrefs.GetString( strKeyLastPost, "" ), out nTicks ) )
			lastPost = new DateTime( nTicks );

		if( GAME_Status.g_bOnline && ( DateTime.Now - lastPost ).TotalSeconds >= GAME_UserInfos.NumSecondsRestoreSocial ){
			GetComponent<DisableAllButtons>().SetEnableButton();
		}
		else{
			GetComponent<DisableAllButtons>().SetDisableButton();
		}
	}

	void OnClick(){
		string strPost = GAME_UserInfos.playmode == GAME_Status.HardMode ? Descripts.Str_PostForCash : Descripts.Str_PostForCherry;

		DialogManager.Instance.SetLabel( Descripts.Str_OK, Descripts.Str_Cancel, Descripts.Str_OK );
		if( ! SocialService.Post( strNetwork, strPost, GAME_Status.PlayScreenshotFile, GAME_UserInfos.UrlGoogleForPost ) ){
			Debug.Log( strNetwork + " post failed" );
			DialogManager.Instance.ShowSubmitDialog( strCannotPost, (result) => { } );
			return;
		}

		Debug.Log( strNetwork + " post done" );
		PlayerPrefs.SetString( strKeyLastPost, DateTime.Now.Ticks.ToString() );
		GameManger.manager.PlusCherryForPost( GAME_UserInfos.NumCherriesForPost );
		GAME_UserInfos.NumPosted++;
		GAME_UserInfos.PressedSocialButton++;
		CheckEnablable();

		DialogManager.Instance.ShowSubmitDialog( Descripts.Str_NextPostHours, (result) => { } );
	}
}
