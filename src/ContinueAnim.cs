/*
 * On click, plays the click sound and closes the rate-me window, then has the GameManger on the
 * _main object deduct the continue cherries and resume the run.
 */
using UnityEngine;

public class ContinueAnim : MonoBehaviour {

    private void OnClick()
    {
        if(ServiceForMain.instance != null)
        {
            ServiceForMain.instance.PlayClickSound();
            ServiceForMain.instance.HideRateMeWindow(true);
        }
        GameObject objMain = GameObject.Find("_main");
        if(objMain != null)
        {
            GameManger gameManager = objMain.GetComponent<GameManger>();
            if(gameManager != null)
            {
                gameManager.MinusCherryForContinue();
                gameManager.ContinueGame(false);
            }
        }
    }
}
