// Stand-in for the Google Mobile Ads plug-in, not the plug-in itself: nothing leaves the machine. An ad
// loads at once, and showing or destroying it writes one line to standard output naming the ad unit.
using System;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public Builder TagForChildDirectedTreatment(bool tagForChildDirectedTreatment)
			{
				return this;
			}

			public Builder AddTestDevice(string deviceId)
			{
				return this;
			}

			public AdRequest Build()
			{
				return new AdRequest();
			}
		}
	}

	public class InterstitialAd
	{
		readonly string adUnitId;
		bool loaded;

		public InterstitialAd(string adUnitId)
		{
			this.adUnitId = adUnitId;
		}

		public void LoadAd(AdRequest request)
		{
			loaded = true;
		}

		public bool IsLoaded()
		{
			return loaded;
		}

		public void Show()
		{
			Console.WriteLine("Interstitial ad shown: " + adUnitId);
		}

		public void Destroy()
		{
			loaded = false;
			Console.WriteLine("Interstitial ad destroyed: " + adUnitId);
		}
	}
}
