/*
 * Turns a button click into a reward check on the app's return. An offline click only shows a
 * dialog. An online click records the time the app was left and sets the review flags in
 * GAME_UserInfos. When the app is next resumed, the reward is granted if more than 10 seconds have
 * passed and bMustDo is above 0.
 */
using UnityEngine;
using System;

public class Btn_rate : MonoBehaviour {

    public G_star_yellow g_star_yellow;

    /// <summary>
    /// Set only by an online click and cleared on every resume, so it ties one click to the next
    /// resume.
    /// </summary>
    bool bClick;

    bool bPressDown;

    public bool bInFreeCherries = false;

    void Start () {
	
	}
	
	void Update () {
        if(Input.GetMouseButtonUp(0))
        {
            if(!bClick)
            {
                Debug.Log("GetMouseButtonUp");
            }
        }
	}

    void OnMouseDown() 
    {
    }

    void OnPress()
    {
        Debug.Log("Press");
        // Each call flips bPressDown, so alternating calls count as press and release; a press
        // also clears bClick.
        if(!bPressDown)     // Press
        {
            bPressDown = true;
            bClick = false;
        }
        else  // Release
        {
            bPressDown = false;
            
        }
    }

    void OnRelease()
    {
    }

    void OnClick()
    {
        if(!GAME_Status.g_bOnline)
        {
            DialogManager.Instance.SetLabel(Descripts.Str_OK, Descripts.Str_Cancel, Descripts.Str_OK);
            DialogManager.Instance.ShowSubmitDialog(Descripts.Str_CannotPostOffline, delegate (bool result)
            {
                // nothing
            });
            // Returning here leaves bClick false, so the next resume grants nothing.
            return;
        }

        bClick = true;
        GAME_UserInfos.LeftAppTime = DateTime.Now;
        GAME_UserInfos.PressedReviewButton = 1;
        GAME_UserInfos.StatusReward = RewardStatus.REVIEW_ONREWARD;
        
    }

    void OnApplicationPause(bool isPaused)
    {
        if (isPaused == false)
        {
            if (bClick == true)
            {
                // Example: resuming 12 seconds after the click passes this check, and 8 seconds
                // does not, yet the review flag is still cleared and the window hidden.
                if ((DateTime.Now - GAME_UserInfos.LeftAppTime).TotalSeconds > 10)  
                {
                    if(GAME_UserInfos.bMustDo > 0)
                        SuccessRateMe();
                }
                GAME_UserInfos.PressedReviewButton = 0;
                if (bInFreeCherries == false)
                    ServiceForMain.instance.HideRateMeWindow(false);
            }
            bClick = false;
        }
    }


    private void SuccessRateMe()
    {
        GameManger.manager.PlusCherryForRateMe();
        if(bInFreeCherries)
        {
            GetComponent<DisableAllButtons>().SetDisableButton();
        }
    }

}
