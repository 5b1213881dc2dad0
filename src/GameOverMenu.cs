using UnityEngine;

/// <summary>
/// On the game-over panel. GameManger tells it, as the panel opens, whether the run beat the best
/// score; a new best plays newScoreSound (the NEW badges are ServiceForMain's).
/// </summary>
public class GameOverMenu : MonoBehaviour {

	public AudioClip newScoreSound;

	bool bNewScore = false;

	public void IsNewScore(bool bNew){
		bNewScore = bNew;
		Debug.Log("GameOverMenu IsNewScore : " + bNew.ToString());
		if (bNewScore && newScoreSound != null && audio != null)
		{
			audio.clip = newScoreSound;
			audio.Play();
		}
	}
}
