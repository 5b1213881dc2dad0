/*
 * Reports any touch from an object tagged Tagss.CHARACTER to GameManger.manager.ExceptFail, on
 * collision enter, stay and exit and on trigger enter, and skips the call when no manager exists.
 */
using UnityEngine;

public class forwardCollider : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void OnCollisionEnter2D(Collision2D coll) {
		if( coll.gameObject.tag == Tagss.CHARACTER && GameManger.manager != null )
		{
			GameManger.manager.ExceptFail();
		}
	}

	/// <summary>
	/// Stay fires on every physics step while the bodies touch, so one contact can call ExceptFail
	/// many times.
	/// </summary>
	void OnCollisionStay2D(Collision2D coll) {
		if( coll.gameObject.tag == Tagss.CHARACTER && GameManger.manager != null )
		{
			GameManger.manager.ExceptFail();
		}
	}

	void OnCollisionExit2D(Collision2D coll) {
		if( coll.gameObject.tag == Tagss.CHARACTER && GameManger.manager != null )
		{
			GameManger.manager.ExceptFail();
		}
	}
	
	void OnTriggerEnter2D(Collider2D collider) {
		if( collider.tag == Tagss.CHARACTER && GameManger.manager != null )
		{
			GameManger.manager.ExceptFail();
		}
	}

	// Update is called once per frame
	void Update () {
	}
}
