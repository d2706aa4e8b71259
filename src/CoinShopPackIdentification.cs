using UnityEngine;

/// <summary>
/// Set purchaseID per coin-pack entry in the inspector; its CoinBuyButton child reads it on click.
/// </summary>
public class CoinShopPackIdentification : MonoBehaviour
{
	[SerializeField]
	public PurchaseCoinPackEnum	purchaseID = PurchaseCoinPackEnum.None;

	public PurchaseCoinPackEnum	getPurchaseID()
	{
		return purchaseID;
	}
}
