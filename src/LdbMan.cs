/*
 * Drives the leaderboard window. AppearAnimation sorts both score lists, fills the competition and
 * static labels, estimates the player's rank, rebuilds one row per entry and tweens the window in
 * from a corner. CloseAnimaion tweens it back and hides it after a delay. Rows are kept between
 * calls so the next fill can destroy them, and ResetPos restacks them after a short delay.
 */
using UnityEngine;
using System;

public class LdbMan : MonoBehaviour {
	
	/// <summary>
	/// Set in Awake; buttons such as the tab and close buttons reach the window through it.
	/// </summary>
	public static LdbMan instance;
	public GameObject ldbWnd;
	public GameObject ldbBtn;
	public GameObject rootPos;
	public GameObject gameOverPanel;
	
	public UILabel numStaticPlayers;
	public UILabel rankStatic;
	public UILabel numCptPlayers;
	
	public UILabel lb_rank_top;
	public UILabel descCpt;
	public UILabel lb_TabCptNumber;
	
	public GameObject pInfo;
	public GameObject cptFinished;
	public GameObject CompetitionGrid;
	public GameObject StaticGrid;
	public GameObject CptScrollView;
	public GameObject StaticScrollView;
	
	public GameObject tabStatic;
	public GameObject tabCompetition;
	
	public TweenColor cptCptTweenColor;
	
	public Camera ldbCamera;
	
	public GameObject cherryGroup;
	
	public Camera uiCamera;
	public Transform posLeftTop;
	public Transform posRightTop;
	public Transform parentObj;

	TweenPosition posTween;
	TweenScale scaleTween;
	/// <summary>
	/// Rows made by the last AddPlayerInfos call, one per entry, destroyed on the next call.
	/// </summary>
	GameObject[] arrayCptObjs;
	GameObject[] arraySttObjs;
	Vector3 startPos;

	void Awake()
	{
		instance = this;
	}
	
	
	/// <summary>
	/// Resizes the UI camera so its visible width equals the world distance between posLeftTop and
	/// posRightTop.
	/// </summary>
	void ResetParentScale()
	{
		float width =posRightTop.transform.position.x-posLeftTop.transform.position.x;
		// height holds the visible width, aspect × 2 × size: with size 5 and aspect 1.6 it is 16,
		// a span of 4 gives a ratio of 4, and size becomes 1.25.
		float height =uiCamera.aspect*uiCamera.orthographicSize*2.0f;
		
		uiCamera.orthographicSize/=(height/width);
	}
	
	// Use this for initialization
	void Start () {
		ResetParentScale();
		
		posTween = ldbWnd.GetComponent<TweenPosition>();
		scaleTween = ldbWnd.GetComponent<TweenScale>();
		
		posTween.enabled = false;
		scaleTween.enabled = false;
		
		ldbWnd.SetActive(false);
		
		startPos=new Vector3(-55.0f, -145.0f, 0);
		
		if(GAME_UserInfos.playmode==GAME_Status.EasyMode)
		{
			cherryGroup.SetActive(true);
		}
		else
		{
			cherryGroup.SetActive(false);
		}
	}
	

