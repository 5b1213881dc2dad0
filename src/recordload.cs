/*
 * Clicking requests leaderboard data for the current play mode and starts a progress animation.
 * The reply arrives through the static RecieveEvents.onRecieveLeaderboards event, which this
 * object joins in Start and leaves in OnDestroy. The handler hides the game-over buttons, then
 * shows the leaderboard or a network-error dialog.
 */
using UnityEngine;

public class recordload : MonoBehaviour {

	//---------------------------------
	public GameObject wLeaderboard;
	//---------------------------------

	private static System.Action<bool> hu;
	

	void Start () {
        RecieveEvents.onRecieveLeaderboards += onRecieveLeaderboards;
	}

	void OnDestroy()
	{
        // Leaving the static event keeps it from calling this object after it is destroyed.
        RecieveEvents.onRecieveLeaderboards -= onRecieveLeaderboards;
	}

    void OnClick()
    {
        StartCoroutine(GAME_Services.GetLeaderboardInfo(GAME_UserInfos.playmode == GAME_Status.EasyMode ));
		Progress.instance.StartAnimation ();
    }

    public void onRecieveLeaderboards(int nError, Leaderboards lds, bool bPlayMode)
    {
        // Replies are dropped while a GameManger exists and bGamePlaying is not 1.
        if (GameManger.manager != null && GameManger.manager.bGamePlaying != 1)
            return;

		ServiceForMain.instance.SetActiveButtonsOfGameOver (false);

        if ( nError == (int)ws_error.NONE)
            LdbMan.instance.AppearAnimation(lds);
		else if( nError == (int)ws_error.SELFNETWORK )
		{
			DialogManager.Instance.SetLabel (Descripts.Str_OK, Descripts.Str_Cancel, Descripts.Str_OK);
			// The callback ignores the result, so either button brings back the game-over buttons.
			DialogManager.Instance.ShowSubmitDialog ("Connection error!", "There may be an issue with your network.", (bool result) => { ServiceForMain.instance.SetActiveButtonsOfGameOver(true); });
		}


		// Codes other than NONE and SELFNETWORK show nothing; the progress bar still closes after 1.5 s.
		Invoke ("CloseProgressBar", 1.5f);
	}


	void CloseProgressBar ()
	{
		Progress.instance.EndAnimation ();
	}
}
