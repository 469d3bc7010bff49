// Stand-in for the ad SDK, not the SDK: no network and no ads. Each call prints one line of what it
// did; fetch makes that kind of ad available and show uses it up.
using System;

public static class HeyzapAds
{
	public const int FLAG_NO_OPTIONS = 1;

	public static void start(string publisherId, int flags) { Console.WriteLine("ads: started for " + publisherId); }
}

public class HZFetchedAd<T>
{
	static bool available;

	public static void fetch()
	{
		available = true;
		Console.WriteLine("ads: " + typeof(T).Name + " fetched");
	}

	public static bool isAvailable() { return available; }

	public static void show()
	{
		Console.WriteLine("ads: " + typeof(T).Name + (available ? " shown" : " not shown, none fetched"));
		available = false;
	}
}

public class HZVideoAd : HZFetchedAd<HZVideoAd>
{
}

public class HZIncentivizedAd : HZFetchedAd<HZIncentivizedAd>
{
}

public static class HZInterstitialAd
{
	public static void show() { Console.WriteLine("ads: HZInterstitialAd shown"); }
}

public static class HZBannerAd
{
	public const string POSITION_TOP = "top";

	public static void show(string position) { Console.WriteLine("ads: HZBannerAd shown at " + position); }
}
