using UnityEngine;

/// <summary>
/// The background music. It sits on the object that UndesroyObj keeps across scenes; the first one
/// becomes the static instance and starts playing, and a copy from a reloaded scene stays silent.
/// </summary>
public class BackMusic : MonoBehaviour {

	public static BackMusic instance = null;

	public AudioClip music;

	void Awake () {
		if (instance == null)
		{
			instance = this;
		}
	}

	void Start () {
		if (instance != this) return;
		if (music != null) audio.clip = music;
		audio.Play();
	}

	void OnDestroy () {
		if (instance == this) instance = null;
	}

	public void SetVolume(float fVolume){
		audio.volume = fVolume;
	}
}
