/*
 * Handles the train button in easy mode: after a cherry check it charges the training cost, raises
 * the next cost, hides the main scene and reloads it one second later.
 */
using System;
using UnityEngine;

public class BtnTrain : MonoBehaviour
{
	void Start()
	{
	
	}
	
	// Update is called once per frame
	void Update()
	{
	}
	
	void OnClick()
	{
		
		if (GAME_Status.bOneClick)
			return;
		
		Progress.instance.EndAnimation();
		
		GAME_Status.bOneClick=true;
		if(GAME_UserInfos.NumberCherries < GAME_UserInfos.NumCherriesToPlayTrain)
		{
			if(NeedMoveFreeBtn.instance != null)
				NeedMoveFreeBtn.instance.StartAnimation();

			DialogManager.Instance.SetLabel(Descripts.Str_OK, Descripts.Str_Cancel, Descripts.Str_OK);
			DialogManager.Instance.ShowSubmitDialog(Descripts.Str_NotEnoughCherry, (result) =>
			{
				return;
			});
			
			GAME_Status.bOneClick=false;
			return;
		}
		
		if(GameManger.manager != null && GAME_UserInfos.playmode==GAME_Status.EasyMode)
		{
			GAME_UserInfos.bTrainMode = 1;
			GameManger.manager.MinusCherryForTrain();
			
			// The training price rises by one per run up to 5, so 3 becomes 4 and 5 stays 5.
			if(GAME_UserInfos.NumCherriesToPlayTrain < 5)
				GAME_UserInfos.NumCherriesToPlayTrain++;
				
			if(ServiceForMain.instance != null)
			{
				ServiceForMain.instance.HideMainSceneAnimation(1.0f);
			}

			// The 1-second delay matches the hide animation before LoadThisLevel clears the death
			// flag and saved data.
			Invoke("LoadThisLevel", 1.0f);
		}
	}
	
	void LoadThisLevel()
	{
		GAME_Status.IsDeath = false;
		GAME_Status.RemoveSaveInfos();
		Application.LoadLevel("main");
	}
}
