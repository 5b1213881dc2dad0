/*
 * Runs the cherry shop screen: it spends the shared cherry balance in GAME_UserInfos on stick
 * length, the white character or ad removal, and adds cherries from store purchases or a rate-me
 * visit. Balance changes are written to GAME_UserInfos at once, while repeating Invoke callbacks
 * step the on-screen labels one unit at a time until they match. Start sets up navigation buttons,
 * highlights the item that brought the player here and starts in-app billing. OnDestroy stops
 * billing and clears the static manager. Purchase results arrive through SuccessBuyItems, which
 * maps product IDs to kinds 1 to 4.
 */
using UnityEngine;
using System;

public class ShopMananger : MonoBehaviour
{
	public UILabel cherry_1_price;
	public UILabel cherry_2_price;
	public UILabel cherry_3_price;
	public UILabel cherry_4_price;

	public UILabel cherry_1_vprice;
	public UILabel cherry_2_vprice;
	public UILabel cherry_3_vprice;
	public UILabel cherry_4_vprice;

	public UILabel cherry_2_percent;
	public UILabel cherry_3_percent;
	public UILabel cherry_4_percent;
	
	public UILabel lbl_CherryNumber;
	
	public GameObject btn_shop_reviewed;
	public GameObject btn_shop_1;
	public GameObject btn_shop_2;
	public GameObject btn_shop_3;
	public GameObject btn_shop_4;
	
	public UIButton btn_store_stick1;
	public UIButton btn_store_stick10;
	public UIButton btn_store_whiteCharacter;

	public UIButton btn_store_NoAds;

	public UILabel lb_stickLength;
	public GameObject blackCharacter;
	public GameObject whiteCharacter;

	public UILabel lb_rate_number;
	public TweenColor spr_Stick1;
	public TweenColor spr_Stick10;
	public TweenColor spr_WhiteCharacter;
	public TweenColor spr_RemoveAds;

	public AudioClip NotEnoughCherry;
	public AudioClip plusCherrySound;

	public GameObject btn_return_r;
	public GameObject btn_home_r;
	public GameObject btn_return_l;
	public GameObject btn_home_l;

	/// <summary>
	/// Time taken when the rate-me button is pressed; compared on resume to decide whether the
	/// reward is granted.
	/// </summary>
	DateTime leftAppTime;
	/// <summary>
	/// Set by BuyCherries(0) and cleared on every resume in OnApplicationPause, so one press is
	/// checked once.
	/// </summary>
	bool bPressedReviewButton = false;
	

	/// <summary>
	/// Set in Awake and nulled in OnDestroy, so it is null whenever no shop is alive.
	/// </summary>
	public static ShopMananger manager;

	// Use this for initialization
	void Awake()
	{
		ShopMananger.manager = this;
	}

	/// <summary>
	/// Marks the white character as owned: the buy button is disabled, its alpha tween stopped at
	/// full opacity and the black character hidden.
	/// </summary>
	void DisableWhiteCharacterButton()
	{
		btn_store_whiteCharacter.isEnabled = false;

		whiteCharacter.GetComponent<TweenAlpha>().enabled = false;
		whiteCharacter.GetComponent<UI2DSprite>().alpha = 1.0f;
		blackCharacter.SetActive(false);
	}

