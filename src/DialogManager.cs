using UnityEngine;

/// <summary>
/// The one message dialog. ShowSubmitDialog shows it with the single button, ShowSelectDialog with
/// the two. The scene wires btnOK to OnOK, btnYes to OnYes and btnNo to OnNo; a click hides the
/// dialog and then calls the callback with true for OK or Yes, false for No.
/// </summary>
public class DialogManager : MonoBehaviour {

	private static DialogManager instance;

	public static DialogManager Instance{
		get{ return instance; }
	}

	/// <summary>
	/// The window shown and hidden; the labels and buttons are under it.
	/// </summary>
	public GameObject goDialog;
	public UILabel lblTitle;
	public UILabel lblMessage;

	public UIButton btnOK;
	public UIButton btnYes;
	public UIButton btnNo;

	public UILabel lblOK;
	public UILabel lblYes;
	public UILabel lblNo;

	private System.Action<bool> onResult;

	void Awake(){
		instance = this;
		goDialog.SetActive( false );
	}

	void OnDestroy(){
		if( instance == this )
			instance = null;
	}

	/// <summary>
	/// Texts of the Yes (or OK), No (or Cancel) and single buttons.
	/// </summary>
	public void SetLabel( string strYes, string strNo, string strOK ){
		lblYes.text = strYes;
		lblNo.text = strNo;
		lblOK.text = strOK;
	}

	public void ShowSubmitDialog( string message, System.Action<bool> callback ){
		Show( "", message, false, callback );
	}

	public void ShowSubmitDialog( string title, string message, System.Action<bool> callback ){
		Show( title, message, false, callback );
	}

	public void ShowSelectDialog( string message, System.Action<bool> callback ){
		Show( "", message, true, callback );
	}

	/// <summary>
	/// A dialog shown while another is open takes its place, with its own callback.
	/// </summary>
	void Show( string title, string message, bool bSelect, System.Action<bool> callback ){
		Debug.Log( "Dialog: " + title + " " + message );
		onResult = callback;

		lblTitle.text = title;
		lblTitle.gameObject.SetActive( ! string.IsNullOrEmpty( title ) );
		lblMessage.text = message;

		btnOK.gameObject.SetActive( ! bSelect );
		btnYes.gameObject.SetActive( bSelect );
		btnNo.gameObject.SetActive( bSelect );

		goDialog.SetActive( true );
	}

	public void OnOK(){
		Close( true );
	}

	public void OnYes(){
		Close( true );
	}

	public void OnNo(){
		Close( false );
	}

	/// <summary>
	/// The dialog is hidden before the callback runs, so the callback may show the next one.
	/// </summary>
	void Close( bool result ){
		goDialog.SetActive( false );

		System.Action<bool> callback = onResult;
		onResult = null;
		if( callback != null )
			callback( result );
	}
}
