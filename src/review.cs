/*
 * Offline clicks do nothing; online clicks set ReviewedWhenNoMustDo, ask the app to quit and open
 * GAME_Status.urlStore.
 */
using UnityEngine;
using System.Collections;

public class review : MonoBehaviour {

	void  OnClick () 
	{
		if (  false == GAME_Status.g_bOnline )
			return ;

		StartCoroutine (OpenUrlCoroutine ());
	}


	IEnumerator OpenUrlCoroutine( )
	{
		GAME_UserInfos.ReviewedWhenNoMustDo = 1;
		Application.Quit ();
		Application.OpenURL (GAME_Status.urlStore);

		yield return new WaitForSeconds (0.5f);
	}
}
