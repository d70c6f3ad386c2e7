using Soomla.Store;

/// <summary>
/// The store's assets: the lifetime no-ads purchase, which also unlocks every bus.
/// </summary>
public class SoomlaIAPScript : IStoreAssets
{
	public const string NO_ADS_LIFETIME_PRODUCT_ID = "no_ads_lifetime";
}
