// Stands in for the app store's billing service (Google Play Billing / App Store in-app purchase).
// No store is reached: every purchase is answered unpaid, except where a test's own call to
// AnswerNextPurchasePaid has asked for one paid answer.
using System;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Game.Tests")]

namespace Billing
{
	public static class BillingService
	{
		// Paid answers a test has asked for; each purchase uses one up.
		static int paidAnswers;

		static BillingService()
		{
			UnityEngine.EngineHost.OnReset += () => paidAnswers = 0;
		}

		// Asks the store to charge for productId; answers through done(productId, paid).
		public static void Purchase(string productId, Action<string, bool> done)
		{
			bool paid = paidAnswers > 0;
			if (paid) paidAnswers--;
			UnityEngine.Debug.Log("Billing: purchase " + productId + " -> " + (paid ? "paid" : "unpaid"));
			done(productId, paid);
		}

		// Test only (internal, visible to Game.Tests): the next purchase is answered paid.
		internal static void AnswerNextPurchasePaid()
		{
			paidAnswers++;
		}
	}
}
