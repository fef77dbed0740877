// Stand-in for the ad plug-in, written for these scripts: no network and no ad. It keeps which
// unit was prepared and counts the interstitials shown, only ever after a prepare.
using System;

public static class EasyGoogleMobileAds
{
    static readonly InterstitialManager manager = new InterstitialManager();

    public static InterstitialManager GetInterstitialManager() { return manager; }
}

public class InterstitialManager
{
    public bool testMode { get; private set; }
    public string[] testDevices { get; private set; }
    public string preparedAdUnit { get; private set; }
    public int interstitialsShown { get; private set; }

    public void SetTestDevices(bool testing, string[] devices) { testMode = testing; testDevices = devices; }

    public void PrepareInterstitial(string adUnitId) { preparedAdUnit = adUnitId; }

    /// <summary>Shows the prepared interstitial once; with none prepared it does nothing.</summary>
    public void ShowInterstitial()
    {
        if (preparedAdUnit == null) return;
        interstitialsShown++;
        Console.WriteLine("Interstitial shown: " + preparedAdUnit);
        preparedAdUnit = null;
    }
}
