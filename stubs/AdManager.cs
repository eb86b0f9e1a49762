// Stand-in for the ad service, which is not rebuilt here: it shows no ad and only counts the
// interstitials asked of it.
public class AdManager
{
    public static AdManager Instance { get; } = new AdManager();
    public int InterstitialsAsked { get; private set; }

    public void ShowInterstitial() => InterstitialsAsked++;
}