	public void AppearAnimation(Leaderboards lds)
	{
		// Sorting first makes list index equal rank, which the rank lookup and row numbers rely
		// on.
		SortLeaderboard(ref lds);
		
		numCptPlayers.text = lds.numCptPlayers.ToString();
		
		// A positive cptNumber shows the competition as live; zero or negative shows cptFinished,
		// stops the color tween and labels the negated number, so -3 becomes the third
		// competition.
		if(lds.cptNumber > 0)
		{
			if(MultLangDB.localeKind == LANG_KIND.LNG_NUMBER)
				lb_TabCptNumber.text = GAME_Status.GetOrderString(lds.cptNumber) + " Competition";
			else
				lb_TabCptNumber.text = lds.cptNumber.ToString() + MultLangDB.LangDataInfos[(int)MultLangDB.localeKind].lng_Order
											+ " " + MultLangDB.LangDataInfos[(int)MultLangDB.localeKind].lng_Competition;
			
			cptFinished.SetActive(false);
			cptCptTweenColor.enabled = true;
		}
		else	
		{
			if(MultLangDB.localeKind == LANG_KIND.LNG_NUMBER)
				lb_TabCptNumber.text = GAME_Status.GetOrderString(-lds.cptNumber) + " Competition";
			else
				lb_TabCptNumber.text = (-lds.cptNumber).ToString() + MultLangDB.LangDataInfos[(int)MultLangDB.localeKind].lng_Order
											+ " " + MultLangDB.LangDataInfos[(int)MultLangDB.localeKind].lng_Competition;
			
			cptFinished.SetActive(true);
			cptCptTweenColor.enabled = false;
		}
		
		descCpt.text = lds.strCash;
	
		if(MultLangDB.localeKind == LANG_KIND.LNG_NUMBER)
		{
			// The #,###0 format groups thousands, so 12345 becomes 12,345 with the culture's
			// separator and 0 stays 0.
			numCptPlayers.text = string.Format("{0:#,###0}", lds.numCptPlayers) + " players";
			numStaticPlayers.text = string.Format("{0:#,###0}", lds.numStaticPlayers) + " players";
		}
		else
		{
			numCptPlayers.text = string.Format("{0:#,###0}", lds.numCptPlayers) + MultLangDB.LangDataInfos[(int)MultLangDB.localeKind].lng_Players;
			numStaticPlayers.text = string.Format("{0:#,###0}", lds.numStaticPlayers) + MultLangDB.LangDataInfos[(int)MultLangDB.localeKind].lng_Players;
		}
			
		int numScore=0;
		if(GAME_UserInfos.playmode==GAME_Status.EasyMode)
		{
			numScore= GAME_UserInfos.EasyCompetitionScore;
		}
		else
		{
			numScore= GAME_UserInfos.HardCompetitionScore;
		}
			
		// -1 means no rank; it stays so when the list is missing or empty, when the score is not
		// positive and below the list, or when a qualifying score's username is absent.
		int rankInt = -1;
		if(lds.topscores != null)
		if(lds.topscores.cptInfos != null)
		if(lds.topscores.cptInfos.Count > 0)
		{
			int lowestScore = lds.topscores.cptInfos[lds.topscores.cptInfos.Count-1].score;

			if(numScore >= lowestScore)
			{
				for(int i=0;i<lds.topscores.cptInfos.Count;i++)
				{
					if(lds.topscores.cptInfos[i].username == GAME_UserInfos.Username)
					{
						rankInt=i+1;	
						break;
					}
				}
			}
			else if(numScore>0)
			{
				// Below the list the rank is interpolated over unlisted players: with 10 listed,
				// lowest score 500, 1000 players and score 250, ranknumber is 990 and rank is 10 +
				// 0.5 × 990 = 505.
				int ranknumber=lds.numCptPlayers - lds.topscores.cptInfos.Count;
				rankInt = lds.topscores.cptInfos.Count + (int)((1.0f-(float)numScore/lowestScore)*ranknumber);
			}
		}
		
		if(rankInt > 0)
		{
			lb_rank_top.text = GAME_Status.GetOrderString(rankInt);
		}
		else
		{
			lb_rank_top.text = "No ranking!";
		}
		
		int numScore2 = 0;
		if(GAME_UserInfos.playmode==GAME_Status.EasyMode)
		{
			numScore2= GAME_UserInfos.EasyBestScore;
		}
		else
		{
			numScore2= GAME_UserInfos.HardBestScore;
		}
			
		int rankInt2 = -1;
		if(lds.topscores != null)
		if(lds.topscores.staticInfos != null)
		if(lds.topscores.staticInfos.Count > 0)
		{
			int lowestScore = lds.topscores.staticInfos[lds.topscores.staticInfos.Count-1].score;
			if(numScore2 >= lowestScore)
			{
				for(int i=0;i<lds.topscores.staticInfos.Count;i++)
				{
					if(lds.topscores.staticInfos[i].username == GAME_UserInfos.Username)
					{
						rankInt2=i+1;
						break;
					}
				}
			}
			else if(numScore2>0)
			{
				int ranknumber=lds.numStaticPlayers - lds.topscores.staticInfos.Count;
				rankInt2 = lds.topscores.staticInfos.Count + (int)((1.0f-(float)numScore2/lowestScore)*ranknumber);
			}
			// rankStatic is only written when the static list has entries; otherwise it keeps its
			// previous text.
			if(rankInt2 > 0)
			{
				rankStatic.text = GAME_Status.GetOrderString(rankInt2);
			}
			else
			{
				rankStatic.text = "No played!";
			}
		}
		
		// The preselected tab follows the same cptNumber sign as the label above.
		if(lds.cptNumber > 0)
		{
			tabStatic.GetComponent<UIToggle>().startsActive = false;
			tabCompetition.GetComponent<UIToggle>().startsActive = true;
		}
		else
		{
			tabStatic.GetComponent<UIToggle>().startsActive = true;
			tabCompetition.GetComponent<UIToggle>().startsActive = false;
		}
		AddPlayerInfos(lds);

		ldbWnd.SetActive(true);

		posTween.enabled=true;
		// Moves from startPos to the origin over 1 second while scale grows from zero over 1.5;
		// ResetToBeginning follows the new from values so playback starts there.
		posTween.from = new Vector3(-55.0f, -145.0f, 0);
		posTween.to = new Vector3(0, 0, 0);
		posTween.ResetToBeginning();
		posTween.delay = 0.0f;
		posTween.duration = 1.0f;
		posTween.PlayForward();
		
		scaleTween.enabled=true;
		scaleTween.from = new Vector3(0.0f, 0.0f, 0.0f);
		scaleTween.to = new Vector3(1.0f, 1.0f, 1.0f);
		scaleTween.ResetToBeginning();
		scaleTween.delay = 0.0f;
		scaleTween.duration = 1.5f;
		scaleTween.PlayForward();
	}
	
	
	void AddPlayerInfos(Leaderboards lds)
	{
		// Old rows are destroyed first so repeated calls don't stack rows in the grids.
		if(arrayCptObjs != null)
		{
			for(int i=0;i<arrayCptObjs.Length;i++)
			{
				if(arrayCptObjs[i] != null)
				{
					 DestroyObject(arrayCptObjs[i]);
				}
			}
			arrayCptObjs = null;
		}
	
		if(lds.topscores!=null)
		{
		if(lds.topscores.cptInfos!=null)
		{
			arrayCptObjs=new GameObject[lds.topscores.cptInfos.Count];
			
			for(int i=0;i<lds.topscores.cptInfos.Count;i++)
			{
				// One pInfo copy per entry; competition rows get their positions later in
				// ResetPosItems.
				arrayCptObjs[i] = (GameObject)Instantiate(pInfo);
				// Assigning transform.parent keeps the world scale, so localScale is reset to 1 to
				// undo the grid's scaling.
				arrayCptObjs[i].transform.parent = CompetitionGrid.transform;
				arrayCptObjs[i].transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
				arrayCptObjs[i].GetComponent<PlayerInfoPin>().SetPlayerInfo(lds.topscores.cptInfos[i].username, lds.topscores.cptInfos[i].score, lds.topscores.cptInfos[i].deviceID, i+1);

			}
		}
		}
		
		if(arraySttObjs != null)
		{
			for(int i=0;i<arraySttObjs.Length;i++)
			{
				if(arraySttObjs[i] != null)
				{
					 DestroyObject(arraySttObjs[i]);
				}
			}
			arraySttObjs = null;
		}
		if(lds.topscores!=null)
		{
			if(lds.topscores.staticInfos!=null)
			{
				arraySttObjs=new GameObject[lds.topscores.staticInfos.Count];
				
				for(int i=0;i<lds.topscores.staticInfos.Count;i++)
				{
					arraySttObjs[i] = (GameObject)Instantiate(pInfo);
					arraySttObjs[i].transform.parent = StaticGrid.transform;
					arraySttObjs[i].transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
					// Rows stack downward 80 units apart, so the third row (i = 2) sits at y =
					// -160.
					arraySttObjs[i].transform.localPosition = new Vector3(0, -i*80, 0);
					arraySttObjs[i].GetComponent<PlayerInfoPin>().SetPlayerInfo(lds.topscores.staticInfos[i].username, lds.topscores.staticInfos[i].score, lds.topscores.staticInfos[i].deviceID, i+1);
				}
			}
		}	

		ResetPos();
	}
	
