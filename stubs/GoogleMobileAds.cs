// Stand-in for the rewarded ad of the Google Mobile Ads plugin (GoogleMobileAds.Api): no ad network.
// An ad loads unless the device is offline, and showing it rewards the user. Not the plugin's code.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
	}

	public class RewardedAd
	{
		public event EventHandler OnAdLoaded;
		public event EventHandler OnAdFailedToLoad;
		public event EventHandler OnUserEarnedReward;

		public void LoadAd(AdRequest request)
		{
			if (Application.internetReachability == NetworkReachability.NotReachable)
			{
				OnAdFailedToLoad?.Invoke(this, EventArgs.Empty);
			}
			else
			{
				OnAdLoaded?.Invoke(this, EventArgs.Empty);
			}
		}

		public void Show()
		{
			OnUserEarnedReward?.Invoke(this, EventArgs.Empty);
		}
	}
}
