using UnityEngine;

public class HomeButton : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}

    void OnClick()
    {
        // The shared bOneClick flag drops further clicks, so the level loads once. The 0.7 s delay
        // matches the hide animation.
        if (GAME_Status.bOneClick == true)
            return;
        GAME_Status.bOneClick = true;

        if (ServiceForMain.instance != null)
        {
            ServiceForMain.instance.HideMainSceneAnimation(0.7f, true);
        }
        Invoke("LoadHomeLevel", 0.7f);

    }

    void LoadHomeLevel()
    {
        Application.LoadLevel("first");
    }
}
