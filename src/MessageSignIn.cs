using UnityEngine;

/// <summary>
/// A short message over the window: shown fully for fShowSeconds, then faded out over fFadeSeconds
/// and hidden.
/// </summary>
public class MessageSignIn : MonoBehaviour {

	public static MessageSignIn instance;

	public UILabel lblMessage;

	public float fShowSeconds = 2.0f;
	public float fFadeSeconds = 1.0f;

	float fElapsedTime = 0.0f;
	bool bShowing = false;

	void Awake(){
		instance = this;
		lblMessage.gameObject.SetActive( false );
	}

	void OnDestroy(){
		if( instance == this )
			instance = null;
	}

	/// <summary>
	/// position is the label's local position.
	/// </summary>
	public void ShowMessage( Vector2 position, string text ){
		Debug.Log( "Message: " + text );
		lblMessage.text = text;
		lblMessage.transform.localPosition = new Vector3( position.x, position.y, 0f );
		lblMessage.alpha = 1f;
		lblMessage.gameObject.SetActive( true );
		fElapsedTime = 0.0f;
		bShowing = true;
	}

	void Update(){
		if( ! bShowing )
			return;

		fElapsedTime += Time.deltaTime;
		float fFade = ( fElapsedTime - fShowSeconds ) / fFadeSeconds;
		if( fFade >= 1f ){
			bShowing = false;
			lblMessage.gameObject.SetActive( false );
		}
		else if( fFade > 0f ){
			lblMessage.alpha = 1f - fFade;
		}
	}
}
