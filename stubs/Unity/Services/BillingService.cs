// Stand-in for the app store's in-app billing service: nothing is charged and every purchase answers
// unpaid.
namespace InAppBilling
{
	public static class BillingService
	{
		public static void Connect()
		{
		}

		public static void Disconnect()
		{
		}

		/// <summary>Whether productId was paid for: never.</summary>
		public static bool Purchase(string productId)
		{
			return false;
		}
	}
}
