using UnityEngine;

public class RestartButton : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}

    void OnClick()
    {
        // Same bOneClick guard as the home button. The 1.5 s delay matches the hide animation.
        if (GAME_Status.bOneClick == true)
            return;
        GAME_Status.bOneClick = true;
        
        if (ServiceForMain.instance != null)
        {
            ServiceForMain.instance.HideMainSceneAnimation(1.5f, true);
        }
        Invoke("LoadThisLevel", 1.5f);

    }

    void LoadThisLevel()
    {
        // The death flag and saved infos are cleared right before "main" reloads, so the restart
        // begins fresh.
        GAME_Status.IsDeath = false;
        GAME_Status.RemoveSaveInfos();
        Application.LoadLevel("main");
    }
}
