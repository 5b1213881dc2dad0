/*
 * Drives the main scene's info labels and its game-over panel. Awake hides the labels, caches
 * their enabled colors, sets the static instance and subscribes to RecieveEvents, and OnDestroy
 * removes those handlers. Start begins two one-second repeating refreshes: one for name and best
 * score with a periodic sign-in retry, and one for the competition countdown. GameOver compares
 * the score with the stored scores, lays out the result labels, slides the buttons in through
 * ShowGameOverObjects and posts a new score. HideRateMeWindow or SetActiveButtonsOfGameOver
 * re-enables the buttons, and HideMainSceneAnimation slides everything out, as ShopButton does
 * before loading the shop.
 */
using UnityEngine;

public class ServiceForMain : MonoBehaviour {

	public UILabel userInfo;
	public UILabel cptInfo;

	public UISprite cherry_info;
	public UISprite stick_info;
	public UISprite time_info;

	public static bool bGetTimeFromServer = true;

	void Awake(){

		// The editor colors are kept here because both refresh methods paint the labels gray while
		// signed out and restore these colors once signed in.
		clEnableUserInfo = userInfo.color;
		clEnableCptInfo = cptInfo.color;
		userInfo.alpha = 0f;
		cptInfo.alpha = 0f;
		cherry_info.alpha = 0f;
		stick_info.alpha = 0f;
		time_info.alpha = 0f;
		// In train mode the stick info fades only up to 0.4 alpha, and rewinding first makes the
		// tween start from its beginning.
		if( GAME_UserInfos.bTrainMode == 1 ){
			stick_info.GetComponent<TweenAlpha>().to = 0.4f;
			stick_info.GetComponent<TweenAlpha>().ResetToBeginning();
			stick_info.GetComponent<TweenAlpha>().PlayForward();
		}

		if( GAME_UserInfos.playmode == GAME_Status.EasyMode ){
			time_info.gameObject.SetActive( false );
		}
		
		instance = this;
		// These handlers are static events, so OnDestroy must remove them, or the events would
		// keep calling this destroyed instance.
		RecieveEvents.onRecievePostScore += this.onRecievePostScore;
		RecieveEvents.onRecieveSignIn += this.onRecieveSignIn;
		
		panelGameOver.SetActive( false );
	}
	void OnDestroy()
	{
		RecieveEvents.onRecievePostScore -= this.onRecievePostScore;
		RecieveEvents.onRecieveSignIn -= this.onRecieveSignIn;
	}
	
	void InitDialogButtonWords(){
		
	}

	// Use this for initialization
	void Start () {

		if( GAME_UserInfos.playmode == GAME_Status.HardMode ){
			// Start indexes btnMainFour from 0 to 3, so the array needs at least four entries;
			// hard mode hides the third one.
			btnMainFour[2].gameObject.SetActive( false );
		}

		// Copying the first button's curve makes all four buttons move with the same easing.
		btnMainFour[1].GetComponent<TweenPosition>().animationCurve = btnMainFour[0].GetComponent<TweenPosition>().animationCurve;
		btnMainFour[2].GetComponent<TweenPosition>().animationCurve = btnMainFour[0].GetComponent<TweenPosition>().animationCurve;
		btnMainFour[3].GetComponent<TweenPosition>().animationCurve = btnMainFour[0].GetComponent<TweenPosition>().animationCurve;
		
		// The direct call fills the label at once. InvokeRepeating then calls the method by name
		// after 0.5 s and every second after, so renaming the method breaks the refresh.
		UpdateShowUserInfo();
		InvokeRepeating( "UpdateShowUserInfo", 0.5f, 1.0f );
		
		InvokeRepeating( "ShowCompetitionInfo", 0.0f, 1.0f );
		
		lb_stickLength.text = GAME_UserInfos.StickLength.ToString();

		// The score panel tween keeps its own x and z and targets the y of the competition info
		// label.
		score_panel.to = new Vector3(score_panel.gameObject.transform.localPosition.x, lbl_CompetitionInfo.gameObject.transform.localPosition.y, score_panel.gameObject.transform.localPosition.z); 
	}
	
