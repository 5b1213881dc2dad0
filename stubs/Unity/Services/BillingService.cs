// Stand-in for the app store's in-app billing service: nothing is charged and every purchase answers
// unpaid. Only a test's own call may set TestPays; nothing in the game or the host sets it.
namespace InAppBilling
{
	public static class BillingService
	{
		/// <summary>For tests only: purchases are paid while it is true.</summary>
		public static bool TestPays = false;

		/// <summary>True between Connect and Disconnect.</summary>
		public static bool Connected { get; private set; }

		public static void Connect()
		{
			Connected = true;
		}

		public static void Disconnect()
		{
			Connected = false;
		}

		/// <summary>Whether productId was paid for: never while disconnected, else only with TestPays.</summary>
		public static bool Purchase(string productId)
		{
			return Connected && TestPays;
		}
	}
}
