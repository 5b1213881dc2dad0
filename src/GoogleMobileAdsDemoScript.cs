using UnityEngine;
using AdNetwork;

/// <summary>
/// The game's ads: a banner, and an interstitial every NumCycleForInterstitialAd game overs. None
/// once NoAds is bought; no banner while the server turns banners off.
/// </summary>
public class GoogleMobileAdsDemoScript : MonoBehaviour {

	public static GoogleMobileAdsDemoScript instance;

	/// <summary>
	/// Game overs since the last interstitial. Static, so the count goes on across scene loads.
	/// </summary>
	static int nGameOvers = 0;

	void Awake(){
		instance = this;
	}

	void OnDestroy(){
		if( instance == this )
			instance = null;
	}

	public void ShowBannerWindow(){
		if( GAME_UserInfos.NoAds || ! GAME_UserInfos.bShowBanner )
			return;
		AdService.ShowBanner();
	}

	public void RemoveAds(){
		AdService.HideBanner();
	}

	/// <summary>
	/// Called at each game over; returns whether an interstitial was shown, and counts it in
	/// NumShownItAd.
	/// </summary>
	public bool ShowInterstitial(){
		if( GAME_UserInfos.NoAds )
			return false;

		nGameOvers++;
		if( nGameOvers < GAME_UserInfos.NumCycleForInterstitialAd )
			return false;

		nGameOvers = 0;
		AdService.ShowInterstitial();
		GAME_UserInfos.NumShownItAd++;
		Debug.Log( "Interstitial shown: " + GAME_UserInfos.NumShownItAd );
		return true;
	}
}