	public void UpdateShowUserInfo(){

		// Sets the same tween target as Start, recomputed on every tick.
		score_panel.to = new Vector3(score_panel.gameObject.transform.localPosition.x, lbl_CompetitionInfo.gameObject.transform.localPosition.y, score_panel.gameObject.transform.localPosition.z); 

		if( ! GAME_Status.GameSignIn ){
			userInfo.color = new Color( 0.7f, 0.7f, 0.7f, 1f );
		}
		else{
			userInfo.color = clEnableUserInfo;
		}
		
		// The placeholder stored name is shown as GAME_Status.defaultName instead.
		if( GAME_UserInfos.Username == GAME_UserInfos.noneName ){
			userInfo.text = GAME_Status.defaultName;
		}
		else{
			userInfo.text = GAME_UserInfos.Username;
		}
		
		// When localeKind equals LNG_NUMBER the English text is used; otherwise LangDataInfos is
		// indexed by the locale.
		if( MultLangDB.localeKind == LANG_KIND.LNG_NUMBER )
			userInfo.text += "\n\nBest Score: " + GAME_UserInfos.BestScore;
		else
			userInfo.text += "\n\n" + MultLangDB.LangDataInfos[(int)MultLangDB.localeKind].lng_BestScore + ": " + GAME_UserInfos.BestScore;
		
		// nSignIn counts ticks while signed out. On the eleventh tick it calls SignUp when UserID
		// is negative, or SignIn otherwise, and starts counting again. The counter is static, so
		// the count carries over to a new instance.
		if( ! GAME_Status.GameSignIn ){
			nSignIn ++;
			if( nSignIn > 10 ){
				if( GAME_UserInfos.UserID < 0 ){
					if( GAME_Services.instance != null )
						GAME_Services.instance.SignUp();
				}
				else{
					if( GAME_Services.instance != null )
						GAME_Services.instance.SignIn();
				}
				nSignIn = 0;
			}
		}
		else{
			nSignIn = 0;
		}
		
	}

	void ShowCompetitionInfo(){
		if( ! GAME_Status.GameSignIn ){
			cptInfo.color = new Color( 0.7f, 0.7f, 0.7f, 1f );
		}
		else{
			cptInfo.color = clEnableCptInfo;
		}
		
		int nNumber = GAME_UserInfos.CompetitionNumber;
		// An expired competition is cleared to -1 here, so the "No Competition" branch below shows
		// instead.
		if( nNumber > 0 && GAME_UserInfos.CompetitionEndTime < System.DateTime.Now ){
			GAME_UserInfos.CompetitionNumber = -1;
			nNumber = -1;
		}

		if( nNumber > 0 ){
			string strCompetionInfo;
			
			if( MultLangDB.localeKind == LANG_KIND.LNG_NUMBER )
				strCompetionInfo = GAME_Status.GetOrderString( GAME_UserInfos.CompetitionNumber ) + " Competition\n";
			else
				strCompetionInfo = GAME_UserInfos.CompetitionNumber + MultLangDB.LangDataInfos[(int)MultLangDB.localeKind].lng_Order + " " + MultLangDB.LangDataInfos[(int)MultLangDB.localeKind].lng_Competition + "\n";

			// The time left is split into units and only the leading nonzero ones are shown. For
			// example, 93784 s gives 4 s and 1563 min, then 3 m and 26 h, then 2 h and 1 d, which
			// reads "1d 2h 3m 4s ". 45 s reads just "45s ".
			System.TimeSpan secondsForEnd = GAME_UserInfos.CompetitionEndTime - System.DateTime.Now;

			if( secondsForEnd.TotalSeconds > 0 ){
				int nRealSecond = (int) secondsForEnd.TotalSeconds;
				// With less than one whole second left, the cast gives 0 and the competition is
				// cleared.
				if( nRealSecond > 0 ){
					int nSeconds = nRealSecond % 60;
					nRealSecond /= 60;

					if( nRealSecond > 0 ){
						int nMinute = nRealSecond % 60;
						nRealSecond /= 60;

						if( nRealSecond > 0 ){
							int nHour = nRealSecond % 24;
							int nDay = nRealSecond / 24;
							if( nDay > 0 ){
								strCompetionInfo += nDay + "d ";
							}
							strCompetionInfo += nHour + "h ";
						}
						strCompetionInfo += nMinute + "m ";
					}
					strCompetionInfo += nSeconds + "s ";
				}
				else{
					GAME_UserInfos.CompetitionNumber = -1;
				}
				
				// The player's own score is shown only for a registered user whose competition
				// score is not negative.
				if( GAME_UserInfos.UserID >= 0 && GAME_UserInfos.CompetitionScore >= 0 ){
					if( MultLangDB.localeKind == LANG_KIND.LNG_NUMBER )
						strCompetionInfo += "\nMy Score: " + GAME_UserInfos.CompetitionScore;
					else
						strCompetionInfo += "\n" + MultLangDB.LangDataInfos[(int)MultLangDB.localeKind].lng_MyScore + ": " + GAME_UserInfos.CompetitionScore;
				}
			}
			cptInfo.gameObject.SetActive( true );
			// In debug mode the label keeps its previous text.
			if( ! GAME_Status.debug_mode )
				cptInfo.text = strCompetionInfo;
		}
		else{
			if( MultLangDB.localeKind == LANG_KIND.LNG_NUMBER )
				cptInfo.text = "No Competition";
			else
				cptInfo.text = MultLangDB.LangDataInfos[(int)MultLangDB.localeKind].lng_NoCompetition;
		}
	}

