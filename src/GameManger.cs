/*
 * Runs one play session of a stick-bridge game. Holding the pointer grows a stick from the current
 * ground, and releasing drops it at an angle worked out against the grounds ahead. The character
 * then walks the stick and either lands on a later ground or falls. Grounds and bridges live in
 * fixed slot arrays, with slot mainGroundIndex as the current ground; after each landing MoveEnd
 * shifts both arrays left, fills new grounds and saves the layout so InitializeGame can rebuild
 * it. Update drives everything from the bStatusIncreaseBridge, bWalk, bMoveCamera and bGamePlaying
 * states, using Invoke timers for delayed steps. GameOver leads through dialogs and ads to the
 * service layer, and ContinueGame restores the run on the current ground.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class GameManger : MonoBehaviour {
    /// <summary>
    /// Static handle to the running instance. Awake sets it and OnDestroy clears it, so it is null
    /// once this object is gone.
    /// </summary>
    public static GameManger manager;

    public GameObject mainUI;
    public UILabel lblScore;
    public UILabel lb_bonus;
    public GameObject lblDescription;
    public UILabel lblDebug;

	public GameObject GameOverPanel;

    public WaterAnimation background;
    /// <summary>
    /// Start uses index 1 when WhiteCharacter is 1 and index 0 otherwise, and deactivates the other
    /// one; all later code works on the chosen one.
    /// </summary>
    public CharacterController[] characters;
    CharacterController character;
    /// <summary>
    /// Read from leftGround and rightGround in Start. startPos is where the first ground and
    /// character are placed, and the x distance between the two sets maxDist.
    /// </summary>
    public Vector3 startPos,endPos;

    /// <summary>
    /// Ground slots. A ground's x is its right edge, and the ground spans from x minus its x scale
    /// up to x. This is why the walk, cherry placement and the stick angle all subtract the scale.
    /// </summary>
    public GameObject[] grounds;
    public Bridge[] bridges;
    /// <summary>
    /// mainGroundIndex (1) is the slot of the ground the character stands on, and endGroundIndex is
    /// the last filled slot. mainBridgeIndex (2) is the stick being built, and the slot before it
    /// keeps the stick last walked.
    /// </summary>
    int mainGroundIndex = 1,mainBridgeIndex = 2 ,endGroundIndex;

    public GameObject leftGround,rightGround;
    GameObject tmpGround;
    /// <summary>
    /// Prefab cloned for every random ground; each clone takes its z and y scale from this
    /// template.
    /// </summary>
    public GameObject newGround;
    /// <summary>
    /// minBridgeLength and minGroundLength only feed minDist in Start. After that, the two ground
    /// lengths are replaced by the easy or hard width range.
    /// </summary>
    public float minBridgeLength,minGroundLength,maxGroundLength;

    public float walkSpeed;
    /// <summary>
    /// The character stands this far left of a ground's right edge, both at the start and after it
    /// walks across a landed ground.
    /// </summary>
    float diffCAG = 2.7f;  //diff between Character and MainGround

    public AudioClip[] deathSound;
    public AudioClip victorySound;
    public AudioClip fallSound;
    public AudioClip  waterJumpSound;
    public AudioClip plusCherrySound;

    public GameObject BackGroundMusic;

    public UILabel stickLength;
    public UISprite stick_info;

    public UILabel lb_minues;
    public UILabel lb_seconds;
    public UILabel lb_mseconds;

    /// <summary>
    /// Grounds kept ready past the current one: the start and every landing fill slots up to
    /// mainGroundIndex + 2.
    /// </summary>
    int nDefaultGround = 2;

    public float easyMinGround;
    public float easyMaxGround;
    public float hardMinGround;
    public float hardMaxGround;

    public float minCherryGround;
    public float maxCherryGround;

    /// <summary>
    /// Range for the x step from one ground's right edge to the next, set once in Start from the
    /// scene grounds and the play mode.
    /// </summary>
    float minDist,maxDist;

    /// <summary>
    /// 0 idle, 1 walking the dropped stick toward ptReach, 2 walking across the landed ground to
    /// its standing point.
    /// </summary>
    int bWalk = 0;
    int nOnGround = -1;
    /// <summary>
    /// ContinueGame sets 3, which lasts until ShowLengthText sets 0 again. Any value above 0 makes
    /// GameOver return at once.
    /// </summary>
    public int bGamePlaying = -1;//0:playing 1: game_Over, 2: enter_nickname;
    bool bSuccess = false;

    /// <summary>
    /// Stick tip the character walks to, and the unit direction of that walk; GetBridgeAngle sets
    /// both on release.
    /// </summary>
    Vector2 ptReach;
    Vector2 walkDirect;
    /// <summary>
    /// Stick phase: 0 idle, 1 waiting for a press, 2 growing while held, 3 released. If the
    /// hard-mode clock runs out during phase 3, ending the run is left to the landing.
    /// </summary>
    int bStatusIncreaseBridge = 0;

    public GameObject prefBridge;
    public float speedIncreaseBridge;

    /// <summary>
    /// Slot of the ground the character landed on. This class only reads it in CheckLive and
    /// MoveEnd, and sets it back to -1 after each landing.
    /// </summary>
    public int nFalledGround = -1 ;

    public int nLeaveGround = 0;

    /// <summary>
    /// Update subtracts these from the character position (while walking) or from mainGroundPos
    /// (otherwise) to get the camera target. Both start as the initial character position and
    /// startPos, so the camera keeps its starting offset.
    /// </summary>
    Vector3 diffCamAndCha = new Vector3();
    Vector3 diffCamAndMainGround = new Vector3();

    Vector3 mainGroundPos;
    /// <summary>
    /// Camera mode: 0 still, 1 follow, 2 scroll back after a continue and then call ShowLengthText.
    /// </summary>
    int bMoveCamera = 0;
    Vector2 orgCharaPos;

    int _score = 0;

    public float tMove;

    /// <summary>
    /// x where the character stood on the current ground, refreshed after each landing;
    /// RunContinueGame puts the character back there.
    /// </summary>
    float fOriginalCharacterX;

    public float minHeight;
    public float maxHeight;

    
    /// <summary>
    /// Set by GetBridgeAngle: 180 when the stick meets no ground, otherwise 90 minus the resting
    /// angle in degrees. The walk reads it to tilt the character.
    /// </summary>
    float fRealAngle = 0f;

    /// <summary>
    /// Stick cap in display units, taken from the player's StickLength; Update converts it to world
    /// units.
    /// </summary>
    float maxShowLengthofStick;
    
    float fallableHeight;

    public GameObject cherryObject;
    /// <summary>
    /// Holds up to 100 cherries, kept packed from slot 0; every loop over it stops at the first
    /// null.
    /// </summary>
    GameObject[] m_arrayCherries;
    public UILabel cherryNumber;
    public TweenPosition cherrySprite;

    /// <summary>
    /// Cherries eaten since the last landing. CheckEatCherry banks them and RecoveryCherryActive
    /// drops them.
    /// </summary>
    int nEatCherry = 0;

    /// <summary>
    /// Slot of the last ground given a front cherry. CreateNewGround rolls for a new cherry only
    /// more than two grounds later, and MoveEnd shifts this value along with the slots.
    /// </summary>
    int iGroundForLastCherry = -1;

    bool bFalling = false;
    /// <summary>
    /// Half the orthographic view height and width, set in Start.
    /// </summary>
    public static float camHalfHeight,camHalfWidth;

    /// <summary>
    /// Distance from startPos to the right view edge at start. It bounds the steps next to fruit
    /// grounds, so that the ground two back and the new ground stay within that span.
    /// </summary>
    float maxOneBridgeLength;

    bool bCheckLive;
    bool bEnterFrontCollider;

    public GameObject input_nickname_w;

    public GameObject msgClickAd;

    public UILabel lbl_plus_cherry_number;
    /// <summary>
    /// Lets MoveEnd run its body once per landing. Update clears it each frame it schedules
    /// MoveEnd; once MoveEnd proceeds it sets the flag and bWalk drops to 0, so calls still queued
    /// return at once.
    /// </summary>
    bool bMoveEnd = false;

    /// <summary>
    /// True when the scene opens after a death. The game-over flow then skips the sign-in cycle,
    /// the training refund, the best-score check and the interstitial. AfterShowAdsPopup clears it.
    /// </summary>
    bool bStartGameOver;

    /// <summary>
    /// Set when the stick hit its cap during the last press; together with showLength it decides
    /// the short-stick shop prompt at game over.
    /// </summary>
    bool bReachedMaxStick;
    /// <summary>
    /// Whether the press began with the character within 1.5 units of the ground's right edge; it
    /// decides the character shop prompt at game over.
    /// </summary>
    bool bNearCharacPos;

    /// <summary>
    /// Last stick length in display units.
    /// </summary>
    float showLength;

    /// <summary>
    /// Set when the hard-mode clock runs out; the next landing or stick prompt then ends the run.
    /// </summary>
    bool bFinishedTime = false;

    public GameObject[] trainGrounds;
    public GameObject[] trainCherries;
    public GameObject spr_target;
    public GameObject G_Target;

    public UILabel lb_debug1;
    public GameObject lbls_Contrat;

    /// <summary>
    /// Cherries banked during training; GameOver takes them back once.
    /// </summary>
    int nAddCherryWhenTrain;

    /// <summary>
    /// Character y on the previous frame while the camera tracks a fall.
    /// </summary>
    float fallingCharacterPosY;
    /// <summary>
    /// Points the current landing is worth; BonusScoreAnimation pays them out.
    /// </summary>
    int nPlusScore;
    /// <summary>
    /// y of the ground just past the stick tip; falling 3 below it counts as death.
    /// </summary>
    float minFalledGround;
    int targetNumber;
    /// <summary>
    /// CherryAnimationTimer plays the tick effect only on counts divisible by this.
    /// </summary>
    int nCycleChange = 1;

    /// <summary>
    /// Runs before Start. It hides the training markers and the nickname window, registers the
    /// instance and snaps the camera to its tween's start point, so the intro tween begins there.
    /// </summary>
    void Awake()
    {
        spr_target.SetActive(false);
        G_Target.SetActive(false);
        manager = this;
        input_nickname_w.SetActive(false);

        Camera.main.transform.position = Camera.main.GetComponent<TweenPosition>().from;

        lb_bonus.alpha = 0f;
    }

    /// <summary>
    /// Polled every 4 s from Start. Once play has begun and no capture exists yet (0), it marks 1,
    /// saves a screenshot and stops the poll; with any other capture value it keeps polling and
    /// does nothing.
    /// </summary>
    void CaptureScreenFirst()
    {
        if (bGamePlaying == 0)
        {
            if (GAME_Status.nScreenCapture == 0)
            {
                GAME_Status.nScreenCapture = 1;
                GAME_Status.SavePlayScreenshot();
                CancelInvoke("CaptureScreenFirst");
            }
        }
    }

    /// <summary>
    /// Scheduled 0.6 s after a cherry drops into view. It saves a screenshot unless state 2 is
    /// already set, so a second cherry does not capture again.
    /// </summary>
    void CaptureCherryScreen()
    {
        if (bGamePlaying == 0)
        {
            if (GAME_Status.nScreenCapture != 2)
            {
                GAME_Status.nScreenCapture = 2;
                GAME_Status.SavePlayScreenshot();
            }
        }
    }

	void Start () {
        // Video capture mode forces the white character and a fixed cherry count before anything
        // below reads them.
        if (GAME_Status.bCaptureVideo)
        {
            GAME_UserInfos.WhiteCharacter = 1;
            GAME_UserInfos.NumberCherries = 346;
        }

        InvokeRepeating("CaptureScreenFirst", 4.0f, 4.0f);

        lbl_plus_cherry_number.text = GAME_UserInfos.NumCherriesForRateMe.ToString();

        if (GAME_UserInfos.WhiteCharacter == 1)
        {
            character = characters[1];
            characters[0].gameObject.SetActive(false);
        }
        else
        {
            character = characters[0];
            characters[1].gameObject.SetActive(false);
        }

        m_arrayCherries = new GameObject[100];

        if (GAME_UserInfos.bTrainMode == 1)
        {
            GAME_Status.IsDeath = false;
        }

        if (!GAME_Status.debug_mode) lblDebug.gameObject.SetActive(false);

        // Half extents of the view: orthographicSize 10 with aspect 1.5 gives a half height of 10
        // and a half width of 15.
        camHalfHeight = Camera.main.orthographicSize;
        camHalfWidth = Camera.main.aspect * camHalfHeight;
        maxShowLengthofStick = GAME_UserInfos.StickLength;
        this.startPos = this.leftGround.transform.position;
        this.endPos = this.rightGround.transform.position;

        // Right view edge minus startPos.x. With camera x 0, half width 15 and startPos.x -10,
        // this is 25.
        maxOneBridgeLength = camHalfWidth + (Camera.main.gameObject.transform.position.x - this.startPos.x);
        // maxDist is the distance between the scene's two grounds, and minDist is the shortest
        // stick plus the shortest ground. Hard mode lowers both more than easy: with 20 and 10,
        // easy gives 7 to 19 and hard gives 5 to 17.
        this.maxDist = this.endPos.x - this.startPos.x;
        this.minDist = this.minBridgeLength + this.minGroundLength;

        if (GAME_UserInfos.playmode == GAME_Status.EasyMode)
        {
            this.minDist -= 3;
            this.maxDist -= 1;
        }
        else
        {
            this.minDist -= 5;
            this.maxDist -= 3;
        }

        // The right ground is only a distance marker; random grounds are cloned from newGround
        // instead.
        DestroyObject(this.rightGround);
        if (GAME_UserInfos.playmode == GAME_Status.EasyMode)
        {
            this.minGroundLength = this.easyMinGround;
            this.maxGroundLength = this.easyMaxGround;
        }
        else
        {
            this.minGroundLength = this.hardMinGround;
            this.maxGroundLength = this.hardMaxGround;
        }

        // Must follow the width and distance setup, because InitializeGame creates the first
        // grounds with them.
        this.InitializeGame();
        // Read after InitializeGame so it matches the placed character, restored position
        // included; it replaces the value InitializeGame copied from the save.
        this.fOriginalCharacterX = this.character.transform.position.x;

        // After five plays the help label is hidden, except in training.
        if (GAME_Status.playcount > 5 && GAME_UserInfos.bTrainMode != 1)
        {
            this.lblDescription.SetActive(false);
        }

        if (GAME_Status.PUBLISH_RANDOMPOST)
        {
        }
        this.cherryNumber.text = GAME_UserInfos.NumberCherries.ToString();

        if (BackMusic.instance != null)
        {
            BackMusic.instance.SetVolume(0.7f);
        }

        bStartGameOver = false;
        // A scene loaded after a death opens straight into the game-over flow. Otherwise the load
        // counts as a new play.
        if (GAME_Status.IsDeath)
        {
            bStartGameOver = true;
            this.GameOver();
        }
        else
        {
            GAME_Status.playcount++;
            if (GAME_UserInfos.playmode == GAME_Status.EasyMode)
            {
                GAME_Status.playcountForEasy++;
            }
        }

        
        // The banner appears from the third play on.
        if (GAME_Status.playcount > 2)
        {
            if (GoogleMobileAdsDemoScript.instance != null)
            {
                GoogleMobileAdsDemoScript.instance.ShowBannerWindow();
            }
        }
        
        // Restores the hard-mode clock from the value SaveInfos stored at the last landing.
        GAME_Status.secondsForHard = GAME_Status.SecondsTimeDuringHard;
        if (GAME_Status.HardMode == GAME_UserInfos.playmode)
        {
            
        }


	}

    /// <summary>
    /// Display length to world length. With DefaultStickLength 10 and DefaultShowLength 5, a shown
    /// 2.5 is 5 world units; GetShowLength below is the inverse.
    /// </summary>
    float GetRealLength(float fShowLength)
    {
        return GAME_Status.DefaultStickLength * (fShowLength / GAME_Status.DefaultShowLength);
    }

    float GetShowLength(float fRealLength)
    {
        return fRealLength * (GAME_Status.DefaultShowLength / GAME_Status.DefaultStickLength);
    }

    /// <summary>
    /// Shows the time left as mm:ss:cc. With 125.5 s left, minutes = 2, seconds = 5.5 shown as 05,
    /// hundredths = 50.
    /// </summary>
    void RefreshHardTimeInfo()
    {
        float remain = GAME_UserInfos.NumSecondsForCompetition - GAME_Status.secondsForHard;

        int minutes = (int)(remain / 60.0f);
        lb_minues.text = minutes.ToString("00");

        float seconds = remain % 60.0f;
        lb_seconds.text = ((int)(seconds)).ToString("00");

        lb_mseconds.text = ((int)((remain - (int)remain) * 100)).ToString("00");
    }

    /// <summary>
    /// Builds the starting layout. It either rebuilds the saved grounds, cherries, previous stick,
    /// camera, character and score, or creates a fresh start ground plus two random ones.
    /// </summary>
    void InitializeGame()
    {
        bWalk = 0;
        bSuccess = false;
        bFalling = false;

        // A pending nickname or payment entry puts play in state 2 and opens the input window. The
        // stick phase then waits, because it only starts below when bGamePlaying is 0.
        if (GAME_Status.GameSignIn)
        {
            if (GAME_UserInfos.NeededInputUsername == 1 || GAME_UserInfos.NeededInputPaypal > 0)
            {
                bGamePlaying = 2;
                input_nickname_w.SetActive(true);
                input_nickname_w.GetComponent<InputNickname>().AppearWindow(true);
            }
        }

        if (GAME_Status.MusicPlayable)
        {
            AudioListener.pause = false;
            AudioListener.volume = 1;
        }
        else
        {
            AudioListener.pause = true;
            AudioListener.volume = 0;
        }


        // Empties every ground and bridge slot before refilling, so no object from an earlier
        // layout stays.
        for (int i = 0; i < this.grounds.Length; i++)
        {
            if (this.grounds[i] != null)
            {
                DestroyObject(this.grounds[i]);
                this.grounds[i] = null;
            }
        }
        for (int i = 0; i < this.bridges.Length; i++)
        {
            if (this.bridges[i] != null)
            {
                Destroy(this.bridges[i].gameObject);
                this.bridges[i] = null;
            }
        }

        // Places the character diffCAG left of startPos, raised by the gravity offset, and records
        // the camera offsets from that start.
        this.character.transform.position = new Vector3(this.startPos.x - this.diffCAG, this.startPos.y + GAME_Status.fDiffByGravity, this.character.transform.position.z);
        this.diffCamAndCha = this.character.transform.position;
        this.diffCamAndMainGround = this.startPos;

        bool bCreateDefaultGround = false;
        TotalInfo tInfos = null;

        
        // A saved layout is read outside training, and only in easy mode or when the last run did
        // not end in death; hard mode after a death always starts fresh.
        if (GAME_UserInfos.bTrainMode != 1)
        {
            if (GAME_UserInfos.playmode == GAME_Status.EasyMode || GAME_Status.IsDeath == false)
                tInfos = GAME_Status.ReadInfos();
        }
        #region Processing to initialize blocks
        if (tInfos != null)
        {
            // The save is reused only if the same user made it.
            if (tInfos.prevUserID == GAME_UserInfos.UserID)
            {
                int index1 = 0;
                // Saved blocks fill slots from nFirst upward, and index2 - nFirst is a block's
                // place in the list. With nFirst 1 and four blocks, slots 1 to 4 are filled and
                // endGroundIndex becomes 4.
                int index2 = tInfos.nFirst;
                for (;
                    index2 < this.grounds.Length && index1 < tInfos.bInfos.Count;
                    index2++, index1++)
                {
                    this.grounds[index2] = (GameObject)Instantiate(this.newGround);

                    this.grounds[index2].transform.position = new Vector3(tInfos.bInfos[index2 - tInfos.nFirst].x, tInfos.bInfos[index2 - tInfos.nFirst].y, this.newGround.transform.position.z);
                    this.grounds[index2].transform.localScale = new Vector3(tInfos.bInfos[index2 - tInfos.nFirst].nWidth, this.newGround.transform.localScale.y);
                    this.grounds[index2].GetComponent<Grounds>().SetIndex(index2);
                    this.grounds[index2].GetComponent<Grounds>().SetImpGround(tInfos.bInfos[index2 - tInfos.nFirst].bFrontImp);
                    if (tInfos.bInfos[index2 - tInfos.nFirst].bCherry) this.grounds[index2].GetComponent<Grounds>().SetFruit();
                    if (tInfos.bInfos[index2 - tInfos.nFirst].bMovable)
                    {
                        this.grounds[index2].GetComponent<Grounds>().SetMovingBlockForStart(tInfos.bInfos[index2 - tInfos.nFirst].maxHeight, tInfos.bInfos[index2 - tInfos.nFirst].minHeight, tInfos.bInfos[index2 - tInfos.nFirst].timeMoving);
                    }
                }

                this.endGroundIndex = index2 - 1;

                // A moving start ground resumes its motion and carries the character.
                if (this.grounds[this.mainGroundIndex].GetComponent<Grounds>().IsMovable())
                {
                    this.grounds[this.mainGroundIndex].GetComponent<Grounds>().StartMoving();
                    this.grounds[this.mainGroundIndex].GetComponent<Grounds>().SetCharacterObj(this.character.gameObject);
                }

                index2 = 0;
                // Saved cherries go through AddNewCherry; their index is then set to their place
                // in the saved list, and ones already dropped are marked so.
                for (; index2 < tInfos.cInfos.Count; index2++)
                {
                    int newIndex = AddNewCherry(new Vector3(tInfos.cInfos[index2].posX
                        , tInfos.cInfos[index2].posY, this.startPos.z), tInfos.cInfos[index2].bFrontImp);
                    this.m_arrayCherries[newIndex].GetComponent<Cherry>().SetIndex(index2, tInfos.cInfos[index2].bFrontImp);
                    if (tInfos.cInfos[index2].bFalled) this.m_arrayCherries[newIndex].GetComponent<Cherry>().SetFalled();
                }

                //bridges Init
                this.bridges[this.mainBridgeIndex - 1] = CreateNewBridge().GetComponent<Bridge>();
                this.bridges[this.mainBridgeIndex - 1].SetLength(tInfos.beforeBridge.length);
                this.bridges[this.mainBridgeIndex - 1].transform.position = new Vector3(tInfos.beforeBridge.posX, tInfos.beforeBridge.posY, this.bridges[this.mainBridgeIndex - 1].transform.position.z);
                this.fOriginalCharacterX = tInfos.fOriginalCharacterX;
                this.bridges[this.mainBridgeIndex - 1].transform.rotation = Quaternion.Euler(0f, 0f, -tInfos.beforeBridge.angle);
                this.bridges[this.mainBridgeIndex - 1].GetComponent<BoxCollider2D>().isTrigger = true;

                //camera
                TweenPosition tPosCam = Camera.main.gameObject.GetComponent<TweenPosition>();
                if (tPosCam != null)
                {
                    tPosCam.enabled = false;
                }
                Camera.main.gameObject.transform.position = new Vector3(tInfos.camPosX, tInfos.camPosY, -1);

                //character
                this.character.transform.position = new Vector3(tInfos.characterPosX, tInfos.characterPosY, this.character.transform.position.z);
                this.character.gameObject.SetActive(true);

                // Camera follow mode, aimed at the restored current ground.
                this.bMoveCamera = 1;
                this.mainGroundPos = this.grounds[this.mainGroundIndex].transform.position;

                this.iGroundForLastCherry = tInfos.iGforLC;

                this.lblDescription.SetActive(false);

                // Goes through the score setter, so the label updates and animates.
                score = tInfos.score;

                bCreateDefaultGround = true;
            }
        }
        #endregion


        if (!bCreateDefaultGround)
        {
            // Training starts from the first training prefab at absolute index 0; CreateNewGround
            // then follows the prefab sequence.
            if (GAME_UserInfos.bTrainMode == 1)
            {
                this.grounds[this.mainGroundIndex] = (GameObject)Instantiate(this.trainGrounds[0]);
                this.grounds[this.mainGroundIndex].GetComponent<Grounds>().SetAbsIndex(0);
            }
            else
            {
                this.grounds[this.mainGroundIndex] = (GameObject)Instantiate(this.leftGround);
                this.grounds[this.mainGroundIndex].GetComponent<Grounds>().SetAbsIndex(0);
            }

            // Creates slots 2 and 3 after the start ground in slot 1.
            for (int index1 = 0; index1 < nDefaultGround; index1++)
            {
                this.grounds[index1 + this.mainGroundIndex + 1] = this.CreateNewGround(index1 + this.mainGroundIndex + 1);
            }

            // Training cherries are cloned straight into slots 0 onward, without the 10-unit lift
            // AddNewCherry applies.
            if (GAME_UserInfos.bTrainMode == 1)
            {
                for (int i = 0; i < this.trainCherries.Length; i++)
                {
                    this.m_arrayCherries[i] = (GameObject)Instantiate(trainCherries[i]);
                    this.m_arrayCherries[i].GetComponent<Cherry>().SetIndex(0, true);
                }
            }

            this.endGroundIndex = this.mainGroundIndex + nDefaultGround;

            this.character.transform.position = new Vector3(this.grounds[this.mainGroundIndex].transform.position.x - this.diffCAG, this.grounds[this.mainGroundIndex].transform.position.y + GAME_Status.fDiffByGravity, this.character.transform.position.z);
            score = 0;
        }

        // The stick label appears right away only when play is already at 0; training delays it
        // half a second. With -1 or 2 the label is left to a later call.
        if (bGamePlaying == 0)
        {
            if (GAME_UserInfos.bTrainMode == 1)
            {
                Invoke("ShowLengthText", 0.5f);
            }
            else
            {
                ShowLengthText();
            }
        }
    }

    /// <summary>
    /// Fades the description label to zero alpha at once.
    /// </summary>
    void ShowDescription()
    {
        iTween.FadeTo(lblDescription, iTween.Hash("alpha", 0, "time", 0.0f));
    }

    /// <summary>
    /// Builds the ground for slot newIndex from the ground in slot newIndex - 1, which must exist;
    /// some branches also read slot newIndex - 2. Training follows the trainGrounds prefabs by
    /// absolute index. Otherwise it draws a random x step, y step and width, with easy-mode rules
    /// for hard grounds and for fruit grounds that carry a cherry. The result is not stored here;
    /// callers place it in the slot.
    /// </summary>
    GameObject CreateNewGround(int newIndex)
    {
        bool bHard = false;
        bool bFront = false;
        GameObject newG;

        // In easy mode a hard ground is always followed by a fruit ground.
        bool bImpGround = this.grounds[newIndex - 1].GetComponent<Grounds>().IsImpGround();
        if (bImpGround && GAME_UserInfos.playmode == GAME_Status.EasyMode)
        {
            bFront = true;
        }

        bool bTrainInit = false;
        int nIndexForTrain = -1;
        // Training continues with prefab absIndex + 1 while one exists; past the last prefab the
        // random path takes over.
        if (GAME_UserInfos.bTrainMode == 1 && this.grounds[newIndex - 1] != null)
        {
            int absIndex = this.grounds[newIndex - 1].GetComponent<Grounds>().GetAbsIndex();

            
            nIndexForTrain = absIndex;
            if (absIndex >= 0 && nIndexForTrain < trainGrounds.Length - 1)
            {
                bTrainInit = true;
            }
            
        }

        if (bTrainInit)
        {
            newG = (GameObject)Instantiate(trainGrounds[nIndexForTrain + 1]);
            newG.GetComponent<Grounds>().SetAbsIndex(nIndexForTrain + 1);
        }
        else
        {
            // Easy mode, after a still non-hard ground that has another before it: 3 in 5 chance
            // of a hard ground, since Range with ints excludes 5.
            if (!bFront && GAME_UserInfos.playmode == GAME_Status.EasyMode && this.grounds[newIndex - 1] != null && this.grounds[newIndex - 1].GetComponent<Grounds>().IsMovable() == false && this.grounds[newIndex - 2] != null)
            {
                int r = UnityEngine.Random.Range(0, 5);
                if (r == 0 || r == 1 || r == 2) bHard = true;
            }

            // Otherwise, more than two grounds after the last cherry ground, there is a 2 in 16
            // chance of a fruit ground.
            if (GAME_UserInfos.playmode == GAME_Status.EasyMode && bHard == false && bFront == false)
            {
                if (this.grounds[newIndex - 1].GetComponent<Grounds>().GetIndex() > iGroundForLastCherry + 2)
                {
                    int r = UnityEngine.Random.Range(0, 16);
                    if (r == 9 || r == 11) bFront = true;
                }
            }

            float newValueX, newValueY;

            // Step by case. A fruit ground after a hard one takes a longer step and drops well
            // below. A plain fruit ground steps within the lower half of the range and sits below
            // the previous one. A hard ground steps from minDist + 4 over 70% of what remains.
            if (bFront)
            {
                if (bImpGround)
                {
                    float minDistEx = minDist + 4;
                    // Keeps the new ground within maxOneBridgeLength of the ground two back: with
                    // 25 and a previous step of 10, the step is at most 15.
                    newValueX = UnityEngine.Random.Range(minDistEx, maxOneBridgeLength - (this.grounds[newIndex - 1].transform.position.x - this.grounds[newIndex - 2].transform.position.x));
                    // Drops at least 6 below minHeight. The drop is random only when the previous
                    // ground sits more than 1 above the one before it.
                    if (this.grounds[newIndex - 1].gameObject.transform.position.y - 1 > this.grounds[newIndex - 2].gameObject.transform.position.y)
                    {
                        newValueY = UnityEngine.Random.Range(minHeight - 6, 1);
                    }
                    else
                    {
                        newValueY = (minHeight - 6);
                    }
                }
                else
                {
                    newValueX = UnityEngine.Random.Range(minDist, minDist + (maxDist - minDist) / 2.0f);
                    newValueY = UnityEngine.Random.Range(minHeight, -1);
                }
            }
            else if (bHard)
            {
                float minDistEx = minDist + 4;
                newValueX = UnityEngine.Random.Range(minDistEx, minDistEx + (maxDist - minDistEx) * 0.7f);
                newValueY = UnityEngine.Random.Range(-3, maxHeight * 0.6f);
            }
            else if (this.grounds[newIndex - 2] != null && this.grounds[newIndex - 2].GetComponent<Grounds>().IsImpGround())
            {
                newValueX = UnityEngine.Random.Range(minDist, maxDist);
                newValueY = UnityEngine.Random.Range(minHeight, 5);
            }
            else if (this.grounds[newIndex - 1] != null && this.grounds[newIndex - 1].GetComponent<Grounds>().IsFruit() && this.grounds[newIndex - 2]!=null)
            {
                newValueX = UnityEngine.Random.Range(minDist, maxOneBridgeLength - (this.grounds[newIndex - 1].transform.position.x - this.grounds[newIndex - 2].transform.position.x));
                newValueY = UnityEngine.Random.Range(0.0f, maxHeight);
            }
            else
            {
                newValueX = UnityEngine.Random.Range(minDist, maxDist);
                newValueY = UnityEngine.Random.Range(minHeight, maxHeight);
            }

            // Position is the previous ground's plus the steps, so x stays the right edge.
            newG = (GameObject)Instantiate(newGround, new Vector3(this.grounds[newIndex - 1].transform.position.x + newValueX, this.grounds[newIndex - 1].transform.position.y + newValueY, this.startPos.z), Quaternion.identity);
            
            float newWidth;
            if (bFront && !bImpGround)
            {
                newWidth = UnityEngine.Random.Range(minCherryGround, maxCherryGround);
            }
            else
            {
                // Both branches draw from the lower half of the width range; for 2 to 6 that is 2
                // to 4. Fruit grounds then get up to 3 more.
                if (UnityEngine.Random.Range(0, 2) == 2)
                    newWidth = UnityEngine.Random.Range(minGroundLength, minGroundLength + (maxGroundLength - minGroundLength) / 2.0f);
                else
                    newWidth = UnityEngine.Random.Range(minGroundLength, maxGroundLength - (maxGroundLength - minGroundLength) / 2.0f);

                if (bFront)
                {
                    newWidth += UnityEngine.Random.Range(0.0f, 3.0f);
                }
            }

            // 3 in 12 chance of a moving ground.
            int r1 = UnityEngine.Random.Range(0, 12);
            if (r1 == 0 || r1 == 1 || r1 == 2)
            {
                newG.GetComponent<Grounds>().SetMovingBlock();
            }

            // The first easy plays widen grounds: play 1 adds 0.45, play 3 adds 0.15.
            if (GAME_UserInfos.playmode == GAME_Status.EasyMode && GAME_Status.playcount < 4)
            {
                newWidth += (4 - GAME_Status.playcount) * 0.15f;
            }

            if (bFront)
            {
                // Records this ground's slot as the last cherry ground, which holds off the next
                // fruit roll for two grounds.
                this.iGroundForLastCherry = this.grounds[newIndex - 1].GetComponent<Grounds>().GetIndex() + 1;

                if (bImpGround)
                {
                    // Height of the line from the top of the ground two back to the left edge of
                    // the previous ground, extended to the new ground's x. The cherry's y is drawn
                    // between 6 above the new ground and 1 above that line.
                    float fMaxY = GetY4(this.grounds[newIndex - 2].gameObject.transform.position.x
                        , this.grounds[newIndex - 2].gameObject.transform.position.y
                        , this.grounds[newIndex - 1].gameObject.transform.position.x - this.grounds[newIndex - 1].gameObject.transform.localScale.x
                        , this.grounds[newIndex - 1].gameObject.transform.position.y
                        , newG.gameObject.transform.position.x, newG.gameObject.transform.position.y - newWidth);

                    AddNewCherry(new Vector3(newG.gameObject.transform.position.x - UnityEngine.Random.Range(0f, newWidth)
                        , UnityEngine.Random.Range(newG.gameObject.transform.position.y + 6, fMaxY + 1)
                        , newG.gameObject.transform.position.z), bImpGround);
                }
                else
                {
                    // Puts the cherry at the ground's center; AddNewCherry then raises it 10.
                    AddNewCherry(new Vector3(newG.gameObject.transform.position.x - newWidth / 2.0f
                     , newG.gameObject.transform.position.y, newG.gameObject.transform.position.z), bImpGround);
                }

            }

            newG.transform.localScale = new Vector3(newWidth, this.newGround.transform.localScale.y);
            // Random grounds are tagged RIGHT_GROUND; training prefabs keep their own tag.
            newG.tag = Tagss.RIGHT_GROUND;

            if (bFront)
            {
                newG.GetComponent<Grounds>().SetFruit();
            }

            if (bHard) newG.GetComponent<Grounds>().SetImpGround(true);
        }

        newG.GetComponent<Grounds>().SetIndex(newIndex);
        return newG;
    }

    /// <summary>
    /// y at x3 on the line through (x1, y1) and (x2, y2); y3 is not used. For (0, 0), (10, 5) and
    /// x3 = 20 the result is 10. Equal x1 and x2 give a non-finite result.
    /// </summary>
    float GetY4(float x1, float y1, float x2, float y2, float x3, float y3)
    {
        return y1 + (y2 - y1) * ((x3 - x1) / (x2 - x1));
    }

    /// <summary>
    /// Because the array is kept packed, the first null is just past the last cherry. The new
    /// cherry goes there and its slot is returned. Cherries not tied to a hard ground start 10
    /// above the given point.
    /// </summary>
    int AddNewCherry(Vector3 posCherry, bool bFrontImp)
    {
        int index1 = 0;
        for (; index1 < this.m_arrayCherries.Length; index1++)
        {
            if (this.m_arrayCherries[index1] == null) break;
        }
        this.m_arrayCherries[index1] = (GameObject)Instantiate(cherryObject);

        if (bFrontImp)
        {
            this.m_arrayCherries[index1].transform.position = posCherry;
        }
        else
        {
            this.m_arrayCherries[index1].transform.position = new Vector3(posCherry.x, posCherry.y + 10, posCherry.z);
        }
        this.m_arrayCherries[index1].GetComponent<Cherry>().SetIndex(index1, bFrontImp);

        return index1;
    }

    /// <summary>
    /// Destroys cherries from the front while they lie left of the view, stops at the first one
    /// still in view, then moves the rest down and renumbers them. With five cherries and two gone,
    /// slots 2 to 4 move to 0 to 2 and slots 3 and 4 are cleared.
    /// </summary>
    void RemoveBehindCherry()
    {
        int prev=0;
        int max=0;

        for (; max < this.m_arrayCherries.Length; max++)
        {
            if (this.m_arrayCherries[max] == null) break;
        }
        for (; prev < max; prev++)
        {
            if (this.m_arrayCherries[prev].transform.position.x > Camera.main.transform.position.x - camHalfWidth)
            {
                break;
            }
            DestroyObject(this.m_arrayCherries[prev]);
            this.m_arrayCherries[prev] = null;
        }

        if (prev > 0)
        {
            for (int i = prev; i < max; i++)
            {
                this.m_arrayCherries[i - prev] = this.m_arrayCherries[i];
                this.m_arrayCherries[i - prev].GetComponent<Cherry>().SetIndex(i - prev, this.m_arrayCherries[i].GetComponent<Cherry>().IsFrontImp());
            }
            for (int i = max - prev; i < max; i++)
            {
                this.m_arrayCherries[i] = null;
            }
        }
        

    }

    /// <summary>
    /// Destroys inactive (eaten) cherries, then refills each empty slot with the next cherry after
    /// it. [A, null, B, null, C] becomes [A, B, C, null, null]; the loop stops once no cherry
    /// remains after a gap.
    /// </summary>
    void RemoveEatCherry()
    {
        int i = 0;
        for (; i < this.m_arrayCherries.Length; i++)
        {
            if (this.m_arrayCherries[i] == null) break;
            if (!this.m_arrayCherries[i].gameObject.activeSelf)
            {
                DestroyObject(this.m_arrayCherries[i].gameObject);
                this.m_arrayCherries[i] = null;
            }
        }
        for (int i2 = 0; i2 < i - 1; i2++)
        {
            if (this.m_arrayCherries[i2] == null)
            {
                int i3 = i2 + 1;
                for (; i3 < i; i3++)
                {
                    if (this.m_arrayCherries[i3] != null)
                    {
                        this.m_arrayCherries[i2] = this.m_arrayCherries[i3];
                        this.m_arrayCherries[i3] = null;
                        break;
                    }
                }
                if (i3 == i) break;
            }
        }
    }

    /// <summary>
    /// Spawns a stick at the current ground's right edge with zero height; Update grows it from
    /// there.
    /// </summary>
    GameObject CreateNewBridge()
    {
        GameObject tmpBridge = (GameObject)Instantiate(this.prefBridge);
        tmpBridge.transform.position = new Vector3(this.grounds[this.mainGroundIndex].transform.position.x, this.grounds[this.mainGroundIndex].transform.position.y, tmpBridge.transform.position.z);
        tmpBridge.transform.localScale = new Vector3(tmpBridge.transform.localScale.x, 0.0f);
        return tmpBridge;
    }

    /// <summary>
    /// Counts a cherry eaten during the walk; CheckEatCherry banks it at the landing.
    /// </summary>
    public void IncraseCherry()
    {
        this.character.PlayEatCherrySound();
        this.nEatCherry++;
    }

    public void StartGame()
	{
        mainUI.gameObject.SetActive(true);
	}

	public int score
	{
		get { return _score;}
		// Every assignment redraws and animates the label, and reaching exactly 1 hides the
		// description labels.
		set { 
            _score = value; 
            lblScore.text = score.ToString(); 
            lblScore.GetComponent<ControlTween>().AnimateAction(0.5f);

            if (_score == 1)
            {
                this.lblDescription.GetComponent<DescriptLabel>().HideLabels();
            }
		}
	}


    public void ShowLengthText()
    {
        // Time ran out just after a landing: the run ends instead of a new stick.
        if (bFinishedTime)
        {
            GameOver();
            return;
        }
        // Enters play and arms the press handler in Update; the label fades in over 0.3 s and
        // starts at 0.0.
        bGamePlaying = 0;
        bStatusIncreaseBridge = 1;
        this.stickLength.GetComponent<TweenAlpha>().from = 0.0f;
        this.stickLength.GetComponent<TweenAlpha>().to = 1.0f;
        this.stickLength.GetComponent<TweenAlpha>().duration = 0.3f;
        this.stickLength.GetComponent<TweenAlpha>().ResetToBeginning();
        this.stickLength.GetComponent<TweenAlpha>().PlayForward();

        this.stickLength.text = "0.0";
        ShowStickTarget();
    }

    /// <summary>
    /// Fades the stick label out over 1.5 s and hides the training target.
    /// </summary>
    void HideLengthText()
    {
        this.stickLength.GetComponent<TweenAlpha>().from = 1.0f;
        this.stickLength.GetComponent<TweenAlpha>().to = 0.0f;
        this.stickLength.GetComponent<TweenAlpha>().duration = 1.5f;
        this.stickLength.GetComponent<TweenAlpha>().ResetToBeginning();
        this.stickLength.GetComponent<TweenAlpha>().PlayForward();
        this.G_Target.GetComponent<G_Target>().HideAnimation();
    }

    /// <summary>
    /// Training only. It puts the target marker at the current ground's edge, raised by the
    /// ground's target height converted to world units. The first training ground animates it over
    /// 2 s and later ones over 1 s.
    /// </summary>
    void ShowStickTarget()
    {
        if (GAME_UserInfos.bTrainMode == 1)
        {
            if (this.grounds[this.mainGroundIndex]!=null)
            {
                float targetH = this.grounds[this.mainGroundIndex].GetComponent<Grounds>().fTargetH;
                if (targetH > 0)
                {
                    spr_target.transform.position = new Vector3(this.grounds[this.mainGroundIndex].transform.position.x
                                , this.grounds[this.mainGroundIndex].transform.position.y + GetRealLength(targetH), 0.1f);
                    spr_target.SetActive(true);
                    if (this.grounds[this.mainGroundIndex].GetComponent<Grounds>().GetAbsIndex() > 0)
                    {
                        spr_target.GetComponent<TweenScale>().delay = 0.0f;
                        spr_target.GetComponent<TweenScale>().duration = 1.0f;
                    }
                    else
                    {
                        spr_target.GetComponent<TweenScale>().delay = 0.0f;
                        spr_target.GetComponent<TweenScale>().duration = 2.0f;
                    }
                    spr_target.GetComponent<TweenScale>().ResetToBeginning();
                    spr_target.GetComponent<TweenScale>().PlayForward();
                }

                lb_debug1.text = this.grounds[this.mainGroundIndex].GetComponent<Grounds>().GetAbsIndex().ToString();
            }
        }
    }

    /// <summary>
    /// Adds nPlus points one by one, each with the victory sound. Above one, the first nPlus - 1
    /// are spaced 1 / (nPlus - 1) s apart, capped at 0.3; then the bonus label plays and the last
    /// point lands 0.5 s later with a score color flash. For nPlus 3 the points land at 0, 0.3 and
    /// 0.8 s.
    /// </summary>
    IEnumerator BonusScoreAnimation(int nPlus)
    {
        if (nPlus > 1)
        {
            float fSecondsPerOne = 1.0f/(nPlus - 1);
            if (fSecondsPerOne > 0.3f) fSecondsPerOne = 0.3f;
            for (int i = 0; i < nPlus - 1; i++)
            {
                PlaySound(victorySound);
                score += 1;
                if (i < nPlus - 2)
                    yield return new WaitForSeconds(fSecondsPerOne);
            }
            this.lb_bonus.GetComponent<TweenAlpha>().ResetToBeginning();
            this.lb_bonus.GetComponent<TweenAlpha>().PlayForward();
            this.lb_bonus.GetComponent<TweenPosition>().ResetToBeginning();
            this.lb_bonus.GetComponent<TweenPosition>().PlayForward();
            this.lb_bonus.GetComponent<TweenScale>().ResetToBeginning();
            this.lb_bonus.GetComponent<TweenScale>().PlayForward();
            yield return new WaitForSeconds(0.5f);
            this.lblScore.GetComponent<TweenColor>().ResetToBeginning();
            this.lblScore.GetComponent<TweenColor>().PlayForward();
            PlaySound(victorySound);
            score += 1;
        }
        else
        {
            PlaySound(victorySound);
            score += 1;
        }
    }

    void Update()
    {
        // The time label is redrawn every frame in hard mode, even when the clock is stopped.
        if (GAME_UserInfos.playmode == GAME_Status.HardMode)
        {
            RefreshHardTimeInfo();
        }

        // Total play time only grows while bGamePlaying is 0.
        if (bGamePlaying == 0)
            GAME_UserInfos.NumSecondsPlayed += Time.deltaTime;
        // The hard-mode clock runs only while playing. At the limit it is clamped and the run
        // ends, unless the stick has already dropped; then MoveEnd ends it after scoring the
        // landing, or ShowLengthText when the landing came first.
        if (GAME_UserInfos.playmode == GAME_Status.HardMode && bGamePlaying == 0 && !bFinishedTime)
        {
            if (GAME_Status.secondsForHard >= GAME_UserInfos.NumSecondsForCompetition)
            {
                // The clamp keeps the label at zero.
                GAME_Status.secondsForHard = GAME_UserInfos.NumSecondsForCompetition;
                bFinishedTime = true;
                if (this.bStatusIncreaseBridge != 3)
                {
                    GameOver();
                }
                
            }
            else
            {
                GAME_Status.secondsForHard += Time.deltaTime;
            }
            
        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
        if (GAME_Status.debug_mode)
            this.lblDebug.text = GAME_Status.debugString;

        // Press: puts a new stick in the current bridge slot and registers it with the current
        // ground. It also records whether the character stood within 1.5 units of the ground's
        // right edge.
        if (this.bStatusIncreaseBridge == 1 && Input.GetMouseButtonDown(0))
        {
            bReachedMaxStick = false;

            this.bStatusIncreaseBridge = 2;
            this.bridges[this.mainBridgeIndex] = CreateNewBridge().GetComponent<Bridge>();
            this.grounds[this.mainGroundIndex].GetComponent<Grounds>().SetMainBridgeObj(this.bridges[this.mainBridgeIndex].gameObject);

            if (this.character.transform.position.x > this.grounds[this.mainGroundIndex].transform.position.x - 1.5)
            {
                bNearCharacPos = true;
            }
            else
            {
                bNearCharacPos = false;
            }
        }
        if (this.bStatusIncreaseBridge == 2)
        {
            float bridgeLength = this.bridges[this.mainBridgeIndex].GetLength();

            // Easy mode doubles the growth speed once the stick passes DefaultStickLength + 10.
            if (GAME_UserInfos.playmode == GAME_Status.EasyMode && bridgeLength > GAME_Status.DefaultStickLength + 10.0f)
            {
                bridgeLength += this.speedIncreaseBridge * Time.deltaTime * 2;
            }
            else
            {
                bridgeLength += this.speedIncreaseBridge * Time.deltaTime;
            }

            // World-unit cap converted from maxShowLengthofStick. Training has no cap.
            float max = GAME_Status.DefaultStickLength * (maxShowLengthofStick / GAME_Status.DefaultShowLength);

            if (GAME_UserInfos.bTrainMode != 1 && bridgeLength > max)
            {
                bridgeLength = max;
                ServiceForMain.instance.StartAnimationForSticklabel();
                bReachedMaxStick = true;
            }

            // World to display units: with 10 world to 5 shown, a length of 7 shows 3.5, formatted
            // with one decimal.
            showLength = bridgeLength / GAME_Status.DefaultStickLength * GAME_Status.DefaultShowLength;
            this.stickLength.text = (showLength).ToString("n1");

            // Keeps generating grounds until one lies beyond the stick tip plus one more stick
            // length, or the ground slots are full.
            while (this.endGroundIndex < this.grounds.Length - 1 && this.grounds[this.mainGroundIndex].transform.position.x + bridgeLength+GAME_Status.DefaultStickLength > this.grounds[this.endGroundIndex].transform.position.x)
            {
                this.endGroundIndex++;
                this.grounds[this.endGroundIndex] = this.CreateNewGround(this.endGroundIndex);
            }
            this.bridges[this.mainBridgeIndex].SetLength(bridgeLength);
            // Release: stops the current ground's motion, enters phase 3, fades the label and
            // detaches sticks from every ground. The fall sound plays after 0.2 s. GetBridgeAngle
            // also sets ptReach and walkDirect for the walk that follows.
            if (Input.GetMouseButtonUp(0))
            {
                ServiceForMain.instance.StopAnimationForSticklabel();
                this.grounds[this.mainGroundIndex].GetComponent<Grounds>().EndMoving();
                this.bStatusIncreaseBridge = 3;
                this.HideLengthText();

                for (int i = 0; i < this.grounds.Length; i++)
                {
                    if (this.grounds[i] != null)
                    {
                        this.grounds[i].GetComponent<Grounds>().RemoveBridgeObjects();
                    }
                }
                Invoke("PlayBridgeFallSound", 0.2f);
                this.bridges[this.mainBridgeIndex].startFallAction(this.GetBridgeAngle());
                this.character.KickAction();
            }
        }

        if (bWalk > 0)
        {
            // Walk phase 1. The character first walks right to the current ground's edge, where
            // the stick base is, snaps there and tilts to the stick; it then moves along
            // walkDirect to ptReach.
            if (bWalk == 1)
            {
                if (this.character.transform.position.x < this.ptReach.x)
                {
                    Vector2 deltaMove;
                    if (this.character.transform.position.x < this.grounds[this.mainGroundIndex].transform.position.x)
                    {
                        deltaMove = Vector3.right * Time.deltaTime * this.walkSpeed;
                        Vector2 nextPos = new Vector2(this.character.transform.position.x, this.character.transform.position.y) + deltaMove;

                        if (nextPos.x >= this.grounds[this.mainGroundIndex].transform.position.x)
                        {
                            this.character.transform.position = new Vector3(this.grounds[this.mainGroundIndex].transform.position.x, this.grounds[this.mainGroundIndex].transform.position.y, this.character.transform.position.z);
                            // Rotates by 90 minus fRealAngle, which is the resting angle: a stick
                            // resting 10 degrees up gives fRealAngle 80 and a 10 degree tilt. A
                            // stick that met nothing stays upright.
                            if (fRealAngle != 180.0f) this.character.transform.Rotate(0.0f, 0.0f, -(fRealAngle - 90.0f));
                        }
                        else
                        {
                            character.transform.Translate(deltaMove);
                        }
                    }
                    else
                    {
                        deltaMove = walkDirect * Time.deltaTime * this.walkSpeed;
                        Vector2 nextPos = new Vector2(this.character.transform.position.x, this.character.transform.position.y) + deltaMove;

                        // At the tip the stick becomes a trigger, so it no longer holds the
                        // character. The background stops, a jump follows after 0.33 s, the death
                        // line is set, the character is set upright and CheckLive polls every 0.1
                        // s.
                        if (nextPos.x >= this.ptReach.x)
                        {
                            this.character.transform.position = new Vector3(this.ptReach.x, this.character.transform.position.y, this.character.transform.position.z);
                            this.bridges[this.mainBridgeIndex].GetComponent<BoxCollider2D>().isTrigger = true;
                            this.background.EndAnimation();
                            Invoke("FallingJump", 0.33f);
                            CheckFallSound();
                            
                            if (fRealAngle != 180.0f) this.character.transform.rotation = Quaternion.identity;
                            GetFallableBlock();
                            InvokeRepeating("CheckLive", 0.0f, 0.1f);
                            bCheckLive = true;
                        }
                        else
                        {
                            this.character.transform.position = new Vector3(this.character.transform.position.x + deltaMove.x, this.character.transform.position.y + deltaMove.y, this.character.transform.position.z);
                        }
                    }
                }
                else
                {
                    // Already at or past ptReach without a poll running: start CheckLive once.
                    if (!bCheckLive)
                    {
                        InvokeRepeating("CheckLive", 0.0f, 0.1f);
                        bCheckLive = true;
                    }
                }

            }
            else if (bWalk == 2)
            {
                // Walk phase 2: moves to diffCAG left of the landed ground's edge and snaps to its
                // height. It then schedules MoveEnd 0.15 s later on every frame, until MoveEnd
                // accepts the landing and clears bWalk.
                Vector2 deltaMove;
                float endX = this.grounds[this.nFalledGround].transform.position.x - this.diffCAG;
                if (this.character.transform.position.x < endX)
                {
                    deltaMove = Vector3.right * Time.deltaTime * this.walkSpeed;
                    Vector2 nextPos = new Vector2(this.character.transform.position.x, this.character.transform.position.y) + deltaMove;

                    if (nextPos.x >= endX)
                    {
                        this.character.transform.position = new Vector3(endX, this.grounds[this.nFalledGround].transform.position.y, this.character.transform.position.z);
                    }
                    else
                    {
                        this.character.transform.Translate(deltaMove);
                    }
                }
                else
                {
                    bMoveEnd = false;
                    Invoke("MoveEnd", 0.15f);
                }
            }
        }

        if ((bMoveCamera > 0) && (bGamePlaying == 0))
        {
            Vector3 diffDist;
            // Camera target: the character's offset while walking the stick, otherwise the current
            // ground's offset.
            if (bWalk == 1) diffDist = this.character.transform.position - this.diffCamAndCha;
            else diffDist = this.mainGroundPos - this.diffCamAndMainGround;
            Vector2 deltaToTarget = diffDist - Camera.main.gameObject.transform.position;

            if (bMoveCamera == 1)
            { 
                Vector3 deltaMove = new Vector3(0,0,0);
                // During a fall the camera only follows the character's y change from the last
                // frame.
                if (bFalling)
                {
                    deltaMove = new Vector3(0, this.character.transform.position.y - this.fallingCharacterPosY, 0);
                    this.fallingCharacterPosY = this.character.transform.position.y;
                    background.EndAnimation();
                }
                else
                {
                    background.StartAnimation();
                    if (deltaToTarget.magnitude > 0)
                    {
                        Vector3 tmpVector = deltaToTarget;
                        tmpVector.Normalize();

                        deltaMove = this.walkSpeed * Time.deltaTime * tmpVector;
                        // Moves at walkSpeed toward the target and snaps on overshoot. It stops at
                        // the target only when not walking, so it keeps following a walking
                        // character.
                        if (deltaMove.magnitude>deltaToTarget.magnitude)
                        {
                            deltaMove = deltaToTarget;
                            if (bWalk == 0)
                            {
                                bMoveCamera = 0;
                                background.EndAnimation();
                            }
                        }
                    }
                    else
                    {
                        bMoveCamera = 0;
                        background.EndAnimation();
                    }
                }
                
                Camera.main.gameObject.transform.Translate(deltaMove);
            }
            else if (deltaToTarget.x < 0 && bMoveCamera == 2)
            {
                Vector3 tmpVector = deltaToTarget;
                tmpVector.Normalize();
                Vector3 deltaMove = this.walkSpeed * Time.deltaTime * tmpVector * 2;
                if (deltaMove.x < deltaToTarget.x)
                {
                    deltaMove = deltaToTarget;
                    bMoveCamera = 0;
                    background.EndAnimation();

                    ShowLengthText();
                }
                Camera.main.gameObject.transform.Translate(deltaMove);
            }
            
            CheckCherryOnScreen();
            
        }
    }

    /// <summary>
    /// Walks the packed list and skips cherries already dropped. It stops at the first cherry more
    /// than 0.5 past the right view edge. While the character is not walking, cherries in view drop
    /// and a screenshot is scheduled.
    /// </summary>
    void CheckCherryOnScreen()
    {
        for (int i = 0; i < this.m_arrayCherries.Length; i++)
        {
            if (this.m_arrayCherries[i] == null) break;
            if (!this.m_arrayCherries[i].GetComponent<Cherry>().IsFalled())
            {
                if (this.m_arrayCherries[i].transform.position.x - 0.5 > Camera.main.gameObject.transform.position.x + camHalfWidth)
                {
                    break;
                }
                if (bWalk == 0)
                {
                    this.m_arrayCherries[i].GetComponent<Cherry>().SetFalled();
                    if (GAME_Status.nScreenCapture != 2)
                    {
                        Invoke("CaptureCherryScreen", 0.6f);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Starts fall tracking after 0.3 s. It finds the first ground from the current slot whose
    /// right edge is at or past the character, and takes the lower of it and the ground before it,
    /// minus 50. When no such ground is found before endGroundIndex, fallableHeight is left as it
    /// was.
    /// </summary>
    void GetFallableBlock()
    {
        Invoke("SetFallingCamera", 0.3f);
        int i = this.mainGroundIndex;
        for (; i < this.endGroundIndex; i++)
        {
            if (this.grounds[i] != null)
            {
                if (this.grounds[i].transform.position.x >= this.character.transform.position.x)
                {
                    break;
                }
            }
            else
            {
                break;
            }
        }
            
        if (i != endGroundIndex)
        {
            fallableHeight = this.grounds[i].transform.position.y;
            if (fallableHeight > this.grounds[i-1].transform.position.y)
            {
                fallableHeight = this.grounds[i-1].transform.position.y;
            }
            fallableHeight -= 50.0f;
        }
        
    }

    /// <summary>
    /// Only tracks the fall when the camera is in follow mode.
    /// </summary>
    void SetFallingCamera()
    {
        if (bMoveCamera == 1)
        {
            this.fallingCharacterPosY = this.character.transform.position.y;
            bFalling = true;
        }
    }

    void FallingJump()
    {
        character.JumpAction();
    }

    /// <summary>
    /// Finds the consecutive pair of grounds whose right edges bracket the character and uses the
    /// right one's y as the death line; with no such pair the previous line stays. The death check
    /// then restarts every 0.1 s.
    /// </summary>
    void CheckFallSound()
    {
        float curX = this.character.transform.position.x;
        for (int i = 1; i < grounds.Length; i++)
        {
            if (this.grounds[i] == null || this.grounds[i - 1] == null) continue;
            if (this.grounds[i-1].transform.position.x < curX)
            {
                if (this.grounds[i].transform.position.x >= curX)
                {
                    this.minFalledGround = this.grounds[i].transform.position.y;
                    break;
                }
            }
        }

        CancelInvoke("TimerCheckDeath");
        InvokeRepeating("TimerCheckDeath", 0.1f, 0.1f);
    }

    /// <summary>
    /// Setting bGamePlaying to 0 keeps the delayed GameOver from returning early.
    /// </summary>
    void TimerCheckDeath()
    {
        if (this.character.transform.position.y < this.minFalledGround - 3.0f)
        {
            this.PlayDeathSound();
            bGamePlaying = 0;
            Invoke("GameOver", 0.4f);
            CancelInvoke("TimerCheckDeath");
            
        }
    }

    void CheckLive()
    {
        if (bEnterFrontCollider)
        {
            bCheckLive = false;
            bEnterFrontCollider = false;
            // CancelInvoke with no name stops every pending Invoke on this component, the death
            // timer and screenshot poll included.
            CancelInvoke();
            return;
        }

        // Landing: the landed ground must lie past the current one and report the character on it.
        // The walk switches to phase 2 aimed at that ground, and the death sound stops.
        if (this.nFalledGround > 0 && this.nFalledGround > this.mainGroundIndex && this.grounds[this.nFalledGround].GetComponent<Grounds>().CharacterStayNow())
        {
            bCheckLive=false;
            CancelInvoke();
            bWalk = 2;
            this.mainGroundPos = this.grounds[this.nFalledGround].transform.position;
            this.character.WalkAction();
            StopDeathSound();
            // The next ground is worth 1. Skipping further is worth the distance plus 1, so
            // landing two ahead gives 3.
            if (this.nFalledGround - this.mainGroundIndex == 1)
            {
                this.nPlusScore = 1;
            }
            else
            {
                this.nPlusScore = this.nFalledGround - this.mainGroundIndex + 1;
            }

            CancelInvoke("SetFallingCamera");
            // Ends fall tracking after 0.2 s, so the camera settles on the landed ground.
            Invoke("SetNotFalling", 0.2f);
        }
    }

    void SetNotFalling()
    {
        this.bFalling = false;
    }

    /// <summary>
    /// Advances the run after a landing. Until the character has settled within 0.03 of the landed
    /// ground's top it returns, and later scheduled calls retry. It then shifts the slots, refills
    /// grounds, saves the layout and pays the points.
    /// </summary>
    void MoveEnd()
    {
        if (bMoveEnd) return;

        if (this.character.transform.position.y < this.grounds[this.nFalledGround].transform.position.y + GAME_Status.fDiffByGravity - 0.03)
        {
            return;
        }


        bMoveEnd = true;
        this.character.IdleAction();
        this.bWalk = 0;

        // Slots to shift; at least 1 because CheckLive only accepts grounds past the current one.
        // With current 1 and landed 2: slot 0 is destroyed, slots 1 to 3 move to 0 to 2,
        // endGroundIndex becomes 2 and slot 3 is refilled.
        int distM = this.nFalledGround - this.mainGroundIndex;

        int i = 0;
        for (; i < distM; i++)
        {
            if (this.grounds[i] != null)
            {
                DestroyObject(this.grounds[i]);
                this.grounds[i] = null;
            }
        }

        // Copies until the first empty slot, so i ends at the number of grounds kept.
        for (i = 0; i < this.grounds.Length - distM; i++)
        {
            if (this.grounds[i+distM]!=null)
            {
                this.grounds[i] = this.grounds[i+distM];
                this.grounds[i].GetComponent<Grounds>().SetIndex(i);
                
            }
            else
            {
                break;
            }
        }

        this.iGroundForLastCherry -= distM;

        int tmpMaxIndex = i - 1;
        for (i = tmpMaxIndex + 1; i < this.grounds.Length; i++)
        {
            this.grounds[i] = null;
        }

        this.endGroundIndex = tmpMaxIndex;
        // Refills up to mainGroundIndex + 2 so two grounds always lie ahead.
        if (tmpMaxIndex < this.mainGroundIndex + nDefaultGround)
        {
            for (i = tmpMaxIndex + 1; i <= this.mainGroundIndex + nDefaultGround; i++)
            {
                this.grounds[i] = this.CreateNewGround(i);
            }
            this.endGroundIndex = i - 1;
        }
        

        //bridge
        if (this.bridges[0] != null)
        {
            DestroyObject(this.bridges[0].gameObject);
        }

        // Bridges move down one slot: the stick just walked becomes the previous stick and the
        // building slot is empty again.
        for (i = 1; i < this.bridges.Length; i++)
        {
            this.bridges[i - 1] = this.bridges[i];
        }
        this.bridges[this.bridges.Length - 1] = null;

        this.fOriginalCharacterX = this.character.transform.position.x;

        Debug.Log("MoveEnd fOriginalCharacterX : " + fOriginalCharacterX.ToString());

        this.nFalledGround = -1;
        this.bMoveCamera = 1;
        this.mainGroundPos = this.grounds[this.mainGroundIndex].transform.position;

        // Drops cherries left behind on screen, then banks those eaten during the walk.
        RemoveBehindCherry();
        CheckEatCherry();

        // With the hard clock out, the landing is scored at once and the run ends.
        if (bFinishedTime)
        {
            score += nPlusScore;
            GameOver();
            return;
        }
        else
        {



            int absIndex = this.grounds[this.mainGroundIndex].GetComponent<Grounds>().GetAbsIndex();
            GameObject refObject = null;
            // Training step: the new current ground's absolute index chooses what the guide marker
            // points at. Odd 5 to 11 mark the ground two ahead, even 6 to 20 the next ground, and
            // 13 to 19 the training cherries.
            if (GAME_UserInfos.bTrainMode == 1 && absIndex >= 0 && absIndex < trainGrounds.Length - 1)
            {
                switch (absIndex)
                {
                    case 5:
                    case 7:
                    case 9:
                    case 11:
                        refObject = this.grounds[this.mainGroundIndex + 2];
                        break;
                    case 6:
                    case 8:
                    case 10:
                    case 12:
                    case 14:
                    case 16:
                    case 18:
                    case 20:
                        refObject = this.grounds[this.mainGroundIndex + 1];
                        break;
                    case 13:
                        refObject = trainCherries[0];
                        break;
                    case 15:
                        refObject = trainCherries[1];
                        break;
                    case 17:
                        refObject = trainCherries[2];
                        break;
                    case 19:
                        refObject = trainCherries[3];
                        break;
                }

                if (refObject != null)
                {
                    // Marker at the reference's horizontal center, 10 below its y.
                    float xPos = refObject.transform.position.x - refObject.transform.localScale.x / 2.0f;
                    float yPos = refObject.transform.position.y - 10.0f;
                    this.G_Target.gameObject.transform.position = new Vector3(xPos, yPos, this.G_Target.gameObject.transform.position.z);
                    this.G_Target.gameObject.SetActive(true);
                    this.G_Target.GetComponent<G_Target>().ShowAnimation();
                }

                // During training steps the death flag stays set and no layout is saved.
                GAME_Status.IsDeath = true;
            }
            else
            {
                // Saves the score including this landing's points, before the animation pays them
                // out.
                SaveInfos(score + nPlusScore);
                if (GAME_UserInfos.bTrainMode == 1)
                {
                    // Landing past the last training step ends training and shows the
                    // congratulation labels.
                    GAME_UserInfos.bTrainMode = 0;
                    stick_info.alpha = 1;
                    lbls_Contrat.SetActive(true);
                    lbls_Contrat.GetComponent<DescriptLabel>().ShowLabels();
                }
            }
        }

        StartCoroutine(BonusScoreAnimation(nPlusScore));
        // The new current ground starts moving with the character attached, and the next stick
        // phase opens 0.2 s later.
        this.grounds[this.mainGroundIndex].GetComponent<Grounds>().StartMoving();
        this.grounds[this.mainGroundIndex].GetComponent<Grounds>().SetCharacterObj(this.character.gameObject);
        Invoke("ShowLengthText", 0.2f);
    }

    /// <summary>
    /// Banks the cherries eaten since the last landing, drops their objects, plays the sprite for 1
    /// s and updates the count 0.5 s in.
    /// </summary>
    void CheckEatCherry()
    {
        if (this.nEatCherry > 0)
        {
            GAME_UserInfos.NumberCherries += this.nEatCherry;

            if (GAME_UserInfos.bTrainMode == 1)
            {
                nAddCherryWhenTrain += this.nEatCherry;
            }
            
            RemoveEatCherry();
            this.nEatCherry = 0;

            this.cherrySprite.enabled = true;
            this.cherrySprite.PlayForward();
            Invoke("EndCherrySpriteAnimation", 1.0f);

            Invoke("CallChangeCherryNumberText", 0.5f);
        }
    }

    void EndCherrySpriteAnimation()
    {
        this.cherrySprite.enabled = false;
    }

    /// <summary>
    /// Plays the tick sound, sets the count and restarts the scale pop.
    /// </summary>
    void ChangeCherryNumberText(int curCherries)
    {

        PlayCherrySound.instance.PlaySound();
        this.cherryNumber.text = curCherries.ToString();
        this.cherryNumber.GetComponent<TweenScale>().ResetToBeginning();
        this.cherryNumber.GetComponent<TweenScale>().enabled = true;
        this.cherryNumber.GetComponent<TweenScale>().PlayForward();
    }

    void CallChangeCherryNumberText()
    {
        ChangeCherryNumberText(GAME_UserInfos.NumberCherries);
    }

    /// <summary>
    /// The counter label steps down one per tick until it reaches the new total, in 0.6 s.
    /// </summary>
    public void MinusCherryForTrain()
    {
        this.animNumber = GAME_UserInfos.NumberCherries;
        GAME_UserInfos.NumberCherries -= GAME_UserInfos.NumCherriesToPlayTrain;
        // Spreads the countdown over 0.6 s: a cost of 20 gives 0.03 s per step.
        float rate = 0.6f / GAME_UserInfos.NumCherriesToPlayTrain;
        InvokeRepeating("CherryAnimationForContinue", rate, rate);
        Invoke("EndCherrySpriteAnimation", rate * GAME_UserInfos.NumCherriesToPlayTrain);

        this.cherrySprite.enabled = true;
        this.cherrySprite.PlayForward();
    }

    public void MinusCherryForContinue()
    {
        // A zero cost returns before any change, which also keeps the rate division valid.
        if (GAME_UserInfos.NumCherriesForPlay == 0) return;
        this.animNumber = GAME_UserInfos.NumberCherries;
        GAME_UserInfos.NumberCherries -= GAME_UserInfos.NumCherriesForPlay;

        
        // In hard mode each continue raises the hard play cost by one while it stays below the
        // continue cost.
        if (GAME_UserInfos.playmode == GAME_Status.HardMode && GAME_UserInfos.NumCherriesForContinue > GAME_UserInfos.NumCherriesToPlayHard)
        {
            GAME_UserInfos.NumCherriesToPlayHard++;   
        }

        float rate = 0.6f / GAME_UserInfos.NumCherriesForPlay;
        InvokeRepeating("CherryAnimationForContinue", rate, rate);
        Invoke("EndCherrySpriteAnimation", rate * GAME_UserInfos.NumCherriesForPlay);

        this.cherrySprite.enabled = true;
        this.cherrySprite.PlayForward();
    }

    /// <summary>
    /// Counts the label down one per tick. From 50 to a new total of 45 it shows 49 to 45; the next
    /// tick, at 44, shows 45 and stops.
    /// </summary>
    void CherryAnimationForContinue()
    {
        this.animNumber--;
        if (this.animNumber < GAME_UserInfos.NumberCherries)
        {
            this.cherryNumber.text = GAME_UserInfos.NumberCherries.ToString();
            CancelInvoke("CherryAnimationForContinue");
            return;
        }
        ChangeCherryNumberText(this.animNumber);
    }

    /// <summary>
    /// Takes two cherries: the label shows the first right away and the second 0.5 s later.
    /// </summary>
    void FirstMinusCherry()
    {
        GAME_UserInfos.NumberCherries -= 1;
        ChangeCherryNumberText(GAME_UserInfos.NumberCherries);

        GAME_UserInfos.NumberCherries -= 1;

        Invoke("CallChangeCherryNumberText", 0.5f);
    }

    /// <summary>
    /// Adds the reward and counts the label up over 1.5 s, with the tick effect on every step.
    /// </summary>
    public void PlusCherryForPost(int nPlusCherry)
    {
        this.animNumber = GAME_UserInfos.NumberCherries;
        GAME_UserInfos.StatusReward = RewardStatus.NONE;
        GAME_UserInfos.NumberCherries += nPlusCherry;

        float rate = 1.5f / nPlusCherry;
        nCycleChange = 1;
        InvokeRepeating("CherryAnimationTimer", rate, rate);
        Invoke("EndCherrySpriteAnimation", rate * GAME_UserInfos.NumCherriesForPost);

        this.cherrySprite.enabled = true;
        this.cherrySprite.PlayForward();
    }

    /// <summary>
    /// Like the post reward, but the tick plays only on multiples of 5.
    /// </summary>
    public void PlusCherryForRateMe()
    {
        this.animNumber = GAME_UserInfos.NumberCherries;
        GAME_UserInfos.AlreadyReviewed = 1;
        GAME_UserInfos.NumberCherries += GAME_UserInfos.NumCherriesForRateMe;
        GAME_UserInfos.StatusReward = RewardStatus.NONE;

        float rate = 1.5f / GAME_UserInfos.NumCherriesForRateMe;
        nCycleChange = 5;
        InvokeRepeating("CherryAnimationTimer", rate, rate);
        Invoke("EndCherrySpriteAnimation", rate * GAME_UserInfos.NumCherriesForRateMe);

        this.cherrySprite.enabled = true;
        this.cherrySprite.PlayForward();

        GAME_UserInfos.AlreadyReviewed = 1;
    }

    /// <summary>
    /// Shows the current count, then steps up; past the total it shows the total and stops. From 10
    /// to 13 it shows 10, 11, 12 and 13.
    /// </summary>
    void CherryAnimationTimer()
    {
        this.cherryNumber.text = this.animNumber.ToString();
        this.animNumber += 1;
        if (this.animNumber > GAME_UserInfos.NumberCherries)
        {
            this.cherryNumber.text = GAME_UserInfos.NumberCherries.ToString();
            CancelInvoke("CherryAnimationTimer");
            return;
        }
        
        if (this.animNumber % nCycleChange == 0)
        {
            ChangeCherryNumberText(this.animNumber);
        }
    }

    /// <summary>
    /// Re-shows cherries hidden during the failed attempt so they can be collected again; those
    /// eaten then are not counted.
    /// </summary>
    void RecoveryCherryActive()
    {
        this.nEatCherry = 0;
        for (int i = 0; i < m_arrayCherries.Length; i++)
        {
            if (this.m_arrayCherries[i] == null) break;
            if (!this.m_arrayCherries[i].activeSelf)
            {
                this.m_arrayCherries[i].SetActive(true);
            }
        }
    }

    /// <summary>
    /// Saves the layout only while playing. Slots are recorded from 0 up to the first empty one,
    /// and nFirst is the first slot stored. Cherries, camera, character, score, previous stick,
    /// original x and last cherry ground are saved too.
    /// </summary>
    void SaveInfos(int nScore)
    {
        if (bGamePlaying != 0) return;
        TotalInfo tInfos = new TotalInfo();
        tInfos.bInfos = new List<BlockInfo>();
        GAME_Status.SavedPlayMode = GAME_UserInfos.playmode;

        bool bFirst = true;

        for (int i = 0; i < this.grounds.Length; i++)
        {
            if (this.grounds[i] != null)
            {
                if (bFirst)
                {
                    tInfos.nFirst = i;
                    bFirst = false;
                }

                BlockInfo block = new BlockInfo();
                block.x = this.grounds[i].transform.position.x;
                block.y = this.grounds[i].transform.position.y;
                block.nWidth = this.grounds[i].transform.localScale.x;
                if (this.grounds[i].GetComponent<Grounds>().IsFruit()) block.bCherry = true;
                if (this.grounds[i].GetComponent<Grounds>().IsMovable())
                {
                    block.bMovable = true;
                    block.maxHeight = this.grounds[i].GetComponent<Grounds>().fMaxY;
                    block.minHeight = this.grounds[i].GetComponent<Grounds>().fMinY;
                    block.timeMoving = this.grounds[i].GetComponent<Grounds>().fTimeMoving;
                }

                block.bFrontImp = this.grounds[i].GetComponent<Grounds>().IsImpGround();
                tInfos.bInfos.Add(block);
            }
            else
            {
                break;
            }
        }

        tInfos.cInfos = new List<CherryInfo>();
        for (int i = 0; i < this.m_arrayCherries.Length; i++)
        {
            if (this.m_arrayCherries[i] == null) break;
            CherryInfo citem = new CherryInfo();
            citem.posX = this.m_arrayCherries[i].transform.position.x;
            citem.posY = this.m_arrayCherries[i].transform.position.y;
            citem.bFalled = this.m_arrayCherries[i].GetComponent<Cherry>().IsFalled();
            citem.bFrontImp = this.m_arrayCherries[i].GetComponent<Cherry>().IsFrontImp();

            tInfos.cInfos.Add(citem);
        }

        tInfos.camPosX = Camera.main.gameObject.transform.position.x;
        tInfos.camPosY = Camera.main.gameObject.transform.position.y;

        tInfos.characterPosX = this.character.transform.position.x;
        tInfos.characterPosY = this.character.transform.position.y;

        tInfos.score = nScore;

        tInfos.beforeBridge = new BridgeInfo();
        // The previous stick is slot mainBridgeIndex - 1; InitializeGame restores it as a rotation
        // of minus this angle about z. Without one, a position of -100 and a length of 0 are
        // stored.
        if (this.bridges[this.mainBridgeIndex - 1] != null)
        {
            tInfos.beforeBridge.posX = this.bridges[this.mainBridgeIndex - 1].transform.position.x;
            tInfos.beforeBridge.posY = this.bridges[this.mainBridgeIndex - 1].transform.position.y;
            tInfos.beforeBridge.length = this.bridges[this.mainBridgeIndex - 1].transform.localScale.y;
            Vector3 axis;
            this.bridges[this.mainBridgeIndex - 1].transform.rotation.ToAngleAxis(out tInfos.beforeBridge.angle, out axis);
        }
        else
        {
            tInfos.beforeBridge.posX = -100;
            tInfos.beforeBridge.posY = -100;
            tInfos.beforeBridge.length = 0;
            tInfos.beforeBridge.angle = 0;
        }

        tInfos.fOriginalCharacterX = this.fOriginalCharacterX;
        tInfos.iGforLC = this.iGroundForLastCherry;

        // Written out only when CompetitionNumber is 0 or above.
        if (GAME_UserInfos.CompetitionNumber >= 0)
        {
            GAME_Status.SaveBridges(tInfos);
        }

        if (GAME_UserInfos.playmode == GAME_Status.HardMode)
        {
            GAME_Status.SecondsTimeDuringHard = GAME_Status.secondsForHard;
        }

        // A saved landing clears the death flag, so the next load resumes the run.
        GAME_Status.IsDeath = false;
    }

    int animNumber = 0;

    /// <summary>
    /// Starts walking the stick; the camera follows 0.5 s later.
    /// </summary>
    public void SuccessMakeBridge()
	{
		WalkAction();
		Invoke("MoveCamera",0.5f);
    }

    void MoveCamera()
    {
        this.bMoveCamera = 1;
    }


    /// <summary>
    /// World size of the object's box collider: size times scale on each axis.
    /// </summary>
    public static Vector2 GetRealLenth(GameObject obj)
    {
        return new Vector2(obj.GetComponent<BoxCollider2D>().size.x * obj.transform.localScale.x, obj.GetComponent<BoxCollider2D>().size.y * obj.transform.localScale.y);
    }

    void PlayBridgeFallSound()
    {
        audio.clip = this.fallSound;
        audio.Play();
    }

    public void PlaySound(AudioClip ac)
    {
        audio.clip = ac;
        audio.Play();
    }

    /// <summary>
    /// A random death clip now, then a water splash with a camera shake 1 s later.
    /// </summary>
    public void PlayDeathSound()
    {
        StartPlayDeath();
        Invoke("PlaySoundJumpWater", 1.0f);
    }

    void StartPlayDeath()
    {
        audio.clip = deathSound[UnityEngine.Random.Range(0, deathSound.Length)];
        audio.Play();
    }

    public void StopDeathSound()
    {
        audio.Stop();
    }

    /// <summary>
    /// Sets x scale so the collider width equals x: collider width 2 and x 6 give a scale of 3.
    /// </summary>
    public static void UnitScale(GameObject obj, float x)
    {
        Debug.Log("Scale : " + x.ToString());
        obj.transform.localScale = new Vector3(x / obj.GetComponent<BoxCollider2D>().size.x, obj.transform.localScale.y);
    }

    /// <summary>
    /// Finds where the released stick comes to rest. For each ground ahead it measures from the
    /// stick base to the ground's top right corner (V1) and top left corner (V2), and stops at the
    /// first ground the stick cannot reach. The highest resting angle wins, in degrees above
    /// horizontal.
    /// </summary>
    float GetBridgeAngle()
    {
        this.nOnGround = -1;
        float curLength = this.bridges[this.mainBridgeIndex].GetLength();
        fRealAngle = GAME_Status.fInitAngle;
        for (int i = this.mainGroundIndex + 1; i <= this.endGroundIndex; i++)
        {
            if (this.grounds[i] != null)
            {
                float tmpAngle = fRealAngle;
                Vector2 widthV1 = this.grounds[i].transform.position - this.bridges[this.mainBridgeIndex].transform.position;

                Vector2 widthV2 = widthV1 + new Vector2(-this.grounds[i].transform.localScale.x, 0.0f);

                float widthAngle1 = Vector2.Angle(Vector3.right, widthV1);
                float widthAngle2 = Vector2.Angle(Vector3.right, widthV2);

                if (widthV1.y < 0)
                {
                    widthAngle1 = -widthAngle1;
                    widthAngle2 = -widthAngle2;
                }

                if (curLength >= widthV2.magnitude)
                {
                    // A ground level with or above the base: the stick rests on its left corner.
                    if (widthAngle1 >= 0.0f)
                    {
                        tmpAngle = widthAngle2;
                    }
                    else
                    {
                        // A lower ground: a stick shorter than V1 touches the top surface, where
                        // dx = sqrt(L^2 - dy^2); L 5 with dy -3 gives dx 4, about -36.87 degrees.
                        // Otherwise it rests on the right corner.
                        if (curLength < widthV1.magnitude)
                        {
                            float dy = this.grounds[i].transform.position.y - this.bridges[this.mainBridgeIndex].transform.position.y;
                            float dx = Mathf.Sqrt(curLength * curLength - dy * dy);
                            tmpAngle = -Vector2.Angle(Vector3.right, new Vector2(dx, dy));
                        }
                        else
                        {
                            tmpAngle = widthAngle1;
                        }
                    }
                }
                else
                {
                    break;
                }

                if (fRealAngle < tmpAngle)
                {
                    fRealAngle = tmpAngle;
                }
            }
        }

        // No ground raised the angle above fInitAngle: the stick is treated as missing, and the
        // walk goes 0.2 right of the base.
        if (fRealAngle == GAME_Status.fInitAngle)
        {
            fRealAngle = 180.0f;
            this.walkDirect = Vector3.right;
            this.ptReach = this.bridges[this.mainBridgeIndex].transform.position + Vector3.right * 0.2f;
        }
        else
        {
            this.walkDirect = Quaternion.AngleAxis(fRealAngle, Vector3.forward) * Vector3.right;
            this.walkDirect.Normalize();
            this.ptReach = new Vector2(this.bridges[this.mainBridgeIndex].transform.position.x, this.bridges[this.mainBridgeIndex].transform.position.y) + this.walkDirect * curLength;

            // Hard mode with a stick over 90: the ground whose span holds the tip moves so its
            // right edge sits 0.5 left of the tip.
            if (GAME_UserInfos.playmode == GAME_Status.HardMode && curLength > 90.0f)
            {
                for (int i = this.mainGroundIndex; i < this.grounds.Length; i++)
                {
                    
                    if (this.grounds[i] == null) break;
                    float pos = this.grounds[i].gameObject.transform.position.x;
                    float scale = this.grounds[i].gameObject.transform.localScale.x;
                    if (this.ptReach.x < pos - scale) break;
                    if (this.ptReach.x >= pos - scale && this.ptReach.x <= pos)
                    {
                        this.grounds[i].gameObject.transform.position = new Vector3(this.ptReach.x - 0.5f, this.grounds[i].gameObject.transform.position.y, this.grounds[i].gameObject.transform.position.z);
                        break;
                    }
                }
            }
            // Converted for startFallAction: resting at 0 gives 90, and at -36.87 gives 126.87.
            fRealAngle = 90.0f - fRealAngle;
        }

        return fRealAngle;
    }

    void WalkAction()
    {
        bWalk = 1;
        this.character.WalkAction();
    }

    /// <summary>
    /// Makes all grounds, their forward colliders and all sticks triggers so the character drops
    /// through, jumps, and stops stick input. RunContinueGame turns the colliders back.
    /// </summary>
    public void ExceptFail()
    {
        Debug.Log("ExceptFail");

        for (int i = 0; i < this.grounds.Length; i++)
        {
            if (this.grounds[i] != null)
            {
                this.grounds[i].GetComponent<Grounds>().SetTrigger(true);

                Transform tmpForwardCollider = GAME_Status.Search(this.grounds[i].transform, "forwardCollider");
                if (tmpForwardCollider != null) tmpForwardCollider.gameObject.GetComponent<BoxCollider2D>().isTrigger = true;
            }
        }

        for (int i = 0; i < this.bridges.Length; i++)
        {
            if (this.bridges[i] != null)
            {
                this.bridges[i].GetComponent<BoxCollider2D>().isTrigger = true;
            }
        }
        FallingJump();
        bStatusIncreaseBridge = 0;

        this.character.transform.rotation = Quaternion.identity;
    }

    void OnDestroy()
    {
        bStatusIncreaseBridge = 0;
        manager = null;
    }

	/// <summary>
	/// Runs once per death: any positive bGamePlaying returns at once. It stops the death, fall and
	/// landing timers, marks death and opens the panel 0.5 s later.
	/// </summary>
	public void GameOver()
	{
        Debug.Log("Start Game Over");
        if (bGamePlaying > 0)
        {
            return;
        }
        Debug.Log("Next Game Over");

        bGamePlaying = 1;
        this.background.EndAnimation();
        CancelInvoke("TimerCheckDeath");

        GAME_Status.IsDeath = true;
        bFalling = false;
        CancelInvoke("SetFallingCamera");
        CancelInvoke("CheckLive");

        Invoke("ShakeCameraForGameOver", 0.5f);
        if (BackMusic.instance != null)
        {
            BackMusic.instance.SetVolume(0.5f);
        }

        if (!bStartGameOver)
        {
            // Sign-in is redone every NumCycleSignIn plays.
            if (GAME_UserInfos.NumCycleSignIn > 0 && GAME_Status.playcount % GAME_UserInfos.NumCycleSignIn == 0)
            {
                GAME_UserInfos.ItemChanged = 1;
                if (GAME_Services.instance != null)
                {
                    GAME_Services.instance.SignIn();
                }
            }
            if (GAME_UserInfos.bTrainMode == 1 && nAddCherryWhenTrain > 0)
            {
                // Cherries earned during training are taken back, once.
                GAME_UserInfos.NumberCherries -= nAddCherryWhenTrain;
                nAddCherryWhenTrain = 0;
                this.cherryNumber.text = GAME_UserInfos.NumberCherries.ToString();
            }
        }
        bStatusIncreaseBridge = 0;
        bWalk = 0;
	}

    void PlaySoundJumpWater()
    {
        iTween.ShakePosition(Camera.main.gameObject, iTween.Hash("x", 1.0f, "y", 1.0f, "time", 1.0f));
        audio.clip = this.waterJumpSound;
        audio.volume = 2;
        audio.Play();
    }

    /// <summary>
    /// Shows the game-over panel. A rate-me reward is paid when the player was away over 15 s. Then
    /// at most one shop prompt appears: short stick if it capped under 20 shown, or character if
    /// the default one pressed near the edge, each while its counter is under 2. Every path
    /// continues in EndGameOverShake.
    /// </summary>
    void ShakeCameraForGameOver()
    {
        this.GameOverPanel.gameObject.SetActive(true);

        #region Reward Rate Me
        if (GAME_UserInfos.StatusReward == RewardStatus.REVIEW_ONREWARD)
        {
            GAME_UserInfos.StatusReward = RewardStatus.NONE;

            TimeSpan sp = DateTime.Now - GAME_UserInfos.LeftAppTime;
            if (sp.TotalSeconds > 15)
            {
                PlusCherryForRateMe();
            }
        }

        if (GAME_Status.bVirtualPostMode)
        {
            if (GAME_UserInfos.playmode == GAME_Status.EasyMode)
            {
                score = GAME_Status.easyVPostScore;
            }
            else
            {
                score = GAME_Status.hardVPostScore;
            }
        }
        #endregion

        if (!bStartGameOver)
        {
            if (GAME_UserInfos.BestScore < score)
            {
                this.GameOverPanel.GetComponent<GameOverMenu>().IsNewScore(true);
            }
            else
            {
                this.GameOverPanel.GetComponent<GameOverMenu>().IsNewScore(false);
            }
        }
        
        bool bGoStore = false;

        if (bReachedMaxStick && showLength < 20 && GAME_Status.NumShowStickMessage < 2)
        {
            GAME_Status.NumShowStickMessage++;
            DialogManager.Instance.SetLabel(Descripts.Str_Yes, Descripts.Str_No, Descripts.Str_OK);
            DialogManager.Instance.ShowSelectDialog(Descripts.Str_ShortStick, (result) =>
            {
                if (result)
                {
                    bGoStore = true;
                    Debug.Log("bReachedMaxStick true");
                    GAME_Status.purposeGoShop = PurposeToGoShop.STICK;
                    EndGameOverShake(bGoStore);
                }
                else
                {
                    Debug.Log("bReachedMaxStick false");
                    bGoStore = false;
                    EndGameOverShake(bGoStore);
                }
            }
           );
        }
        else if (bNearCharacPos && GAME_UserInfos.WhiteCharacter == 0 && GAME_Status.NumShowCharaterMessage < 2)
        {
            GAME_Status.NumShowCharaterMessage++;
            DialogManager.Instance.SetLabel(Descripts.Str_Yes, Descripts.Str_No, Descripts.Str_OK);
            DialogManager.Instance.ShowSelectDialog(Descripts.Str_NotClearBlackCharacter, (result) =>
            {
                if (result)
                {
                    bGoStore = true;
                    Debug.Log("bNearCharacPos true");

                    GAME_Status.purposeGoShop = PurposeToGoShop.CHARACTER;
                    EndGameOverShake(bGoStore);
                }
                else
                {
                    bGoStore = false;
                    EndGameOverShake(bGoStore);
                }
            }
           );
        }
        else
        {
            EndGameOverShake(bGoStore);
        }
    }

    /// <summary>
    /// Chooses rate-me when enough ads were shown, cherries cannot pay a continue and no review was
    /// made. Otherwise it shows an interstitial unless heading to the shop or opening after a
    /// death. A shown ad offers ad removal on the 2nd ad and every 20th.
    /// </summary>
    void EndGameOverShake(bool bGoStore)
    {
        bool bAdmob = false;
        bool bShowRateMe = false;
        if (!bGoStore && GAME_UserInfos.NumShownItAd > 2 
            && GAME_UserInfos.NumberCherries < GAME_UserInfos.NumCherriesForPlay 
            && GAME_UserInfos.AlreadyReviewed == 0 
            && (GAME_UserInfos.bMustDo == 2 || GAME_UserInfos.ReviewedWhenNoMustDo == 0))
        {
            bShowRateMe = true;
        }
        else
        {

            if (!bGoStore && GoogleMobileAdsDemoScript.instance != null && !bStartGameOver)
            {
                bAdmob = GoogleMobileAdsDemoScript.instance.ShowInterstitial();
            }
        }

        if (bAdmob)
        {
            if (GAME_UserInfos.NumShownItAd == 2 || GAME_UserInfos.NumShownItAd % 20 == 0)
            {
                DialogManager.Instance.SetLabel(Descripts.Str_Yes, Descripts.Str_No, Descripts.Str_OK);
                DialogManager.Instance.ShowSelectDialog(Descripts.Str_RemoveAds, (result) =>
                {
                    if (result)
                    {
                        bGoStore = true;
                        GAME_Status.purposeGoShop = PurposeToGoShop.REMOVEAD;
                        AfterShowAdsPopup(bGoStore, bShowRateMe);
                    }
                    else
                    {
                        bGoStore = false;
                        AfterShowAdsPopup(bGoStore, bShowRateMe);
                    }
                }
                );
            }
            else
            {
                AfterShowAdsPopup(bGoStore, bShowRateMe);
            }
        }
        else
        {
            AfterShowAdsPopup(bGoStore, bShowRateMe);
        }
    }

    /// <summary>
    /// Reports the score to the service layer and, when requested, opens the shop.
    /// </summary>
    void AfterShowAdsPopup(bool bGoStore, bool bShowRateMe)
    {
        ServiceForMain.instance.GameOver(this.score, bShowRateMe);
        bStartGameOver = false;
        if (bGoStore)
        {
            GAME_Status.goShop = false;
            GAME_Status.bFromHome = false;
            ShopButton.instance.GoShopAction();
        }
    }

    public void ReportScoreToLeaderboard()
    {
        if (GAME_Status.reportScore < GAME_Status.HighScore)
        {
            if (!GAME_Status.PUBLISH_RANDOMPOST)
            {
     
            }
        }
    }

    /// <summary>
    /// Records the reported high score only on success.
    /// </summary>
    void FinishReportScore(bool bSuccess)
    {
        if (bSuccess)
        {
            GAME_Status.reportScore = GAME_Status.HighScore;
        }
    }

    /// <summary>
    /// Fades the scene over 1 s, then reloads it.
    /// </summary>
    public void PlayHard()
    {
        if (ServiceForMain.instance != null)
        {
            ServiceForMain.instance.HideMainSceneAnimation(1.0f, true);
        }
        Invoke("LoadThisLevel", 1.0f);
    }

    /// <summary>
    /// Clears the death flag and the saved layout so the reload starts fresh.
    /// </summary>
    void LoadThisLevel()
    {
        GAME_Status.IsDeath = false;
        GAME_Status.RemoveSaveInfos();
        Application.LoadLevel("main");
    }

    public void ContinueGame(bool bAdmob)
    {
        // State 3 makes GameOver ignore late death timers until the stick phase reopens.
        bGamePlaying = 3;
        
        if (LdbMan.instance != null)
        {
            LdbMan.instance.CloseAnimaion();
        }
        if (ServiceForMain.instance != null)
        {
            ServiceForMain.instance.HideMainSceneAnimation(1.0f, false);
            ServiceForMain.instance.HideRateMeWindow(false);
        }
        

        if (bAdmob)
        {
            // An ad-paid continue keeps ten elevenths of the score: 33 becomes 30 and 12 becomes
            // 10.
            score = (int)(score / 11.0f * 10.0f);
        }
        if (GAME_Status.GameSignIn)
        {
            if (GAME_UserInfos.NeededInputUsername == 1 || GAME_UserInfos.NeededInputPaypal > 0)
            {
                bGamePlaying = 2;
                input_nickname_w.SetActive(true);
                input_nickname_w.GetComponent<InputNickname>().AppearWindow(true);
            }
        }

        // Destroys the failed stick now; the restore runs 1 s later.
        if (this.bridges[this.mainBridgeIndex] != null)
        {
            DestroyObject(this.bridges[this.mainBridgeIndex].gameObject);
            this.bridges[this.mainBridgeIndex] = null;
        }

        Invoke("RunContinueGame", 1.0f);
    }

    /// <summary>
    /// Puts the character back upright at fOriginalCharacterX on the current ground and hides the
    /// panel. It undoes ExceptFail's triggers and scrolls the camera back, which reopens the stick
    /// phase unless the nickname window is open. Cherries hidden during the failed walk come back.
    /// </summary>
    void RunContinueGame()
    {
        bSuccess = false;
        if (bGamePlaying != 2)
        {
            ShowLengthText();
        }
        Debug.Log("bStatusIncreaseBridge 4");

        this.bWalk = 0;

        this.character.gameObject.SetActive(true);
        this.character.transform.rotation = Quaternion.identity;
        this.character.IdleAction();
        this.character.transform.position = new Vector3(this.fOriginalCharacterX, this.grounds[this.mainGroundIndex].transform.position.y + GAME_Status.fDiffByGravity,
            -0.5f);
        Debug.Log("RunContinueGame fOriginalCharacterX : " + fOriginalCharacterX.ToString());
        Debug.Log("RunContinueGame Y Value : " + this.character.transform.position.y.ToString());
        GameOverPanel.gameObject.SetActive(false);

		if( BackMusic.instance != null ) BackMusic.instance.SetVolume(0.7f);

        for (int i = 0; i < this.grounds.Length; i++)
        {
            if (this.grounds[i] != null)
            {
                this.grounds[i].GetComponent<Grounds>().SetTrigger(false);
                
                Transform tmpForwardCollider = GAME_Status.Search(this.grounds[i].transform, "forwardCollider");
                if (tmpForwardCollider != null) tmpForwardCollider.gameObject.GetComponent<BoxCollider2D>().isTrigger = false;
            }
        }

        for (int i = 0; i < this.bridges.Length; i++)
        {
            if (this.bridges[i] != null)
            {
                this.bridges[i].GetComponent<BoxCollider2D>().isTrigger = false;
            }
        }

        if (this.bridges[this.mainBridgeIndex] != null)
        {
            DestroyObject(this.bridges[this.mainBridgeIndex]);
            this.bridges[this.mainBridgeIndex] = null;
        }

        // The previous stick stays a trigger so it does not block the character.
        if (this.bridges[this.mainBridgeIndex-1] != null)
        {
            this.bridges[this.mainBridgeIndex - 1].GetComponent<BoxCollider2D>().isTrigger = true;
        }

        this.bMoveCamera = 2;
        this.mainGroundPos = this.grounds[this.mainGroundIndex].transform.position;
        // A moving current ground restarts and carries the character.
        if (this.grounds[this.mainGroundIndex].GetComponent<Grounds>().IsMovable())
        {
            this.grounds[this.mainGroundIndex].GetComponent<Grounds>().StartMovingForContinue();
            this.grounds[this.mainGroundIndex].GetComponent<Grounds>().SetCharacterObj(this.character.gameObject);
        }

        RecoveryCherryActive();

        GAME_Status.IsDeath = false;
        
    }

}
