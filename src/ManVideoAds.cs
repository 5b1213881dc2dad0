/*
 * Sets itself as the static instance in Start and, where ads are supported, initializes the
 * advertisement service with precaching. ShowVideoAds plays the rewarded zone only when it is
 * ready, pausing the game. It credits GAME_UserInfos.NumCherriesForWatchVideo cherries through
 * GameManger.manager only on a Finished result.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class ManVideoAds : MonoBehaviour {

	public static ManVideoAds instance = null;

	void Awake(){
	}

	// Use this for initialization
	void Start () {
		instance = this;

		if(  Advertisement.isSupported )
		{
			Advertisement.allowPrecache = true;
			Advertisement.Initialize( "YOUR_UNITY_ADS_GAME_ID", false );
		}
		else
		{
			Debug.Log( "Platform not supported" );
		}
	}

	public void ShowVideoAds()
	{
		if( Advertisement.isReady("rewardedVideoZone") ){
			Advertisement.Show ("rewardedVideoZone", new ShowOptions{ pause = true, resultCallback = result => { 
					if( result == ShowResult.Finished ){
						GameManger.manager.PlusCherryForPost( GAME_UserInfos.NumCherriesForWatchVideo );
					}

					Debug.Log( result.ToString() );
				} 
			});
		}
	}

	public bool AvailablePlayVideo(){
		if( Advertisement.isReady("rewardedVideoZone") ){
			return true;
		}
		return false;
	}

	// Update is called once per frame
	void Update () {
	
	}
}