	// Update is called once per frame
	void Update () {
		// bShowUpdateDlg lets the upgrade dialog open only once. Whatever the result, both buttons
		// open the store and quit.
		if( GAME_Status.NotRightVersion && ! bShowUpdateDlg ){
			bShowUpdateDlg = true;
			
			DialogManager.Instance.SetLabel( Descripts.Str_OK, Descripts.Str_Cancel, Descripts.Str_OK );
			DialogManager.Instance.ShowSubmitDialog( "New Version updated!", "Please upgrade.", 
				(bool result)=>{
					Application.OpenURL( GAME_Status.urlStore );
					Application.Quit();
					return;
				} );
		}

		// The cherry costs are rewritten every frame, so any change made elsewhere shows at once.
		lb_NumForTrain.text = GAME_UserInfos.NumCherriesToPlayTrain.ToString();
		lb_NumForContinue.text = GAME_UserInfos.NumCherriesForPlay.ToString();
	}

	public void UpdateScore( int newScore ){

	}
	
	void ShowScores(){

	}
	
	void AppearRateMeWindow(){
	}
	
	/// <summary>
	/// Invoked by name two seconds after GameOver starts the rate-me animation.
	/// </summary>
	void SetEnableYellowStars(){
		g_star_yellow.gameObject.SetActive(true);
	}
	
	
	/// <summary>
	/// Invoked by name 1.5 s after GameOver, which lets the free-cherry button animate once the
	/// panel is in.
	/// </summary>
	void CheckAndActionFreeCherryButtons(){
		if( GAME_Status.notEnoughCherry == 1 ){
			NeedMoveFreeBtn.instance.StartAnimation();
		}
	}
	
