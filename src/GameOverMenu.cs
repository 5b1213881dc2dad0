using UnityEngine;

/// <summary>
/// On the game-over panel. GameManger tells it, as the panel opens, whether the run beat the best
/// score; a new best plays newScoreSound (the NEW badges are ServiceForMain's).
/// </summary>
public class GameOverMenu : MonoBehaviour {

	public AudioClip newScoreSound;

	public void IsNewScore(bool bNew){
		Debug.Log("GameOverMenu IsNewScore : " + bNew.ToString());
		if (bNew && newScoreSound != null && audio != null)
		{
			audio.clip = newScoreSound;
			audio.Play();
		}
	}
}
