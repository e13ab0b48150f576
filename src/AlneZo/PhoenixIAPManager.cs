using UnityEngine;
using Billing;

namespace AlneZo
{
	/// <summary>
	/// Buys PlayerManagment.IAPPurchaseProductID from the store; a paid RemoveAds turns ads off for
	/// good. Attached to the Global object.
	/// </summary>
	public class PhoenixIAPManager : MonoBehaviour
	{
		public static PhoenixIAPManager Instatnce;

		void Awake ()
		{
			if (!PlayerManagment.IsOneTimeIAP) {
				Instatnce = this;
				PlayerManagment.IsOneTimeIAP = true;
			}
		}

		public void PurchaseItem ()
		{
			// An unpaid answer changes nothing.
			if (BillingStore.Buy (PlayerManagment.IAPPurchaseProductID) && PlayerManagment.IAPCurrentTypeOfPurchase == PlayerManagment.TypeOfPurchase.RemoveAds) {
				// Any stored KIsAdsShow value means "no ads" to PhoenixAds.
				DatabaseScript.SetData (PhoenixDatabaseKey.DatabaseKey.KIsAdsShow, "false", true);
				PlayerManagment.IsAdsShow = false;
				PhoenixAds.Instance.RemoveAds ();
			}
		}
	}
}
