/*
 * Sends the game's HTTP GET requests to a main web service and passes each parsed reply to static
 * handlers in ServiceRetRoutine or RecieveEvents. Each request is a coroutine that builds a query
 * string from GAME_UserInfos and GAME_Status. It waits for the WWW download and then a further 0.3
 * seconds, and deserializes the body only when no error was reported. Sign-in and sign-up fall
 * back to a sub server to learn why the main server failed, and may overwrite
 * GAME_UserInfos.MainServerUrl, which every later request then uses. A polling loop started in
 * Start keeps GAME_Status.g_bOnline current.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using EasyJSON;
using System;

public class GAME_Services : MonoBehaviour
{
    /// <summary>
    /// Set in Awake and set back to null in OnDestroy, even if another instance woke later.
    /// </summary>
    public static GAME_Services instance = null;

    /// <summary>
    /// Holds the last sign-in URL built by SignInCR, taken before any switch to a new main server
    /// address.
    /// </summary>
    public static string strUrl = null;

	#region DEBUG
	void OnGUI()
	{
	}
	#endregion
    #region SignIn
    /// <summary>
    /// SignInCR is static, so it is started through this component and stops if its GameObject is
    /// destroyed.
    /// </summary>
    public void SignIn()
    {
        StartCoroutine(SignInCR());
    }

    public static IEnumerator SignInCR()
    {
        SignInRet retVal = null;
        // Starts at NONE; every branch below assigns it before the final handler call.
        ws_error errKind = ws_error.NONE;

        // The base query always carries the user ID and app version; the extra fields are appended
        // only when ItemChanged is positive.
        string weburl = GAME_UserInfos.MainServerUrl + "/Service.svc/SignIn?userid=" + GAME_UserInfos.UserID.ToString() + "&versionID=" + GAME_Status.CurrentAppVersion.ToString();

        if (GAME_UserInfos.ItemChanged > 0)
        {
            // This block runs only when ItemChanged is positive, so the inner test always appends
            // true.
            weburl += "&ItemChanged=";
            if (GAME_UserInfos.ItemChanged > 0)
                weburl += "true";
            else
                weburl += "false";

            weburl += "&NumberCherries=" + GAME_UserInfos.NumberCherries.ToString();
            // These three values are appended through their default string form without escaping,
            // unlike the numeric values below.
            weburl += "&AlreadyReviewed=" + GAME_UserInfos.AlreadyReviewed;
            weburl += "&NoAds=" + GAME_UserInfos.NoAds;
            weburl += "&WhiteCharacter=" + GAME_UserInfos.WhiteCharacter;

            weburl += "&StickLength=" + WWW.EscapeURL(GAME_UserInfos.StickLength.ToString());
            weburl += "&purcharsedMoney=" + WWW.EscapeURL(GAME_UserInfos.purcharsedMoney.ToString());
            weburl += "&NumberPosted=" + WWW.EscapeURL(GAME_UserInfos.NumPosted.ToString());

            weburl += "&pt=" + WWW.EscapeURL(GAME_UserInfos.NumSecondsPlayed.ToString());
            weburl += "&psS=" + WWW.EscapeURL(GAME_UserInfos.PressedSocialButton.ToString());
        }

        strUrl = weburl;

        // Yielding the WWW resumes once the download finishes or fails; w.error is null only on
        // success.
        WWW w = new WWW(weburl);
        yield return w;
        // The 0.3 second pause follows every request, whether it succeeded or not, so each handler
        // call is delayed by it.
        yield return new WaitForSeconds(0.3f);

        // A failed main request asks the sub server why the main server is blocked. NotCorrectUrl
        // leads to one retry at reasonStr, Maintenance gives SERVERREPAIR, any other reason gives
        // UNKNOWN, and an unreachable sub server gives SELFNETWORK.
        if (w.error != null)
        {
            string subUrl = GAME_UserInfos.SubServerUrl + "/Service.svc/GetReasonMainServerBlock?mainServerUrl=" + WWW.EscapeURL(GAME_UserInfos.MainServerUrl);
            w = new WWW(subUrl);
            yield return w;
            yield return new WaitForSeconds(0.3f);

            if (w.error == null)
            {
                SubServerRet ssRet = new SubServerRet(w.text);
                if (ssRet.reasonId == SubServerRet.NotCorrectUrl)
                {
                    // The new address is stored in GAME_UserInfos, so every later request in this
                    // class goes to it.
                    GAME_UserInfos.MainServerUrl = ssRet.reasonStr;

                    // Keeps everything from the service path onward and puts the new base in
                    // front. Example: with old base A and reasonStr B,
                    // A/Service.svc/SignIn?userid=7&versionID=3 becomes
                    // B/Service.svc/SignIn?userid=7&versionID=3.
                    string weburl2 = GAME_UserInfos.MainServerUrl + weburl.Substring(weburl.IndexOf("/Service.svc/SignIn?"));
                    w = new WWW(weburl2);
                    yield return w;
                    yield return new WaitForSeconds(0.3f);
                    if (w.error == null)
                    {
                        retVal = Serializer.Deserialize<SignInRet>(w);
                        errKind = ws_error.NONE;
                    }
                    else
                    {
                        // A failed retry is not retried again.
                        errKind = ws_error.UNKNOWN;
                    }
                }
                else if (ssRet.reasonId == SubServerRet.Maintenance)
                {
                    errKind = ws_error.SERVERREPAIR;
                }
                else
                    errKind = ws_error.UNKNOWN;
            }
            else
                errKind = ws_error.SELFNETWORK;
            
        }
        else
        {
            retVal = Serializer.Deserialize<SignInRet>(w);
            errKind = ws_error.NONE;
        }

        // Reached on every path; retVal is null unless a response was deserialized, so errKind
        // tells the handler whether retVal is usable.
        ServiceRetRoutine.SignInRetProcess(errKind, retVal);

        Debug.Log("WaitForSeconds\n");
    }
    #endregion
    #region SignUp
    public void SignUp()
    {
        StartCoroutine(SignUpCR());
    }

    private IEnumerator SignUpCR()
    { 
        // Starts as an empty object rather than null, so SignUpRetProcess receives a non-null
        // value even when the request fails.
        SignUpRet retVal = new SignUpRet();
        ws_error errKind = ws_error.NONE;

        string weburl = GAME_UserInfos.MainServerUrl + "/Service.svc/SignUp?strDeviceUID=" + WWW.EscapeURL(SystemInfo.deviceUniqueIdentifier);
        // In virtual post mode virtualPostScore is appended directly, with no parameter name or
        // escaping.
        if (GAME_Status.bVirtualPostMode)
            weburl += GAME_Status.virtualPostScore;
        weburl += "&deviceID=" + GAME_Status.CurrentDevice.ToString();
        weburl += "&version=" + GAME_Status.CurrentAppVersion.ToString();

        WWW w = new WWW(weburl);

        yield return w;
        yield return new WaitForSeconds(0.3f);


        if (w.error != null)//여기에서 공용서버에 다시 로그인시도함.
        {
            string subUrl = GAME_UserInfos.SubServerUrl + "/Service.svc/GetReasonMainServerBlock?mainServerUrl=" + WWW.EscapeURL(GAME_UserInfos.MainServerUrl);
            w = new WWW(subUrl);
            yield return w;
            yield return new WaitForSeconds(0.3f);

            if (w.error == null)
            {
                SubServerRet ssRet = new SubServerRet(w.text);
                if (ssRet.reasonId == SubServerRet.NotCorrectUrl)
                {
                    GAME_UserInfos.MainServerUrl = ssRet.reasonStr;

                    // The retry rebuilds the query from scratch against the new base URL, without
                    // the virtual post suffix.
                    weburl = GAME_UserInfos.MainServerUrl + "/Service.svc/SignUp?strDeviceUID=" + WWW.EscapeURL(SystemInfo.deviceUniqueIdentifier);
                    weburl += "&deviceID=" + GAME_Status.CurrentDevice.ToString();
                    weburl += "&version=" + GAME_Status.CurrentAppVersion.ToString();

                    w = new WWW(weburl);
                    yield return w;
                    yield return new WaitForSeconds(0.3f);
                    if (w.error == null)
                    {
                        retVal = Serializer.Deserialize<SignUpRet>(w);
                        errKind = ws_error.NONE;
                    }
                    else
                    {
                        errKind = ws_error.UNKNOWN;
                    }
                }
                else if (ssRet.reasonId == SubServerRet.Maintenance)
                {
                    errKind = ws_error.SERVERREPAIR;
                }
                else
                    errKind = ws_error.UNKNOWN;
            }
            else
                errKind = ws_error.SELFNETWORK;
        }
        else
        {
            retVal = Serializer.Deserialize<SignUpRet>(w);
            errKind = ws_error.NONE;
        }

        ServiceRetRoutine.SignUpRetProcess(errKind, retVal);
    }
    #endregion

    #region PostNewScore

    public static IEnumerator PostNewScore(long userID, int newScore, bool BestAlso)
    {
        // The user ID in the query is read from GAME_UserInfos.UserID.
        string weburl = GAME_UserInfos.MainServerUrl + "/Service.svc/PostNewScore?userID=" + WWW.EscapeURL(GAME_UserInfos.UserID.ToString()) + "&newScore=" + newScore.ToString() + "&BestAlso=";

        if (BestAlso == true)
            weburl += "1";
        else
            weburl += "0";

        weburl += "&PlayMode=";
        // EasyMode sends true and HardMode sends false; any other playmode leaves PlayMode empty.
        if (GAME_UserInfos.playmode == GAME_Status.EasyMode)
            weburl += "true";
        if (GAME_UserInfos.playmode == GAME_Status.HardMode)
            weburl += "false";

        // Each post sends the current key and (newScore + key) XOR 355, then advances the key to
        // (key * 17 % 211) + 1, which keeps it in 1..211. Example: key 5 and score 100 send
        // newHardS=5 and newEasyS=105^355=266, and the next key is 86.
        int tempVkey = GAME_Status.vKeyForScore;
        weburl += "&newHardS=" + tempVkey;
        weburl += "&newEasyS=" + ((newScore + tempVkey) ^ 355);

        GAME_Status.vKeyForScore = (tempVkey * 17 % 211) + 1;

        Debug.Log("PostNewScore : " + newScore);
        WWW w = new WWW(weburl);

        yield return w;
        yield return new WaitForSeconds(0.3f);

		// On failure no handler runs; only GameSignIn is cleared.
		if(w.error == null)
		{
	        PostScoreRet retPost = Serializer.Deserialize<PostScoreRet>(w);
			ServiceRetRoutine.PostScoreRetProcess(ws_error.NONE, retPost);
		}
		else
		{
            GAME_Status.GameSignIn = false;
		}
	}

    #endregion
    #region GetLeaderboardInfo
    public static IEnumerator GetLeaderboardInfo(bool bMode)
    {
        string weburl = GAME_UserInfos.MainServerUrl;

        // false selects the default board and true the easy-mode board; bMode is passed back to
        // the listener with the result.
        if (bMode == false)
            weburl += "/Service.svc/GetLeaderBoards";
        else
            weburl += "/Service.svc/GetLeaderBoardsForEasy";

        WWW w = new WWW(weburl);

        yield return w;
        yield return new WaitForSeconds(0.3f);

        // With no subscriber the response is discarded.
        if (RecieveEvents.onRecieveLeaderboards != null)
        {
            if (w.error == null)
            {
                // A parse failure is logged, and the listener gets no callback.
                try
                {
                    Leaderboards lb = Serializer.Deserialize<Leaderboards>(w);
                    RecieveEvents.onRecieveLeaderboards((int)ws_error.NONE, lb, bMode);
                }
                catch (Exception ex)
                {
                    Debug.Log(ex.ToString());
                }
            }
            else
            {
                // A network failure still reports, with an empty Leaderboards and SELFNETWORK.
                Leaderboards lb = new Leaderboards();
                RecieveEvents.onRecieveLeaderboards((int)ws_error.SELFNETWORK, lb, bMode);
            }
        }
    }
    #endregion
    #region SubmitNameAndType
    public static IEnumerator SubmitNameAndPaypal(long userID, string nickname, string paypal)
    {
        InputNickNameRet inputNickname = null;

        // A null nickname or paypal is sent as an empty value; playmode is appended through its
        // string form without escaping.
        string weburl = GAME_UserInfos.MainServerUrl + "/Service.svc/InputNicknameAndPaypal?" + "userID=" + userID.ToString() + "&nickname=" + WWW.EscapeURL(nickname ?? "") + "&paypal=" + WWW.EscapeURL(paypal ?? "") + "&playMode=" + GAME_UserInfos.playmode;

        WWW w = new WWW(weburl);

        yield return w;
        yield return new WaitForSeconds(0.3f);

        ws_error error;

        if (w.error == null)
        {
            error = ws_error.NONE;
            inputNickname = Serializer.Deserialize<InputNickNameRet>(w);
        }
        else
        {
            error = ws_error.SELFNETWORK;
            GAME_Status.GameSignIn = false;
        }

        // The listener is called on both paths; inputNickname stays null after a network failure.
        if (RecieveEvents.onRecieveSubmitNameAndPaypal != null)
        {
            RecieveEvents.onRecieveSubmitNameAndPaypal((int)error, inputNickname);
        }
    }
    #endregion
    #region upgradeVersions
    public static IEnumerator UpgradeVersions(int ios, int google, int amazone, int mobango, int opera, int yandex)
    {
        string weburl = GAME_UserInfos.MainServerUrl + "/Service.svc/UpgradeVersions?";
        // The query order differs from the parameter order, but each value is bound by its name.
        weburl += "ios=" + ios.ToString() + "&google=" + google.ToString() + "&amazone=" + amazone.ToString() + "&opera=" + opera.ToString() + "&yandex=" + yandex.ToString() + "&mobango=" + mobango.ToString();

        WWW w = new WWW(weburl);

        yield return w;
        yield return new WaitForSeconds(0.3f);

        // Only success is reported, and a failed request invokes no callback. GetAllowVersions
        // uses the same event.
        if (RecieveEvents.onRecieveAllowVersions != null)
        {
            if (w.error == null)
            {
                AllowVersions allowVersions = Serializer.Deserialize<AllowVersions>(w);
                RecieveEvents.onRecieveAllowVersions((int)ws_error.NONE, allowVersions);
            }
        }
    }
    #endregion
    #region GetCptInfosForMan
    public static IEnumerator GetCptInfosForMan()
    {
        string weburl = GAME_UserInfos.MainServerUrl + "/Service.svc/GetCptInfosForMan";

        WWW w = new WWW(weburl);
        yield return w;
        yield return new WaitForSeconds(0.3f);

        if (RecieveEvents.onRecieveCptInfosForMan != null)
        {
            if (w.error == null)
            {
                CptInfosForMan cptInfo = Serializer.Deserialize<CptInfosForMan>(w);
                RecieveEvents.onRecieveCptInfosForMan.Invoke((int)ws_error.NONE, cptInfo);
            }
            else
            {
                CptInfosForMan cptInfo = new CptInfosForMan();
                RecieveEvents.onRecieveCptInfosForMan.Invoke((int)ws_error.SELFNETWORK, cptInfo);
            }
        }

    }
    #endregion
    #region SaveCptInfosforMan
    public static IEnumerator SaveCptInfosForMan(int addNumCpt, int addStaticNumPlayer, string cptCashHard, string cptCashEasy, DateTime endTime, string SubServerUrl)
    {
        // endTime uses DateTime.ToString(), so its text follows the current culture. The
        // SubServerUrl argument is sent as given, not GAME_UserInfos.SubServerUrl.
        string weburl = GAME_UserInfos.MainServerUrl + "/Service.svc/SaveCptInfosForMan?" + "addNumCpt=" + addNumCpt.ToString()
            + "&addNumStatic=" + addStaticNumPlayer.ToString()
            + "&hardCptDescription=" + WWW.EscapeURL(cptCashHard)
            + "&easyCptDescription=" + WWW.EscapeURL(cptCashEasy)
            + "&endTime=" + WWW.EscapeURL(endTime.ToString())
            + "&subServerUrl=" + WWW.EscapeURL(SubServerUrl);

        WWW w = new WWW(weburl);
        yield return w;
        yield return new WaitForSeconds(0.3f);

        // Replies through the same event as GetCptInfosForMan, so one listener handles both.
        if (RecieveEvents.onRecieveCptInfosForMan != null)
        {
            if (w.error == null)
            {
                CptInfosForMan cptInfo = Serializer.Deserialize<CptInfosForMan>(w);
                RecieveEvents.onRecieveCptInfosForMan.Invoke((int)ws_error.NONE, cptInfo);
            }
            else
            {
                CptInfosForMan cptInfo = new CptInfosForMan();
                RecieveEvents.onRecieveCptInfosForMan.Invoke((int)ws_error.SELFNETWORK, cptInfo);
            }
        }
    }
    #endregion
    #region GetAllowVersions
    public static IEnumerator GetAllowVersions()
    {
        string weburl = GAME_UserInfos.MainServerUrl + "/Service.svc/GetAllowVersions";

        WWW w = new WWW(weburl);
        yield return w;
        yield return new WaitForSeconds(0.3f);


        // As in UpgradeVersions, a failure produces no callback.
        if (RecieveEvents.onRecieveAllowVersions != null)
        {
            if (w.error == null)
            {
                AllowVersions allowVersions = Serializer.Deserialize<AllowVersions>(w);
                RecieveEvents.onRecieveAllowVersions((int)ws_error.NONE, allowVersions);
            }
        }
    }
    #endregion

    public void CheckConnectionToMasterServer()
    {
        StartCoroutine(CheckConnectionToMasterServerCR());
    }

    #region Monobehavior and connection refresh routines.
    private void Awake()
    {
        instance = this;
    }

    void Start()
    {
        // The reachability loop starts here and runs until the GameObject is deactivated or
        // destroyed.
        CheckConnectionToMasterServer();
    }

    void OnDestroy()
    {
        instance = null;
    }

    /// <summary>
    /// Polls Application.internetReachability, which reports whether a network is available, not
    /// whether the server answers. It rechecks every 5 seconds when reachable and every 3 seconds
    /// when not. Going offline also clears GameSignIn, and coming back online does not sign in
    /// again.
    /// </summary>
    IEnumerator CheckConnectionToMasterServerCR()
    {
        while (true)
        {
            NetworkReachability netStatus = Application.internetReachability;
            if (netStatus != NetworkReachability.NotReachable)
            {
                GAME_Status.g_bOnline = true;
                Debug.Log("---Online---");
                yield return new WaitForSeconds(5);
            }
            else
            {
                GAME_Status.g_bOnline = false;
                GAME_Status.GameSignIn = false;
                Debug.Log("---Offline---");
                yield return new WaitForSeconds(3);
            }
        }
    }

    #endregion

}
