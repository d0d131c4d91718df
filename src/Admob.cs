/*
 * Creates and loads a bottom smart banner and an interstitial ad through the mobile ads plugin,
 * keeping each in a static field that later calls act on. Both request methods attach six
 * lifecycle handlers, which only print a log line, and then load with a request from
 * createAdRequest. RequestBanner must run before ShowAdsBanner, HideAdsBanner or DestroyAdsBanner,
 * because those dereference bannerView directly. Calling a request method again replaces the
 * static reference with a new ad object.
 */
using System;
using GoogleMobileAds.Api;
using UnityEngine;

public class Admob
{
	public static BannerView bannerView;
	
	public static InterstitialAd interstitial;

	//--Banner
	public static void RequestBanner() {
		string adKey = "YOUR_BANNER_AD_UNIT_ID";
		// Each call builds a new view and overwrites bannerView, so show, hide and destroy only
		// reach the most recent banner.
		bannerView = new BannerView(adKey,AdSize.SmartBanner,AdPosition.Bottom);
		bannerView.AdLoaded += HandleAdLoaded;
		bannerView.AdFailedToLoad += HandleAdFailedToLoad;
		bannerView.AdOpened += HandleAdOpened;
		bannerView.AdClosing += HandleAdClosing;
		bannerView.AdClosed += HandleAdClosed;
		bannerView.AdLeftApplication += HandleAdLeftApplication;
		// Handlers are attached before LoadAd so that the loaded or failed event of this load
		// reaches them.
		bannerView.LoadAd(createAdRequest());
	}
	
	//-- Interstitial
	public static void RequestInterstitial() {
		string adKey = "YOUR_INTERSTITIAL_AD_UNIT_ID"; 
		// The interstitial is only created and loaded here; nothing in this class shows it, so
		// callers use the interstitial field once it has loaded.
		interstitial=new InterstitialAd(adKey);            
		interstitial.AdLoaded += HandleInterstitialLoaded;            
		interstitial.AdFailedToLoad += HandleInterstitialFailedToLoad;           
		interstitial.AdOpened += HandleInterstitialOpened;            
		interstitial.AdClosing += HandleInterstitialClosing; 
		interstitial.AdClosed += HandleInterstitialClosed;
		interstitial.AdLeftApplication += HandleInterstitialLeftApplication;
		interstitial.LoadAd(createAdRequest());
	}
	
	// Create new ad
	public static AdRequest createAdRequest() {
		// Builds a fresh request on every call, with the same settings for banner and
		// interstitial: the simulator and listed devices are registered as test devices, plus a
		// keyword, targeting values, a child-directed flag of false and a background colour extra.
		AdRequest request = new AdRequest.Builder()
			.AddTestDevice(AdRequest.TestDeviceSimulator)
			.AddTestDevice("EF65L01111089156105")
			.AddTestDevice("4790c0cd483810f6")
			.AddTestDevice("013171004663773")
			.AddTestDevice("DNQJ2P0MDTD2")
			.AddKeyword("game")
			.SetGender(Gender.Male)
			.SetBirthday(new DateTime(1985, 1, 1))
			.TagForChildDirectedTreatment(false)
			.AddExtra("color_bg", "9B30FF")
			.Build();
		return request;
	}
	
	
	// Show/Hide banner
	public static void ShowAdsBanner() {
		// Throws NullReferenceException if RequestBanner has not run yet.
		bannerView.Show ();
	}
	
	public static void HideAdsBanner() {
		bannerView.Hide ();
	}
	
	public static void DestroyAdsBanner() {
		// The field still holds the destroyed view afterwards, so RequestBanner has to run again
		// before the next show.
		bannerView.Destroy ();
	}
	
	
	// Banner handle event
	public static void HandleAdLoaded(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleAdLoaded event received.");
	}
	
	/// <summary>
	/// This handler and the interstitial failure handler are the only ones that log details, taken
	/// from args.Message.
	/// </summary>
	public static void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		MonoBehaviour.print(
			"HandleFailedToReceiveAd event received with message: " + args.Message);
	}
	
	public static void HandleAdOpened(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleAdOpened event received");
	}
	
	public static void HandleAdClosing(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleAdClosing event received");
	}
	
	public static void HandleAdClosed(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleAdClosed event received");
	}
	
	public static void HandleAdLeftApplication(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleAdLeftApplication event received");
	}
	
	// Interstitial handle event
	public static void HandleInterstitialLoaded(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialLoaded event received.");
	}
	
	/// <summary>
	/// Logs the failure reason from args.Message and does not retry the load.
	/// </summary>
	public static void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		MonoBehaviour.print(
			"HandleInterstitialFailedToLoad event received with message: " + args.Message);
	}
	
	public static void HandleInterstitialOpened(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialOpened event received");
	}
	
	public static void HandleInterstitialClosing(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialClosing event received");
	}
	
	public static void HandleInterstitialClosed(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialClosed event received");
	}
	
	public static void HandleInterstitialLeftApplication(object sender, EventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialLeftApplication event received");
	}
}