	public void GameOver( int score, bool bShowRateMe ){
		m_bShowRateMeWindow = bShowRateMe;
		Invoke( "CheckAndActionFreeCherryButtons", 1.5f );

		// Clearing the flag lets one-tap guards such as ShopButton's accept a tap again.
		GAME_Status.bOneClick = false;
		if( ! GAME_Status.g_bOnline ){
			btnFreeCherry.GetComponent<DisableAllButtons>().SetDisableButton();
		}
		else{
			btnFreeCherry.GetComponent<DisableAllButtons>().SetEnableButton();
		}

		Debug.Log("Show Game Over");
		
		// While the rate-me window shows, the buttons stay disabled until HideRateMeWindow
		// re-enables them.
		ShowGameOverObjects( bShowRateMe );
		
		if( bShowRateMe ){
			rate_me_w.StartAnimation( MoveAnimationType.LEFTTORIGHT, true, 0.5f );
			Invoke( "SetEnableYellowStars", 2.0f );
		}
		
		// With a running competition, both the competition and best groups are laid out. Each
		// "new" marker appears only on a strictly higher score, which is stored before the posting
		// below.
		if( GAME_UserInfos.CompetitionNumber > 0 ){
			int nPlus = -1;
			cptG.SetActive( true );
			lblCptD.gameObject.SetActive( true );
			lblCptD.transform.localPosition = new Vector3( 0f, 23f, 0f );
			lblCptScore.gameObject.SetActive( true );
			lblCptScore.transform.localPosition = new Vector3( 0.0f, -11.6f, 0.0f );
			
			if (  score > GAME_UserInfos.CompetitionScore ){
				lblCptNewLabel.gameObject.SetActive( true );
				lblCptNewLabel.transform.localPosition = new Vector3( 100f, -12.6f, 0.0f );
				nPlus = 0;
				GAME_UserInfos.CompetitionScore = score;
			}
			else{
				lblCptNewLabel.gameObject.SetActive( false );
			}
			lblCptScore.text = GAME_UserInfos.CompetitionScore.ToString();
			
			bestG.transform.localPosition = new Vector3( 0f, -17f, 0.0f );
			lblBestD.gameObject.SetActive( true );
			lblBestD.transform.localPosition = new Vector3( 0f, -44.4f, 0f );
			lblBestScore.gameObject.SetActive( true );
			lblBestScore.transform.localPosition = new Vector3( 0f, -80f, 0f );
			
			if( score  > GAME_UserInfos.BestScore ){
				lblNewLabel.gameObject.SetActive( true );
				lblNewLabel.transform.localPosition = new Vector3( 100f, -80f, 0.0f );
				nPlus = 1;
				GAME_UserInfos.BestScore = score;
			}
			else{
				lblNewLabel.gameObject.SetActive( false );
			}
			lblBestScore.text = GAME_UserInfos.BestScore.ToString();
		}
		else{
			cptG.SetActive( false );
			lblBestScore.transform.localPosition = new Vector3( 0.0f, -90.0f, 0.0f );
			bestG.SetActive( true );
			bestG.transform.localPosition = new Vector3( 0.0f, 47f, 0.0f );
			if( score > GAME_UserInfos.BestScore ){
				lblNewLabel.gameObject.SetActive( true );
				lblNewLabel.transform.localPosition = new Vector3( 111f, -90f, 0.0f );
				GAME_UserInfos.BestScore = score;
			}
			else{
				lblNewLabel.gameObject.SetActive( false );
			}
			lblBestScore.text = GAME_UserInfos.BestScore.ToString();
		}
		
		// At most one score is posted per game over. The best score goes first when it beats the
		// last posted one; otherwise the competition score goes if it is higher. The third
		// argument tells which of the two is sent.
		if( GAME_UserInfos.UserID > 0 ){
			if( GAME_UserInfos.BestScore > GAME_UserInfos.PostedBestScore ){
				StartCoroutine( GAME_Services.PostNewScore( GAME_UserInfos.UserID, GAME_UserInfos.BestScore, true ) );			
			}
			else if( GAME_UserInfos.CompetitionNumber > 0 && GAME_UserInfos.CompetitionScore > GAME_UserInfos.PostedCompetitionScore ){
				StartCoroutine( GAME_Services.PostNewScore( GAME_UserInfos.UserID, GAME_UserInfos.CompetitionScore, false ) );
			}
		}
	}
		
	/// <summary>
	/// Re-enables the game-over buttons, the free-cherry one only online. bClose passes 0.5 instead
	/// of 2 to the slide-out animation.
	/// </summary>
	public void HideRateMeWindow( bool bClose = false ){
		// The window slides out only if GameOver showed it.
		if( m_bShowRateMeWindow ){
			if( ! bClose ){
				rate_me_w.StartAnimation( MoveAnimationType.LEFTTORIGHT, false, 2f );
			}
			else{
				rate_me_w.StartAnimation( MoveAnimationType.LEFTTORIGHT, false, 0.5f );
			}
		}

		for( int i=0;i<btnMainFour.Length;i++ ){
			btnMainFour[i].GetComponent<UIButton>().isEnabled = true;
		}
		btnContinue.GetComponent<DisableAllButtons>().SetEnableButton();
		if( GAME_Status.g_bOnline ){
			btnFreeCherry.GetComponent<DisableAllButtons>().SetEnableButton();
		}

		if( GAME_UserInfos.playmode == GAME_Status.EasyMode ){
			btnTrain.GetComponent<DisableAllButtons>().SetEnableButton();
		}
	}