	/// <summary>
	/// The review button slides in only for a user with UserID above 0 who must review, has not
	/// reviewed, and came via goShop; otherwise the tweens are disabled so the buttons stay where
	/// they are. The fourth shop button is never tweened here.
	/// </summary>
	public void StartAppearReviewButton()
	{
		// Reviewed button apear animation
		if (GAME_UserInfos.UserID > 0 && GAME_UserInfos.bMustDo > 0 &&
			GAME_UserInfos.AlreadyReviewed == 0 && GAME_Status.goShop)
		{
			btn_shop_reviewed.GetComponent<TweenPosition>().duration = 0.5f;
			btn_shop_reviewed.GetComponent<TweenPosition>().delay = 1.5f;
			btn_shop_reviewed.GetComponent<TweenPosition>().enabled = true;
			btn_shop_reviewed.GetComponent<TweenPosition>().PlayForward();
			
			btn_shop_1.GetComponent<TweenPosition>().delay = 1.0f;
			btn_shop_2.GetComponent<TweenPosition>().delay = 1.0f;
			btn_shop_3.GetComponent<TweenPosition>().delay = 1.0f;
			btn_shop_1.GetComponent<TweenPosition>().PlayForward();
			btn_shop_2.GetComponent<TweenPosition>().PlayForward();
			btn_shop_3.GetComponent<TweenPosition>().PlayForward();
			
			Invoke("SetButtonOffset", 1.5f);
		}
		else
		{
			btn_shop_reviewed.GetComponent<TweenPosition>().enabled = false;
			btn_shop_1.GetComponent<TweenPosition>().enabled = false;
			btn_shop_2.GetComponent<TweenPosition>().enabled = false;
			btn_shop_3.GetComponent<TweenPosition>().enabled = false;
		}
	}

	void SetButtonOffset()
	{
	}

	/// <summary>
	/// Slides the review button and the first three shop buttons back with no delay, only when
	/// bMustDo is above 0.
	/// </summary>
	public void StartHideReviewButton()
	{
		if (GAME_UserInfos.bMustDo > 0)
		{
			// && binds tighter than ||, so a user with AlreadyReviewed 1 enters regardless of
			// UserID or goShop.
			if (GAME_UserInfos.UserID > 0 && GAME_UserInfos.AlreadyReviewed == 0 && !GAME_Status.goShop ||
				GAME_UserInfos.AlreadyReviewed == 1)
			{
				btn_shop_reviewed.GetComponent<TweenPosition>().duration = 0.5f;
				btn_shop_reviewed.GetComponent<TweenPosition>().delay = 0.0f;
				btn_shop_reviewed.GetComponent<TweenPosition>().enabled = true;
				btn_shop_reviewed.GetComponent<TweenPosition>().PlayReverse();
				
				btn_shop_1.GetComponent<TweenPosition>().delay = 0.0f;
				btn_shop_2.GetComponent<TweenPosition>().delay = 0.0f;
				btn_shop_3.GetComponent<TweenPosition>().delay = 0.0f;
				
				btn_shop_1.GetComponent<TweenPosition>().PlayReverse();
				btn_shop_2.GetComponent<TweenPosition>().PlayReverse();
				btn_shop_3.GetComponent<TweenPosition>().PlayReverse();
			}
		}
	}

	// Use this for initialization
	void Start()
	{
		// Reset on entry; any purchase the balance cannot cover sets it to 1.
		GAME_Status.notEnoughCherry = 0;

		// Arriving from home shows the home buttons on both sides; otherwise the return buttons.
		if (GAME_Status.bFromHome)
		{
			btn_return_r.SetActive(false);
			btn_home_r.SetActive(true);
			btn_return_l.SetActive(false);
			btn_home_l.SetActive(true);
		}
		else
		{
			btn_return_r.SetActive(true);
			btn_home_r.SetActive(false);
			btn_return_l.SetActive(true);
			btn_home_l.SetActive(false);
		}

		lb_rate_number.text = "+" + GAME_UserInfos.NumCherriesForRateMe.ToString();

		lbl_CherryNumber.text = GAME_UserInfos.NumberCherries.ToString();
		lb_stickLength.text = GAME_UserInfos.StickLength.ToString() + "m";

		Debug.Log("Shop Start" + GAME_Status.purposeGoShop.ToString());
		// Pulses the colour of the item the player came to buy; NONE highlights nothing.
		if (GAME_Status.purposeGoShop == PurposeToGoShop.CHARACTER)
		{
			spr_WhiteCharacter.enabled = true;
			spr_WhiteCharacter.PlayForward();
		}
		else if (GAME_Status.purposeGoShop == PurposeToGoShop.REMOVEAD)
		{
			spr_RemoveAds.enabled = true;
			spr_RemoveAds.PlayForward();
		}
		else if (GAME_Status.purposeGoShop == PurposeToGoShop.STICK)
		{
			spr_Stick1.enabled = true;
			spr_Stick10.enabled = true;
			spr_Stick1.PlayForward();
			spr_Stick10.PlayForward();
		}

		// Items already owned start disabled.
		if (GAME_UserInfos.WhiteCharacter == 1)
		{
			DisableWhiteCharacterButton();
		}

		if (GAME_UserInfos.NoAds)
		{
			btn_store_NoAds.isEnabled = false;
		}

		// Billing stays active for the shop's lifetime and is stopped in OnDestroy.
		AndroidPurchases.StartInAppBilling();
	}

