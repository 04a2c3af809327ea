// Stand-in for the in-app billing plug-in: every purchase answers unpaid, so nothing is credited.
using System.Collections.Generic;
using UnityEngine;

public class InappPurchases : MonoBehaviour {

	// Product ids asked for, in order, for a host or test to read.
	public static List<string> requested = new List<string>();

	public void Purchase (string productId) {
		requested.Add(productId);
		Debug.Log("Purchase " + productId + ": not paid");
	}
}