	private void onRecievePostScore(){
		
		if( GAME_Status.GameSignIn && GAME_UserInfos.NeededInputUsername <= 0 && GAME_UserInfos.NeededInputPaypal > 0 ){
		}
	}
	
	private void onRecieveSignIn( int nError, SignUpRet sRet ){

	}

	private void OpenNewVersion(){
		Application.OpenURL( GAME_Status.urlStore );
	}


	private void PlayGame(){
		
	}
	
	private void OnFailedConnection( int nError ){
		
	}
	
	/// <summary>
	/// Enables or disables all game-over buttons together. The train button is touched only in easy
	/// mode, and the free-cherry one is enabled only online.
	/// </summary>
	public void SetActiveButtonsOfGameOver( bool bShow ){
		Debug.Log( "-------- : SetActiveButtonsOfGameOver ---------- start +" );
		if( bShow ){
			if( GAME_Status.g_bOnline ){
				btnFreeCherry.GetComponent<DisableAllButtons>().SetEnableButton();
				// Both the DisableAllButtons state and the UIButton itself are toggled, so the
				// button looks and acts enabled.
				btnFreeCherry.GetComponent<UIButton>().isEnabled = true;
			}
			btnContinue.GetComponent<DisableAllButtons>().SetEnableButton();

			if( GAME_UserInfos.playmode == GAME_Status.EasyMode ){
				btnTrain.GetComponent<DisableAllButtons>().SetEnableButton();
			}

			Debug.Log( "-------- : SetActiveButtonsOfGameOver ---------- bShow +" );
		}
		else{
			// On disable, the free-cherry button is turned off whether or not the game is online.
			btnFreeCherry.GetComponent<DisableAllButtons>().SetDisableButton();
			btnFreeCherry.GetComponent<UIButton>().isEnabled = false;
			btnContinue.GetComponent<DisableAllButtons>().SetDisableButton();

			if( GAME_UserInfos.playmode == GAME_Status.EasyMode ){
				btnTrain.GetComponent<DisableAllButtons>().SetDisableButton();
			}

			Debug.Log( "-------- : SetActiveButtonsOfGameOver ---------- bShow false +" );
		}
		
		
		for( int i=0;i<btnMainFour.Length;i++ ){
			if( bShow )
				btnMainFour[i].GetComponent<UIButton>().isEnabled = true;
			else
				btnMainFour[i].GetComponent<UIButton>().isEnabled = false;
		}
		
		// The background fades forward here in both cases; HideMainSceneAnimation plays it in
		// reverse.
		if( blackGround != null )
			blackGround.PlayForward();

		Debug.Log( "-------- : SetActiveButtonsOfGameOver ---------- end +" );
	}
	
	/// <summary>
	/// Slides the buttons in with random delays of 0 to 0.2 s and the wooden panel from the top. It
	/// then disables the buttons when the rate-me window will cover them.
	/// </summary>
	public void ShowGameOverObjects( bool bShowRateMe ){

		for( int i=0;i<btnMainFour.Length;i++ ){
			btnMainFour[i].StartAnimation( MoveAnimationType.RANDOM_LEFTRIGHT, true, 0.0f );
		}
		if( GAME_UserInfos.playmode == GAME_Status.EasyMode ){
			btnTrain.StartAnimation( MoveAnimationType.DOWNTOUP, true, Random.Range( 0.0f, 0.2f ) );
		}
		btnContinue.StartAnimation( MoveAnimationType.DOWNTOUP, true, Random.Range( 0.0f, 0.2f ) );
		btnFreeCherry.StartAnimation( MoveAnimationType.DOWNTOUP, true, Random.Range( 0.0f, 0.2f ) );
		goWoodenPanel.StartAnimation( MoveAnimationType.UPTODOWN, true, 0.0f );
		SetActiveButtonsOfGameOver( ! bShowRateMe );
	}

	/// <summary>
	/// Makes sure the upgrade dialog opens once per instance.
	/// </summary>
	bool	bShowUpdateDlg = false;