	public void ResetPos()
	{
		// Layout runs 0.2 seconds later through Invoke; the tab buttons call this to restack both
		// lists.
		Invoke("ResetPosItems",0.2f);
	}
	
	void ResetPosItems()
	{
		CptScrollView.transform.localPosition = new Vector3(0, 222, 0);
		StaticScrollView.transform.localPosition = new Vector3(0, 222, 0);
		
		if(arrayCptObjs != null)
		{
			for(int i=0;i<arrayCptObjs.Length;i++)
			{
				arrayCptObjs[i].transform.localPosition = new Vector3(0, -i*80, 0);
			}
		}
		if(arraySttObjs != null)
		{
			for(int i=0;i<arraySttObjs.Length;i++)
			{
				arraySttObjs[i].transform.localPosition = new Vector3(0, -i*80, 0);
			}
		}
	}
	
	void CloseGameOver()
	{
		gameOverPanel.SetActive(false);
	}
		
	public void CloseAnimaion()
	{
		if(!ldbWnd.activeSelf)
			return;

		posTween.enabled = true;
		// Starts from the current position and scale, so a close during the opening tween shrinks
		// from wherever the window is.
		posTween.from = ldbWnd.transform.localPosition;
		posTween.to = startPos;
		posTween.delay = 0.0f;
		posTween.duration = 0.5f;
		posTween.ResetToBeginning();
		posTween.PlayForward();
		
		scaleTween.enabled = true;
		scaleTween.from = ldbWnd.transform.localScale;
		scaleTween.to = new Vector3(0, 0, 0);
		scaleTween.ResetToBeginning();
		scaleTween.delay = 0.0f;
		scaleTween.duration = 0.5f;
		scaleTween.PlayForward();
		
		// The window is deactivated 1 second later, after the 0.5-second tweens end; the game-over
		// panel is shown at once.
		Invoke("DisableWindow", 1.0f);
		
		gameOverPanel.SetActive(true);
	}
	
