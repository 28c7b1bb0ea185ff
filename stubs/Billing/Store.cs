// Stand-in for the app store's billing SDK behind the game's IAPManager: not an SDK. No store is
// reached; every purchase is answered unpaid (no receipt) unless a test's own call has set the
// store to pay, in which case it answers with a receipt for the product.
using System;

namespace Billing
{
	public static class Store
	{
		private static bool _pays;

		private static int _receiptCount;

		/// <summary>
		/// For tests only: whether the following purchases are paid.
		/// </summary>
		public static void SetPaysForTest(bool pays)
		{
			_pays = pays;
		}

		/// <summary>
		/// Answers the purchase of the product: its receipt when paid, else null.
		/// </summary>
		public static void Purchase(string productIdentifier, Action<string, string> onResult)
		{
			string receipt = _pays ? string.Format("{0}:{1}", productIdentifier, ++_receiptCount) : null;
			UnityEngine.Debug.Log(string.Format("Store: {0} {1}", productIdentifier, receipt == null ? "not paid" : "paid"));
			onResult(productIdentifier, receipt);
		}
	}
}
