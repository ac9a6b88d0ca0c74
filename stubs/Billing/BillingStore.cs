// Stand-in for the billing store: a purchase is never paid unless a test has marked that product paid.
using System.Collections.Generic;
using UnityEngine;

public static class BillingStore
{
	private static HashSet<string> paidProducts = new HashSet<string> ();

	// Returns whether the purchase of the product was paid.
	public static bool Purchase (string productId)
	{
		bool paid = paidProducts.Contains (productId);
		Debug.Log ("Purchase of " + productId + (paid ? " paid" : " not paid"));
		return paid;
	}

	// Test-only: makes later purchases of the product paid (true) or unpaid again (false).
	public static void SetPaidForTests (string productId, bool paid)
	{
		if (paid)
			paidProducts.Add (productId);
		else
			paidProducts.Remove (productId);
	}
}