	void DisableWindow()
	{
		posTween.enabled = false;
		scaleTween.enabled = false;
		ldbWnd.SetActive(false);
	}

	void Update () {
		
	}
	
	/// <summary>
	/// Exchange sort of both lists in place, highest score first; equal scores put the earlier
	/// updatedtime first, so scores 5 and 9 swap to 9, 5. Convert.ToDateTime runs only on ties and
	/// throws FormatException on unreadable text.
	/// </summary>
	bool SortLeaderboard(ref Leaderboards ldb)
	{
		bool ret=false;
		
		if(ldb.topscores!=null)
		{
			if(ldb.topscores.staticInfos!=null)
			if(ldb.topscores.staticInfos.Count > 0)
			for(int i=0;i<ldb.topscores.staticInfos.Count-1;i++)
			{
				for(int j=i+1;j<ldb.topscores.staticInfos.Count;j++)
				{
					if(ldb.topscores.staticInfos[i].score <= ldb.topscores.staticInfos[j].score)
					{
						bool bChangeTwo = true;
						if(ldb.topscores.staticInfos[i].score == ldb.topscores.staticInfos[j].score)
						{
							if(Convert.ToDateTime(ldb.topscores.staticInfos[i].updatedtime) <= Convert.ToDateTime(ldb.topscores.staticInfos[j].updatedtime))
							{
								bChangeTwo=false;
							}
						}
						if(bChangeTwo)
						{
							PlayerInfo temp = ldb.topscores.staticInfos[i];
							ldb.topscores.staticInfos[i]=ldb.topscores.staticInfos[j];
							ldb.topscores.staticInfos[j]=temp;
						}
					}
				}
			}
			
			if(ldb.topscores.cptInfos!=null)
			if(ldb.topscores.cptInfos.Count > 0)
			for(int i=0;i<ldb.topscores.cptInfos.Count-1;i++)
			{
				for(int j=i+1;j<ldb.topscores.cptInfos.Count;j++)
				{
					if(ldb.topscores.cptInfos[i].score <= ldb.topscores.cptInfos[j].score)
					{
						bool bChangeTwo = true;
						if(ldb.topscores.cptInfos[i].score == ldb.topscores.cptInfos[j].score)
						{
							if(Convert.ToDateTime(ldb.topscores.cptInfos[i].updatedtime) <= Convert.ToDateTime(ldb.topscores.cptInfos[j].updatedtime))
							{
								bChangeTwo=false;
							}
						}
						if(bChangeTwo)
						{
							PlayerInfo temp = ldb.topscores.cptInfos[i];
							ldb.topscores.cptInfos[i]=ldb.topscores.cptInfos[j];
							ldb.topscores.cptInfos[j]=temp;
						}
					}
				}
			}
		}
		
		return ret;
	}
}