	void OnDestroy()
	{
		AndroidPurchases.StopInAppBilling();
		// Resetting the purpose keeps a later visit from highlighting a stale item.
		GAME_Status.purposeGoShop = PurposeToGoShop.NONE;
		ShopMananger.manager = null;
	}

	/// <summary>
	/// Kind 0 is rate-me: it only records the time and sets the flag, and the reward is decided in
	/// OnApplicationPause on return. Kinds 1 to 4 start a store purchase whose success comes back
	/// through SuccessBuyItems; any other value does nothing.
	/// </summary>
	public void BuyCherries(int nKind)
	{
		if (nKind == 0)
		{
			// Rate me 
			leftAppTime = DateTime.Now;

			bPressedReviewButton = true;

			return;
		}
		else if (nKind == 1)
		{
			AndroidPurchases.PurchaseItem(ch1_ProductID);
		}
		else if (nKind == 2)
		{
			AndroidPurchases.PurchaseItem(ch2_ProductID);
		}
		else if (nKind == 3)
		{
			AndroidPurchases.PurchaseItem(ch3_ProductID);
		}
		else if (nKind == 4)
		{
			AndroidPurchases.PurchaseItem(ch4_ProductID);
		}
	}

	#region AndroidPurchase

	/// <summary>
	/// These IDs are both sent to the store and compared against the product ID reported on
	/// success.
	/// </summary>
	string ch1_ProductID = "cherry_1";
	string ch2_ProductID = "cherry_2";
	string ch3_ProductID = "cherry_3";
	string ch4_ProductID = "cherry_4";

	string ch1_localizedPrice = string.Empty;
	string ch2_localizedPrice = string.Empty;
	string ch3_localizedPrice = string.Empty;
	string ch4_localizedPrice = string.Empty;

	/// <summary>
	/// An unknown product ID matches no branch and grants nothing.
	/// </summary>
	public void SuccessBuyItems(string productID)
	{
		if (productID == ch1_ProductID) SuccessBuy(1);
		else if (productID == ch2_ProductID) SuccessBuy(2);
		else if (productID == ch3_ProductID) SuccessBuy(3);
		else if (productID == ch4_ProductID) SuccessBuy(4);
	}

	#endregion

	/// <summary>
	/// Kind 0 grants the rate-me reward, marks the review done and hides the review button; kinds 1
	/// to 4 grant the matching pack size. Any other kind adds 0 but still starts the counter
	/// animation.
	/// </summary>
	void SuccessBuy(int nKind)
	{
		int addCherry = 0;

		if (nKind == 0)
		{
			addCherry = GAME_UserInfos.NumCherriesForRateMe;
		}

		// A separate if chain, so kind 0 matches none of these branches and keeps its rate-me
		// value.
		if (nKind == 1)
		{
			addCherry = GAME_UserInfos.NumCherriesForP1;
		}
		else if (nKind == 2)
		{
			addCherry = GAME_UserInfos.NumCherriesForP2;
		}
		else if (nKind == 3)
		{
			addCherry = GAME_UserInfos.NumCherriesForP3;
		}
		else if (nKind == 4)
		{
			addCherry = GAME_UserInfos.NumCherriesForP4;
		}

		if (nKind == 0) 
		{
			GAME_UserInfos.AlreadyReviewed = 1;
			StartHideReviewButton();
		}

		SetPlusCherry(addCherry);
	}

