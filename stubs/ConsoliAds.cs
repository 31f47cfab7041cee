// Stand-in for the ConsoliAds ad and analytics SDK and the GSS in-app purchase plug-in. Nothing
// is shown or sold: screens and ads are printed, and every purchase answers unpaid
// (PurchaseCanceled). Only a test's own call reaches a listener's PurchaseSuccessful.
using System;

namespace ConsoliGSS
{
    /// <summary>What the ad network knows: whether ads were removed. It prints what it is asked to show.</summary>
    public static class AdNetwork
    {
        public static bool adsRemoved;
        public static void Report(string message) => Console.WriteLine(message);
    }
}

public class ConsoliAds
{
    public static readonly ConsoliAds Instance = new ConsoliAds();
    public void LogScreen(string screen) => ConsoliGSS.AdNetwork.Report("screen: " + screen);
}

public static class ConsoliGSSUtills
{
    public static void showAd(int id) => Show("ad " + id);
    public static void showBanner() => Show("banner ad");
    public static void showExitAd() => Show("exit ad");
    public static void removeAds() => ConsoliGSS.AdNetwork.adsRemoved = true;
    public static bool areAdsRemoved() => ConsoliGSS.AdNetwork.adsRemoved;

    static void Show(string ad)
    {
        if (!areAdsRemoved()) ConsoliGSS.AdNetwork.Report(ad);
    }
}

public interface IGSSInAppPurchases
{
    void PurchaseSuccessful(string sku);
    void PurchaseCanceled(string sku);
}

public static class GSSInAppPurchases
{
    /// <summary>No store is here: the purchase is reported and always answered unpaid.</summary>
    public static void PurchaseItem(string sku, IGSSInAppPurchases listener)
    {
        ConsoliGSS.AdNetwork.Report("purchase " + sku + ": unpaid");
        listener.PurchaseCanceled(sku);
    }
}
