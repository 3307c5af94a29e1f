using Soomla;
using Soomla.Store;

/// <summary>
/// Soomla catalogue: two lifetime goods bought with real money, and no currencies, packs or
/// categories.
/// </summary>
public class TouchdownIAPAssets : IStoreAssets
{

    /** A static reference to the "no_ads" virtual item */
    /** This is a virtualGood that will be bought after a purchase complete is made **/
    public static VirtualGood NO_ADS = new LifetimeVG("Remove Ads", "Removes ads from the game", "no_ads", new PurchaseWithMarket(NO_ADDS_PRODUCT_ID, 0.99));
    /// <summary>
    /// The static initialisers use the product ID consts below; consts are compile-time, so
    /// declaration order does not matter.
    /// </summary>
    public static VirtualGood UNLOCK_ALL = new LifetimeVG("Unlock All Characters!", "Instantly unlocks all of the characters in game", "unlock_all_characters", new PurchaseWithMarket(UNLOCK_ALL_PRODUCT_ID, 1.79));

    /** Android Market Product IDs */
    public const string NO_ADDS_PRODUCT_ID = "no_ads_android";
    public const string UNLOCK_ALL_PRODUCT_ID = "unlock_all";
    /** IDs */
    public const string NO_ADDS_ITEM_ID = "no_ads";
    /// <summary>
    /// Each item ID must match the item ID string passed to its LifetimeVG above.
    /// </summary>
    public const string UNLOCK_ALL_ITEM_ID = "unlock_all_characters";

    /// <summary>
    /// see parent.
    /// </summary>
    public int GetVersion()
    {
        // Catalogue version reported to Soomla.
        return 0;
    }

    /// <summary>
    /// see parent.
    /// </summary>
    public VirtualCurrency[] GetCurrencies()
    {
        return new VirtualCurrency[]{};
    }

    /// <summary>
    /// see parent.
    /// </summary>
    public VirtualGood[] GetGoods()
    {
        // Returns all of the virtual goods - each one will appear in the market, and can be "Bought"
        return new VirtualGood[] { NO_ADS, UNLOCK_ALL };
    }

    /// <summary>
    /// see parent.
    /// </summary>
    public VirtualCurrencyPack[] GetCurrencyPacks()
    {
        return new VirtualCurrencyPack[] {};
    }

    /// <summary>
    /// see parent.
    /// </summary>
    public VirtualCategory[] GetCategories()
    {
        return new VirtualCategory[]{};
    }
}