	/// <summary>
	/// The balance changes at once; the label catches up by one every 0.01 s after a 0.5 s delay.
	/// </summary>
	void SetPlusCherry(int nPlus)
	{
		GAME_UserInfos.NumberCherries += nPlus;
		InvokeRepeating("PlusCherriesAnimation", 0.5f, 0.01f);
	}

	void PlusCherriesAnimation()
	{
		// Reads the shown number back from the label, so the label must hold a plain integer.
		// Example: label 95, target 100 shows 96 to 99, then 100 >= 100 snaps to the target and
		// stops; the sound plays on 100.
		int nCherry = Convert.ToInt32(lbl_CherryNumber.text) + 1;

		if (nCherry % 10 == 0)
		{
			audio.clip = plusCherrySound;
			audio.Play();
		}
		
		if (nCherry >= GAME_UserInfos.NumberCherries)
		{
			lbl_CherryNumber.text = GAME_UserInfos.NumberCherries.ToString();
			CancelInvoke("PlusCherriesAnimation");
		}
		else
		{
			lbl_CherryNumber.text = nCherry.ToString();
		}
	}

	/// <summary>
	/// Mirror of SetPlusCherry for spending; the balance drops at once and the label counts down.
	/// </summary>
	void SetMinusCherry(int nCherries)
	{
		GAME_UserInfos.NumberCherries -= nCherries;
		InvokeRepeating("MinusCherriesAnimation", 0.5f, 0.01f);
	}	

	/// <summary>
	/// On resume after a rate-me press, the reward is credited only if more than 15 s passed since
	/// leaving: 20 s away qualifies, exactly 15 s does not. PressedReviewButton is cleared either
	/// way.
	/// </summary>
	void OnApplicationPause(bool isPaused)
	{
		if (!isPaused)
		{
			if (bPressedReviewButton)
			{
				if ((DateTime.Now - leftAppTime).TotalSeconds > 15)
				{
					SuccessBuy(0);
				}
				GAME_UserInfos.PressedReviewButton = 0;
			}
			bPressedReviewButton = false;
		}
	}

	void MinusCherriesAnimation()
	{
		// Example: label 100, target 70 shows 99 down to 71, then 70 <= 70 snaps to the target and
		// stops. The plus sound plays on each multiple of ten.
		int nCherry = Convert.ToInt32(lbl_CherryNumber.text) - 1;
		
		if (nCherry % 10 == 0)
		{
			audio.clip = plusCherrySound;
			audio.Play();
		}
		
		if (nCherry <= GAME_UserInfos.NumberCherries)
		{
			lbl_CherryNumber.text = GAME_UserInfos.NumberCherries.ToString();
			CancelInvoke("MinusCherriesAnimation");
		}
		else
		{
			lbl_CherryNumber.text = nCherry.ToString();
		}
	}

	/// <summary>
	/// The stick label steps by one metre every 0.15 s after a 0.5 s delay.
	/// </summary>
	void SetPlusStick(int nStick)
	{
		GAME_UserInfos.StickLength += nStick;
		InvokeRepeating("PlusStickAnimation", 0.5f, 0.15f);
	}

	void PlusStickAnimation()
	{
		// Drops the trailing "m" before parsing: "12m" gives 12, so the next value shown is 13.
		int nStick = Convert.ToInt32(lb_stickLength.text.Substring(0,lb_stickLength.text.Length-1)) + 1;

		if (nStick >= GAME_UserInfos.StickLength)
		{
			lb_stickLength.text = GAME_UserInfos.StickLength.ToString() + "m";
			CancelInvoke("PlusStickAnimation");
		}
		else
		{
			lb_stickLength.text = nStick.ToString() + "m";
		}
	}

	void OnGUI()
	{
    }
	
