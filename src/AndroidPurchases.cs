using UnityEngine;
using InAppBilling;

/// <summary>
/// In-app billing of the shop's cherry packs. A paid purchase is credited through
/// ShopMananger.SuccessBuyItems; an unpaid one credits nothing.
/// </summary>
public static class AndroidPurchases {

	public static void StartInAppBilling(){
		BillingService.Connect();
		Debug.Log( "Billing started" );
	}

	public static void StopInAppBilling(){
		BillingService.Disconnect();
		Debug.Log( "Billing stopped" );
	}

	public static void PurchaseItem( string productId ){
		if( ! BillingService.Purchase( productId ) ){
			Debug.Log( "Purchase not paid: " + productId );
			return;
		}

		Debug.Log( "Purchase paid: " + productId );
		if( ShopMananger.manager != null )
			ShopMananger.manager.SuccessBuyItems( productId );
	}
}
