using UnityEngine;

/// <summary>
/// Starts a purchase from a game button. Attached to the Global object.
/// </summary>
public class PhoenixIAPSystem : MonoBehaviour
{
	public static PhoenixIAPSystem Instance;

	void Awake ()
	{
		if (Instance == null) {
			Instance = this;
		}
	}

	// Any non-Android platform buys the iOS product, as in CustomPopUpScript.
	public void PurchaseButton (PlayerManagment.TypeOfPurchase typeOfPurchase, int coinBuyIndex)
	{
		if (Application.platform == RuntimePlatform.Android) {
			PlayerManagment.IAPPurchaseProductID = PlayerManagment.RemoveAdsAndroidPurchaseKey;
		} else {
			PlayerManagment.IAPPurchaseProductID = PlayerManagment.RemoveAdsiOSPurchaseKey;
		}
		PlayerManagment.IAPCurrentTypeOfPurchase = typeOfPurchase;
		PlayerManagment.IAPCurrentCoinBuyIndex = coinBuyIndex;
		AlneZo.PhoenixIAPManager.Instatnce.PurchaseItem ();
	}
}
