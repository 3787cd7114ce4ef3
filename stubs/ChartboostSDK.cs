// Stand-in for the Chartboost ad service: caching makes an ad ready, showing prints it and uses it up.
using System;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static CBLocation Default = new CBLocation();
	}

	public static class CBExternal
	{
		public static void init()
		{
		}
	}

	public static class Chartboost
	{
		static bool interstitial, moreApps;

		public static void cacheInterstitial(CBLocation location)
		{
			interstitial = true;
		}

		public static bool hasInterstitial(CBLocation location)
		{
			return interstitial;
		}

		public static void showInterstitial(CBLocation location)
		{
			Console.WriteLine("[ad] interstitial");
			interstitial = false;
		}

		public static void cacheMoreApps(CBLocation location)
		{
			moreApps = true;
		}

		public static bool hasMoreApps(CBLocation location)
		{
			return moreApps;
		}

		public static void showMoreApps(CBLocation location)
		{
			Console.WriteLine("[ad] more games");
			moreApps = false;
		}
	}
}
