using UnityEngine;
using System;

public class InputNickname : MonoBehaviour 
{
    /// <summary>
    /// Set in Awake, so the most recently woken window is the one reachable here.
    /// </summary>
    public static InputNickname instance;

    public UIInput inputNickname;

    public UIInput inputPaypal;

    /// <summary>
    /// animation time for moving this window
    /// </summary>
    public float animationTime;

    private ControlTweenPosition posTweenThis;

    private bool bNickMode = true;

    void Awake()
    {
        instance = this;
        posTweenThis = this.GetComponent<ControlTweenPosition>();

        RecieveEvents.onRecieveSubmitNameAndPaypal += onRecieveSubmitNameAndPaypal;
    }

    void OnDestroy()
    {
        // Unsubscribing here stops replies from reaching a destroyed window.
        RecieveEvents.onRecieveSubmitNameAndPaypal -= onRecieveSubmitNameAndPaypal;
    }

    void Start () 
    {

    }

    public void AppearWindow(bool bNickname)
    {
        posTweenThis.StartAnimation(MoveAnimationType.LEFTTORIGHT, true, 0.0f);

        // A username equal to noneName means none is set, so the field starts empty rather than
        // showing it.
        if (GAME_UserInfos.Username != GAME_UserInfos.noneName)
            inputNickname.value = GAME_UserInfos.Username;
        else
            inputNickname.value = string.Empty;
        if (GAME_UserInfos.Paypal == null)
            inputPaypal.value = string.Empty;
        else
            inputPaypal.value = GAME_UserInfos.Paypal;
        // Focus waits for the slide to finish.
        Invoke("SetFocusInput", animationTime);
        bNickMode = bNickname;
    }

    void SetFocusInput()
    {
        // Focus goes to the Paypal field once a real username exists, otherwise to the nickname
        // field.
        if (GAME_UserInfos.Username != GAME_UserInfos.noneName)
        {
            inputPaypal.isSelected = true;
        }
        else
        {
            inputNickname.isSelected = true;

        }
    }

    void Update () 
    {
	
	}

    /// <summary>
    /// when click at ok button 
    /// </summary>
    public void OnClickInputName()
    {
        // The trimmed text is written back, so a name of only spaces becomes empty and is rejected
        // below.
        inputNickname.value = inputNickname.value.Trim();
        inputPaypal.value = inputPaypal.value.Trim();
        if(string.IsNullOrEmpty(inputNickname.value) == true)
        {
            // With localeKind LNG_NUMBER, the English text is used instead of indexing
            // LangDataInfos.
            if(MultLangDB.localeKind == LANG_KIND.LNG_NUMBER)
            {
               MessageSignIn.instance.ShowMessage(new Vector2(223.0f, 190), "Please input your nickname.");
            }
            else
            {
                MessageSignIn.instance.ShowMessage(new Vector2(223.0f, 190), MultLangDB.LangDataInfos[(int)MultLangDB.localeKind].lng_DescInputNickName);
            }

            Invoke("SetFocusInput", 3f);
            // Clearing oneSubmitClick lets the user press submit again after the message.
            SubmitButton.oneSubmitClick = false;
            return;
        }

	    // The progress animation started here is ended by the reply handler on every path.
	    Progress.instance.StartAnimation();
        StartCoroutine(GAME_Services.SubmitNameAndPaypal(GAME_UserInfos.UserID, inputNickname.value, inputPaypal.value));
    }


    /// <summary>
    /// when recieve data from server
    /// </summary>
    /// <param name="error"></param>
    /// <param name="retInputNickname"></param>
    void onRecieveSubmitNameAndPaypal(int error, InputNickNameRet retInputNickname)
    {
        // Cleared before the result is read, so any reply re-enables submission.
        SubmitButton.oneSubmitClick = false;
	    if(error == (int) GAME_ERROR.E_OK)
		{
            // An OK reply with a null result skips every branch, ending only the progress
            // animation and leaving the window open.
            if(retInputNickname != null)
            {
                // An nRet above 0 is success, and an nRet of 2 also clears NeededInputPaypal. An
                // nRet of 0 or below shows the existing-nickname message and refocuses after 3
                // seconds.
                if(retInputNickname.nRet > 0)
                {
                    HideAnimation();
                    // The stored name is the field's value when the reply arrives.
                    GAME_UserInfos.Username = inputNickname.value;
                    GAME_UserInfos.NeededInputUsername = 0;
                    if (retInputNickname.nRet == 2)
                    {
                        GAME_UserInfos.NeededInputPaypal = 0;
                    }
                }
                else 
                {
                    DialogManager.Instance.SetLabel(Descripts.Str_OK, Descripts.Str_Cancel, Descripts.Str_OK);
                    DialogManager.Instance.ShowSubmitDialog(MultLangDB.LangDataInfos[(int)MultLangDB.localeKind].lng_DescExistNickname, delegate (bool result)
                    {
                        // nothing
                    });
                    Invoke("SetFocusInput", 3f);
                    Progress.instance.EndAnimation();

                    // Returns after ending the progress here, so it is not ended a second time
                    // below.
                    return;
                }
            }
		}
		else
		{
            DialogManager.Instance.SetLabel(Descripts.Str_OK, Descripts.Str_Cancel, Descripts.Str_OK);
            DialogManager.Instance.ShowSubmitDialog("Connection error!", "There may be an issue with your network.", delegate(bool result)
            {
                // nothing
            });
            // On a connection error, the window slides out after 2.5 seconds.
            Invoke("HideAnimation", 2.5f);
		}
		Progress.instance.EndAnimation();
    }

    void HideAnimation()
    {
        GameManger.manager.ShowLengthText();
        posTweenThis.StartAnimation(MoveAnimationType.LEFTTORIGHT, false, 0.0f);
    }
}
