using UnityEngine;

/// <summary>
/// Beside clickLoadLevel on SelectMode's two Play buttons: a click sets the play mode that `main`
/// reads. The scene loads only at the end of the frame, so the order of the two scripts doesn't matter.
/// </summary>
public class PlayModeButton : MonoBehaviour {

	/// <summary>
	/// True on the Cash button, false on the Cherry button.
	/// </summary>
	public bool bHardMode = false;

	void OnClick(){
		GAME_UserInfos.playmode = bHardMode ? GAME_Status.HardMode : GAME_Status.EasyMode;
		Debug.Log( "Play mode: " + GAME_UserInfos.playmode );
	}
}
