// Stands in for the Google Play billing bridge: owns nothing and answers every purchase unpaid.
using UnityEngine;

public class GooglePurchaseManager : MonoBehaviour
{
	public void Init(string publicKey)
	{
	}

	public void QueryInventory(string[] productIDs)
	{
	}

	public void PurchaseProduct(string productID, string payload)
	{
		SendMessage("PurchaseFailed", "unpaid: " + productID);
	}

	public void ConsumeProduct(string productID)
	{
	}
}