	/// <summary>
	/// Pattern shared by the four buy methods: if the balance covers the cost (equal is enough),
	/// the flag is cleared, the item applied and the cost deducted with animation; otherwise the
	/// flag is set to 1, the cherry label pulses and the not-enough sound plays.
	/// </summary>
	public void SetPlusStick1()
	{
		if (GAME_UserInfos.NumberCherries >= GAME_UserInfos.NumCherriesForStick1)
		{
			GAME_Status.notEnoughCherry = 0;
			SetPlusStick(1);
			SetMinusCherry(GAME_UserInfos.NumCherriesForStick1);
		}
		else
		{
			GAME_Status.notEnoughCherry = 1;
			lbl_CherryNumber.GetComponent<TweenScale>().enabled = true;
			lbl_CherryNumber.GetComponent<TweenScale>().ResetToBeginning();
			lbl_CherryNumber.GetComponent<TweenScale>().PlayForward();

			PlayNotEnoughSound();
		}
	}
	/// <summary>
	/// Same as SetPlusStick1 but adds 10 m at the Stick10 cost.
	/// </summary>
	public void SetPlusStick10()
	{
		if (GAME_UserInfos.NumberCherries >= GAME_UserInfos.NumCherriesForStick10)
		{
			GAME_Status.notEnoughCherry = 0;
			SetPlusStick(10);
			SetMinusCherry(GAME_UserInfos.NumCherriesForStick10);
		}
		else
		{
			GAME_Status.notEnoughCherry = 1;
			lbl_CherryNumber.GetComponent<TweenScale>().enabled = true;
			lbl_CherryNumber.GetComponent<TweenScale>().ResetToBeginning();
			lbl_CherryNumber.GetComponent<TweenScale>().PlayForward();

			PlayNotEnoughSound();
		}
	}

	/// <summary>
	/// Ownership is stored in GAME_UserInfos, so a reopened shop disables the button again in
	/// Start.
	/// </summary>
	public void SetWhiteCharacter()
	{
		if (GAME_UserInfos.NumberCherries >= GAME_UserInfos.NumCherriesForCharacter)
		{
			GAME_Status.notEnoughCherry = 0;
			GAME_UserInfos.WhiteCharacter = 1;
			btn_store_whiteCharacter.enabled = false;
			DisableWhiteCharacterButton();

			SetMinusCherry(GAME_UserInfos.NumCherriesForCharacter);
		}
		else
		{
			GAME_Status.notEnoughCherry = 1;
			lbl_CherryNumber.GetComponent<TweenScale>().enabled = true;
			lbl_CherryNumber.GetComponent<TweenScale>().ResetToBeginning();
			lbl_CherryNumber.GetComponent<TweenScale>().PlayForward();

			PlayNotEnoughSound();
		}
	}

	public void SetNoAds()
	{
		if (GAME_UserInfos.NumberCherries >= GAME_UserInfos.NumCherriesForNoAds)
		{
			GAME_Status.notEnoughCherry = 0;
			GAME_UserInfos.NoAds = true;
			// Ads are removed at once only when the ad object exists; the NoAds flag is set
			// regardless.
			if (GoogleMobileAdsDemoScript.instance != null)
			{
				GoogleMobileAdsDemoScript.instance.RemoveAds();
			}
			SetMinusCherry(GAME_UserInfos.NumCherriesForNoAds);
			btn_store_NoAds.isEnabled = false;
		}
		else
		{
			GAME_Status.notEnoughCherry = 1;
			lbl_CherryNumber.GetComponent<TweenScale>().enabled = true;
			lbl_CherryNumber.GetComponent<TweenScale>().ResetToBeginning();
			lbl_CherryNumber.GetComponent<TweenScale>().PlayForward();

			PlayNotEnoughSound();
		}
	}

	void PlayNotEnoughSound()
	{
		audio.clip = NotEnoughCherry;
		audio.Play();
	}

	void PlayCherrySound()
	{
		audio.clip = plusCherrySound;
		audio.Play();
	}
}
