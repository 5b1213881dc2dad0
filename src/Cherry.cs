/*
 * Controls one cherry pickup. Awake hides its sprite. SetIndex stores the index and turns front
 * cherries into visible triggers at 1.2 scale. SetFalled shows the sprite and then either drops a
 * non-front cherry from above the camera under gravity or replays a front cherry's scale tween.
 * When something tagged for the character touches it, it adds a cherry through GameManger, plays a
 * sound and deactivates itself.
 */
using UnityEngine;

public class Cherry : MonoBehaviour {

	bool bFalled = false;
	SpriteRenderer cherryRender;
	int	nIndexCherry;
	public bool bFrontImp = false;

	void Awake(){
		// SetIndex and SetFalled use the renderer cached here, so they rely on Awake having run
		// first.
		cherryRender = gameObject.GetComponent< SpriteRenderer >();
		if( cherryRender != null )
			cherryRender.enabled = false;
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public int GetIndex(){
		return nIndexCherry;
	}

	public void SetIndex( int nIndex, bool bFront ){
		nIndexCherry = nIndex;
		bFrontImp = bFront;

		if( bFrontImp ){
			if( gameObject.GetComponent<CircleCollider2D>() != null ){
				gameObject.GetComponent<CircleCollider2D>().isTrigger = true;
			}

			if( cherryRender != null ){
				cherryRender.enabled = true;
			}
			gameObject.transform.localScale = new Vector3( 1.2f, 1.2f, 1.0f );
		}
	}

	public void SetFalled(){
		if( cherryRender != null ){
			cherryRender.enabled = true;
		}

		bFalled = true;
		if( ! bFrontImp ){
			// Keeps x and z but sets y to the camera's y plus GameManger.camHalfHeight, and then
			// gravity at 1.5 pulls the cherry down.
			gameObject.transform.position = new Vector3(gameObject.transform.position.x,
                                                        Camera.main.gameObject.transform.position.y + GameManger.camHalfHeight,
                                                        gameObject.transform.position.z);
			GetComponent<Rigidbody2D>().gravityScale = 1.5f;
		}
		else
		{
			if (GetComponent<TweenScale>() != null)
			{
				// Rewinding first makes every call replay the tween from its start.
				GetComponent<TweenScale>().ResetToBeginning();
				GetComponent<TweenScale>().PlayForward();
			}
		}
	}
	
	public bool IsFalled(){
		return bFalled;
	}
	
	public bool IsFrontImp(){
		return bFrontImp;
	}

	void OnCollisionEnter2D( Collision2D coll ){
		if( coll.gameObject.tag == Tagss.RIGHT_GROUND ){
			// Landing on the right ground turns the cherry into a trigger with zero gravity, so
			// OnTriggerEnter2D handles the character touching it.
			GetComponent<CircleCollider2D>().isTrigger = true;
			GetComponent< Rigidbody2D >().gravityScale = 0.0f;
		}
		if( coll.gameObject.tag == Tagss.BRIDGE ){
			gameObject.SetActive( false );
		}
	}

	void OnCollisionExit2D( Collision2D coll ){
		if( coll.gameObject.tag == Tagss.BRIDGE ){
			Debug.Log( "OnCollisionExit2D = " + coll.gameObject.tag );
			GetComponent<CircleCollider2D>().isTrigger = false;
		}
	}

	void OnTriggerEnter2D(Collider2D collider)
	{
		if( collider.tag == Tagss.CHARACTERFORCHERRY ){
			if( GameManger.manager != null )
				GameManger.manager.IncraseCherry();
			
			if( FirstHelpMan.instance != null ){
				FirstHelpMan.instance.PlayEatCherrySound();
			}
			gameObject.SetActive( false );
		}
	}
	
	void OnTriggerExit2D(Collider2D collider)
	{
		if( collider.gameObject.tag == Tagss.BRIDGE ){
			Debug.Log( "OnTriggerExit2D = " + collider.gameObject.tag );
			GetComponent<CircleCollider2D>().isTrigger = false;
		}
	}
}
