using UnityEngine;

public class PlayCherrySound : MonoBehaviour {

    public static PlayCherrySound instance;

	void Start () {
        // Assigned in Start, so instance stays null until this object's first frame.
        instance = this;
	}

    void OnDestroy()
    {
        instance = null;
    }
	
	void Update () {
	
	}

    public void PlaySound()
    {
        // Needs an AudioSource on this object.
        audio.Play();
    }
}
