// Stand-in for Google Mobile Ads for Unity (namespace GoogleMobileAds.Api), not the SDK: no ad
// server; a request loads at once, and showing, hiding and destroying an ad are logged.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public enum AdPosition { Bottom }
	public enum Gender { Male }

	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize();
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message;
	}

	public class AdRequest
	{
		public const string TestDeviceSimulator = "SIMULATOR";

		public class Builder
		{
			public Builder AddTestDevice(string deviceId) { return this; }
			public Builder AddKeyword(string keyword) { return this; }
			public Builder SetGender(Gender gender) { return this; }
			public Builder SetBirthday(DateTime birthday) { return this; }
			public Builder TagForChildDirectedTreatment(bool tag) { return this; }
			public Builder AddExtra(string key, string value) { return this; }
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class InterstitialAd
	{
		protected string adUnitId;
		public event EventHandler<EventArgs> AdLoaded, AdOpened, AdClosing, AdClosed, AdLeftApplication;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;

		public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }
		public void LoadAd(AdRequest request) { AdLoaded?.Invoke(this, EventArgs.Empty); }
		public void Show() { Debug.Log("ad shown: " + adUnitId); }
		public void Destroy() { Debug.Log("ad destroyed: " + adUnitId); }
	}

	public class BannerView : InterstitialAd
	{
		/// <summary>
		/// adSize and position are dropped, and Show only logs; the real banner is sized, placed
		/// and drawn on screen.
		/// </summary>
		public BannerView(string adUnitId, AdSize adSize, AdPosition position) : base(adUnitId) { }
		public void Hide() { Debug.Log("ad hidden: " + adUnitId); }
	}
}
