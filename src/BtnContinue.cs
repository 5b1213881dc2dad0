using UnityEngine;
using System;

public class BtnContinue : MonoBehaviour
{
	void Start()
	{
	
	}
	
	// Update is called once per frame
	void Update()
	{
	}
	
	/// <summary>
	/// bOneClick blocks repeated taps. It is set before the cherry check and cleared here when
	/// nothing starts: not enough cherries, or Cash mode offline.
	/// </summary>
	void OnClick()
	{
		
		if (GAME_Status.bOneClick)
			return;
		
		Progress.instance.EndAnimation();
		
		GAME_Status.bOneClick=true;
		// Short of cherries: nudge the free-cherry button and show a dialog without spending
		// anything.
		if(GAME_UserInfos.NumberCherries < GAME_UserInfos.NumCherriesForPlay)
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
		
		if(GameManger.manager != null)
		{
			// Easy mode continues in place. Other modes need a connection to start PlayHard.
			// Cherries are deducted after the game call.
			if(GAME_UserInfos.playmode==GAME_Status.EasyMode)
			{
				GameManger.manager.ContinueGame(false);
				GameManger.manager.MinusCherryForContinue();
			}
			else
			{
				if(GAME_Status.g_bOnline)
				{
					GameManger.manager.PlayHard();
					GameManger.manager.MinusCherryForContinue();
				}
				else
				{
					DialogManager.Instance.SetLabel(Descripts.Str_OK, Descripts.Str_Cancel, Descripts.Str_OK);
					DialogManager.Instance.ShowSubmitDialog(Descripts.Str_CannotPostOffline, (result) =>
					{
						return;
					});	
					GAME_Status.bOneClick=false;
				}
			}
		}		
		
	}
}
