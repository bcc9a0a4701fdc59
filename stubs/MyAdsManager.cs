// Stand-in for the ad network's manager (MyAdsManager): it shows no ad and records what was asked:
// whether the banner shows, how many full-screen ads were shown, how many times more games were opened.
public static class MyAdsManager
{
	public static bool BannerShown { get; private set; }
	public static int MoreGameCalls { get; private set; }
	static int numAdsShow;

	public static void ShowBanner() { BannerShown = true; }
	public static void HideBanner() { BannerShown = false; }
	public static void ShowMoreGame() { MoreGameCalls++; }
	public static void ShowInterstitial() { numAdsShow++; }
	public static int GetNumAdsShow() { return numAdsShow; }

	internal static void Reset()
	{
		BannerShown = false;
		MoreGameCalls = 0;
		numAdsShow = 0;
	}
}
