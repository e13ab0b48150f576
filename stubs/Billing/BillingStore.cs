// Stand-in for the platform billing store that PhoenixIAPManager buys from. It answers unpaid;
// only a test's own call to AnswerPaidForTests makes it answer paid. Purchases are reported through
// Debug.Log.
using UnityEngine;

namespace Billing
{
	public static class BillingStore
	{
		private static bool answerPaid = false;

		/// <summary>
		/// For tests only: makes later purchases answer paid (true) or unpaid (false).
		/// </summary>
		public static void AnswerPaidForTests (bool paid)
		{
			answerPaid = paid;
		}

		/// <summary>
		/// Asks to buy the product; true when it is paid for.
		/// </summary>
		public static bool Buy (string productId)
		{
			Debug.Log ("purchase " + productId + ": " + (answerPaid ? "paid" : "unpaid"));
			return answerPaid;
		}
	}
}