	public static ServiceForMain instance;
	public GameObject	cptG;
	public UILabel lblCptD;
	public UILabel lblCptScore;
	public UISprite lblCptNewLabel;
	
	public GameObject	bestG;
	public UILabel		lblBestD;
	public UILabel		lblBestScore;
	public UISprite		lblNewLabel;

	public UILabel lb_NumForContinue;
	public UILabel lb_NumForTrain;
	
	public GameObject panelGameOver;
	public GameObject mainCamera;
	public TweenAlpha	blackGround;
	
	public ControlTweenPosition goWoodenPanel;

	public ControlTweenPosition[] btnMainFour;
	public ControlTweenPosition btnContinue;
	public ControlTweenPosition btnFreeCherry;
	public ControlTweenPosition btnTrain;
	
	public TweenAlpha		messageAlpha;
	public TweenAlpha		postdescript;
	
	public ControlTweenPosition rate_me_w;
	public G_star_yellow g_star_yellow;
	
	/// <summary>
	/// Set by GameOver and read by HideRateMeWindow to decide whether there is a window to slide
	/// out.
	/// </summary>
	private	bool			m_bShowRateMeWindow;
	
	
	public UILabel lb_stickLength;
	public TweenScale spr_stick;
	
	public TweenPosition score_panel;

	public GameObject lbl_CompetitionInfo;

	/// <summary>
	/// Stops the free-button animation. When bNew is set, it moves the camera 100 units up over
	/// animationSeconds from where it is now. It fades the background out over the same time and
	/// slides each button and the panel out with small random delays.
	/// </summary>
	public void HideMainSceneAnimation( float animationSeconds, bool bNew = true ){
		if( NeedMoveFreeBtn.instance != null ){
			NeedMoveFreeBtn.instance.StopAnimation();
		}
		
		TweenPosition tweenPos_Cam = mainCamera.GetComponent<TweenPosition>();
		if( bNew && tweenPos_Cam != null ){
			tweenPos_Cam.from = mainCamera.transform.localPosition;
			tweenPos_Cam.to = mainCamera.transform.localPosition + new Vector3(0f, 100f, 0f);
			tweenPos_Cam.duration = animationSeconds;
			tweenPos_Cam.ResetToBeginning();
			tweenPos_Cam.PlayForward();
		}
		
		if( blackGround != null ){
			blackGround.duration = animationSeconds;
			blackGround.PlayReverse();
		}

		for( int i=0;i<btnMainFour.Length;i++ ){
			btnMainFour[i].StartAnimation( MoveAnimationType.UPTODOWN, false, Random.Range( 0.1f, 0.4f ) );
		}
		if( GAME_UserInfos.playmode == GAME_Status.EasyMode ){
			btnTrain.StartAnimation( MoveAnimationType.UPTODOWN, false, Random.Range( 0.0f, 0.1f ) );
		}
		btnContinue.StartAnimation( MoveAnimationType.UPTODOWN, false, Random.Range( 0.0f, 0.1f ) );
		btnFreeCherry.StartAnimation( MoveAnimationType.UPTODOWN, false, Random.Range( 0.0f, 0.1f ) );

		goWoodenPanel.StartAnimation( MoveAnimationType.RANDOM_LEFTRIGHT, false, 0.0f );
	}

	public void StartAnimationForSticklabel(){
		if( spr_stick != null ){
			spr_stick.enabled = true;
		}
	}

	public void StopAnimationForSticklabel(){
		// StopAnimation runs by name after 0.5 s and rewinds and disables the stick tween.
		Invoke( "StopAnimation", 0.5f );
	}

	public AudioClip clickSound;

	/// <summary>
	/// Plays the button click sound, where the scene gives one.
	/// </summary>
	public void PlayClickSound(){
		if( clickSound != null && audio != null ){
			audio.clip = clickSound;
			audio.Play();
		}
	}

	void StopAnimation(){
		if( spr_stick != null ){
			spr_stick.ResetToBeginning();
			spr_stick.enabled = false;
		}
	}

	private CompetitionTime cptTimeInfo;
	private Color clEnableUserInfo;
	private Color clEnableCptInfo;

	/// <summary>
	/// Static, so the sign-in retry count survives a reload of this scene.
	/// </summary>
	private static int nSignIn = 0;
}
