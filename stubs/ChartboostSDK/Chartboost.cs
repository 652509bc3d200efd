// Stand-in for the Chartboost ad SDK, not the SDK: a plain house ad with no network and no key.
// showInterstitial opens it when shouldDisplayInterstitial allows; it stays open until the user
// closes it, which the console host passes on through closeInterstitial.
using System;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation HomeScreen = new CBLocation("HomeScreen");
		readonly string name;

		CBLocation(string name)
		{
			this.name = name;
		}

		public override string ToString()
		{
			return name;
		}
	}

	public enum CBImpressionError
	{
	}

	public static class Chartboost
	{
		static CBLocation open;

		public static event Action<CBLocation, CBImpressionError> didFailToLoadInterstitial, didFailToLoadMoreApps,
			didFailToRecordClick, didFailToLoadRewardedVideo, didFailToLoadInPlay;
		public static event Action<CBLocation> didDismissInterstitial, didCloseInterstitial, didClickInterstitial,
			didCacheInterstitial, didDisplayInterstitial, didDismissMoreApps, didCloseMoreApps, didClickMoreApps,
			didCacheMoreApps, didDisplayMoreApps, didDismissRewardedVideo, didCloseRewardedVideo, didClickRewardedVideo,
			didCacheRewardedVideo, didDisplayRewardedVideo, didCacheInPlay, willDisplayVideo;
		public static event Func<CBLocation, bool> shouldDisplayInterstitial, shouldDisplayMoreApps, shouldDisplayRewardedVideo;
		public static event Action<CBLocation, int> didCompleteRewardedVideo;
		public static event Action didPauseClickForConfirmation;

		public static void showInterstitial(CBLocation location)
		{
			if (shouldDisplayInterstitial != null && !shouldDisplayInterstitial(location))
				return;
			open = location;
			Console.WriteLine("ad: interstitial shown at " + location);
			willDisplayVideo?.Invoke(location);
			didDisplayInterstitial?.Invoke(location);
		}

		/// <summary>
		/// The user closes the open interstitial.
		/// </summary>
		public static void closeInterstitial()
		{
			if (open == null)
				return;
			CBLocation location = open;
			open = null;
			Console.WriteLine("ad: interstitial closed at " + location);
			didCloseInterstitial?.Invoke(location);
			didDismissInterstitial?.Invoke(location);
		}
	}
}
