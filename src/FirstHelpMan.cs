/*
 * Plays a scripted demo of one bridge move on the first scene. Awake raises
 * GAME_Status.firstScene. Start saves the bridge's angle and length from the scene, then sets both
 * to zero so the bridge can grow from nothing. When the counter is below 4 and the character is
 * idle, Update runs the HelpStatus machine. QUESTIONMARK fades in lb_qm and plays sounds, then
 * INCREASEBRIDGE grows the bridge to the saved length. RORTATEBRIDGE waits for it to fall, WALK
 * moves the character to the ground and then along the bridge, and IDLE ends the demo. Invoke
 * timers pass control between the early steps.
 */
using UnityEngine;

public class FirstHelpMan : MonoBehaviour {

	enum HelpStatus {NONE, QUESTIONMARK, INCREASEBRIDGE, RORTATEBRIDGE, WALK, IDLE}
	
	public static FirstHelpMan instance = null;

	public CharacterController character;
	public Bridge bridge;
	public Vector3 startPos;
	public Vector3 endPos;
	public GameObject[] grounds;
	public Cherry exCherry;
	public AudioClip FallBridgeSound;
	public AudioClip QuestionMarkSound;

	public float walkSpeed;
	public float speedIncreaseBridge;

	private GameObject tmpGround;
	private int bWalk = 0;
	private bool bSuccess = false;
	private Vector2 ptReach;
	private Vector2 walkDirect;
	private int bStatusIncreaseBridge = 0;
	private float maxOneBridgeLength;
	private bool bCheckLive = false;
	private bool bEnterFrontCollider = false;
	private bool bMoveEnd = false;
	private bool bStartGameOver = false;
	private bool bNearCharacPos = false;

	public static float camHalfHeight;
	public static float camHalfWidth;

	private float showLength = 0.0f;
	private HelpStatus nStatus = HelpStatus.NONE;
	private float zAngleBridge;
	private float lBridge;
	private bool bStartHelp = false;
	private float diffCAG = 2.7f;
	private float fallingCharacterPosY = 0.0f;

	public UILabel lb_qm;

	void Awake()
	{
		GAME_Status.firstScene++;
		lb_qm.alpha = 0.0f;
		instance = this;
	}

	void OnDestroy()
	{
		instance = null;
	}

	// Use this for initialization
	void Start () {
		exCherry.SetIndex(0, true);
		exCherry.SetFalled();		
		zAngleBridge = bridge.GetAngle();
		lBridge = bridge.GetLength();
		bridge.SetAngle(0.0f);
		bridge.SetLength(0.0f);
	}
	
	// Update is called once per frame
	void Update () {
	
		// The state leaves NONE at once, so this triggers only one time per scene.
		if (GAME_Status.firstScene < 4 && nStatus == HelpStatus.NONE && character.IsIdle())
		{
			nStatus = HelpStatus.QUESTIONMARK;
			Invoke("ShowQuestionMark", 1.0f);
		}
		
		if (nStatus == HelpStatus.QUESTIONMARK)
		{

		}
		else if (nStatus == HelpStatus.INCREASEBRIDGE)
		{
			if (bridge.GetLength() < lBridge)
			{
				// The bridge grows by speed × deltaTime each frame. With a speed of 5 and a 0.02 s
				// frame, that is 0.1 per frame.
				bridge.SetLength(bridge.GetLength() +  Time.deltaTime * speedIncreaseBridge);
			}
			else
			{
				PlaySoundForFallBridge();
				// Clamps the overshoot from the last frame to the exact saved length.
				bridge.SetLength(lBridge);
				nStatus = HelpStatus.RORTATEBRIDGE;
				bridge.startFallAction(zAngleBridge);
			}
		}
		else if (nStatus == HelpStatus.RORTATEBRIDGE)
		{
			if (bridge.IsFallAction() == false)
			{
				nStatus = HelpStatus.WALK;
				// Turns the right vector by 90 - zAngleBridge around z. For a saved angle of 90
				// this is a 0° turn, so the walk goes straight right.
				walkDirect = Quaternion.AngleAxis(90 - zAngleBridge, Vector3.forward) * Vector3.right;
				walkDirect.Normalize();
				// The far end of the fallen bridge: the bridge origin plus direction × length.
				ptReach = new Vector2(bridge.gameObject.transform.position.x, bridge.gameObject.transform.position.y) + walkDirect * bridge.GetLength();
				WalkAction();
			}
		}
		else if (nStatus == HelpStatus.WALK)
		{
			if (bWalk == 1)
			{
				// Phase one walks right to grounds[0]'s x. It snaps there and tilts by
				// -(zAngleBridge - 90) to match the bridge; at 90 there is no tilt.
				if (character.transform.position.x < grounds[0].transform.position.x)
				{
					Vector2 diff = Vector3.right * Time.deltaTime * walkSpeed;
					Vector2 ptMovedPos = new Vector2(character.transform.position.x, character.transform.position.y) + diff;
					if( ptMovedPos.x >= grounds[0].transform.position.x )
					{
						character.transform.position = new Vector3(grounds[0].transform.position.x, grounds[0].transform.position.y, character.transform.position.z);
						character.transform.Rotate(0.0f, 0.0f, -(zAngleBridge - 90.0f) );
					}
					else
					{
						character.transform.Translate(diff);
					}
				}
				else
				{
					Vector2 diff = walkDirect * Time.deltaTime * walkSpeed;
					Vector2 ptMovedPos = new Vector2(character.transform.position.x, character.transform.position.y) + diff;
					
					// Only x is tested, so the walk ends as soon as x passes the bridge end, and y
					// stays where the walk left it.
					if( ptMovedPos.x >= ptReach.x )
					{
						character.transform.position = new Vector3(ptReach.x, character.transform.position.y, character.transform.position.z);
						bridge.GetComponent<BoxCollider2D>().isTrigger = true;
						nStatus = HelpStatus.IDLE;
						// JumpAction jumps only if the character is not idle by then.
						Invoke("JumpAction", 0.1f);
						character.transform.rotation = Quaternion.identity;
					}
					else
					{
					character.transform.position = new Vector3(character.transform.position.x + diff.x, character.transform.position.y + diff.y, character.transform.position.z);
					}
				}
			}			
		}
	}
	
	void JumpAction()
	{
		if (!character.IsIdle())
			character.JumpAction();
	}

	void ShowQuestionMark()
	{
		lb_qm.GetComponent<TweenAlpha>().PlayForward();
		// Timeline from this call: sounds at 0, 1 and 2 s, then bridge growth at 2.5 s.
		Invoke("IncreaseBridge", 2.5f);
		Invoke("PlayQuestionSound", 0.0f);
		Invoke("PlayQuestionSound", 1.0f);
		Invoke("PlayQuestionSound", 2.0f);
	}

	void PlayQuestionSound()
	{
		// One AudioSource is shared, so each sound sets its own volume: 0.3 here and 1.0 for the
		// bridge fall.
		audio.volume = 0.3f;
		audio.clip = QuestionMarkSound;
		audio.Play();
	}

	void IncreaseBridge()
	{
		nStatus = HelpStatus.INCREASEBRIDGE;
		lb_qm.gameObject.SetActive(false);
	}
	
	void StartWalk()
	{
		nStatus = HelpStatus.INCREASEBRIDGE;
	}

	void WalkAction ()
	{
		bWalk = 1;
		character.WalkAction();
	}
	
	public void PlayEatCherrySound()
	{
		character.PlayEatCherrySound();
	}
	
	void PlaySoundForFallBridge()
	{
		audio.volume = 1.0f;
		audio.clip = FallBridgeSound;
		audio.Play();
	}
}
