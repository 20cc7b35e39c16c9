/*
 * Decides which full-screen ad to show and when, using one Appodeal module and nine Zalteren
 * modules that each get their own AdsConfig. Awake sets up the modules, initializes and may
 * preload them, then marks some inactive by country tier. ShowFullAd works through a price
 * waterfall: at each level from 20 down to 1 it prefers a loaded Zalteren module and otherwise
 * uses Appodeal if its predicted eCPM reaches that level. Update counts down the cooldown in
 * timeAd, which ShowFullAd checks and resets after each ad it shows.
 */
using AppodealAds.Unity.Api;
using JsonFx.Json;
using Root;
using System;
using UnityEngine;
using UnityEngine.UI;

public class AdManager : MonoBehaviour
{
	/// <summary>
	/// Calls FindObjectOfType on every access instead of caching, so each use searches the scene
	/// and gives null when no AdManager exists.
	/// </summary>
	public static AdManager Instance
	{
		get
		{
			return FindObjectOfType<AdManager>();
		}
	}

	private void Awake()
	{
		// Registers the cooldown test under FullAdTimeKey with 3 as its argument; ShowFullAd later
		// reads the stored value as 0, 1 or anything else.
		ABTestSetUp.SetUpTest(ABTestSetUp.FullAdTimeKey, 3);
		// Kept across scene loads so the modules and the running cooldown survive scene changes.
		UnityEngine.Object.DontDestroyOnLoad(this);
		// With ads off, Awake stops here and none of the modules below are created or initialized.
		if (!GameData.Instance().GetIsAds())
		{
			return;
		}
		
		this.m_AppodealModule = new AppodealModule();
		this.m_AppodealModule.InitAppodeal(AppodealConfig, true);
		

		this.m_AppodealModule.ShowBanner(false);

		this.m_ZalterenModule = new ZalterenModule();


		this.m_ZalterenModule1 = new ZalterenModule();

		this.m_ZalterenModule2 = new ZalterenModule();

		this.m_ZalterenModule3 = new ZalterenModule();

		this.m_ZalterenModule5 = new ZalterenModule();

		this.m_ZalterenModule7 = new ZalterenModule();

		this.m_ZalterenModule10 = new ZalterenModule();

		this.m_ZalterenModule15 = new ZalterenModule();

		this.m_ZalterenModule20 = new ZalterenModule();

		// Every Zalteren module must be constructed before this call, because it calls Init on all
		// nine.
		InitAdxInterstitial();

		// Preloads only when the remote setting is 1; otherwise loading first happens when
		// ShowFullAd finds nothing ready.
		if (RemoteSettingsManager.Instance.GetFullAdInt() == 1)
		{
			LoadAdxInterstitial();

		}
		Debug.Log("Country Tier: " + FirebaseManager.Instance.GetCountryTier());
		// The isActive flags are set after InitAdxInterstitial and any preload, so a deactivated
		// module has still been initialized and may already be loading. Tier 1 turns off module 2,
		// tier 2 turns off 20 and 15, tier 3 turns off 10, 7 and 5, and any other tier changes
		// nothing.
		switch (FirebaseManager.Instance.GetCountryTier())
		{
			case 1:
				m_ZalterenModule2.isActive = false;
				return;
			case 2:
				m_ZalterenModule20.isActive = false;
				m_ZalterenModule15.isActive = false;
				return;
			case 3:
				m_ZalterenModule10.isActive = false;
				m_ZalterenModule7.isActive = false;
				m_ZalterenModule5.isActive = false;
				return;
			default:
				return;
		}
	}

	public void InitAdmobInterstitials()
	{

	}

	public void InitAdxInterstitial()
	{
		

		// Only the unsuffixed module gets InitAdmob before its Init; the other eight go straight
		// to Init.
		this.m_ZalterenModule.InitAdmob();
		this.m_ZalterenModule.Init(this.ZalterenModuleConfig);

		this.m_ZalterenModule1.Init(this.ZalterenModule1Config);

		this.m_ZalterenModule2.Init(this.ZalterenModule2Config);

		this.m_ZalterenModule3.Init(this.ZalterenModule3Config);

		this.m_ZalterenModule5.Init(this.ZalterenModule5Config);

		this.m_ZalterenModule7.Init(this.ZalterenModule7Config);

		this.m_ZalterenModule10.Init(this.ZalterenModule10Config);

		this.m_ZalterenModule15.Init(this.ZalterenModule15Config);

		this.m_ZalterenModule20.Init(this.ZalterenModule20Config);
	}

	/// <summary>
	/// Requests a load only for modules not already loaded, so calling it again does not reload ads
	/// that are ready.
	/// </summary>
	public void LoadAdxInterstitial()
	{
		
		if (!this.m_ZalterenModule.IsFullAdsLoaded())
		{
			this.m_ZalterenModule.LoadFullAds(null);
		}

		if (!this.m_ZalterenModule1.IsFullAdsLoaded())
		{
			this.m_ZalterenModule1.LoadFullAds(null);
		}

		if (!this.m_ZalterenModule2.IsFullAdsLoaded())
		{
			this.m_ZalterenModule2.LoadFullAds(null);
		}

		if (!this.m_ZalterenModule3.IsFullAdsLoaded())
		{
			this.m_ZalterenModule3.LoadFullAds(null);
		}

		if (!this.m_ZalterenModule5.IsFullAdsLoaded())
		{
			this.m_ZalterenModule5.LoadFullAds(null);
		}

		if (!this.m_ZalterenModule7.IsFullAdsLoaded())
		{
			this.m_ZalterenModule7.LoadFullAds(null);
		}

		if (!this.m_ZalterenModule10.IsFullAdsLoaded())
		{
			this.m_ZalterenModule10.LoadFullAds(null);
		}

		if (!this.m_ZalterenModule15.IsFullAdsLoaded())
		{
			this.m_ZalterenModule15.LoadFullAds(null);
		}

		if (!this.m_ZalterenModule20.IsFullAdsLoaded())
		{
			this.m_ZalterenModule20.LoadFullAds(null);
		}
	}

	public void ShowFullAd()
	{
		// While the cooldown is still above zero the call does nothing: no ad, no load request and
		// no events.
		if (this.timeAd > 0f)
		{
			return;
		}
		if (RemoteSettingsManager.Instance.GetFullAdInt() == 2)
		{
			this.ShowFullAdAppodealOnly();
			return;
		}
		MonoBehaviour.print("Show Full Ad");
		// Stays 0 when Appodeal has no interstitial, so every eCPM test below fails and only
		// Zalteren modules can win.
		double num = 0.0;
		if (Appodeal.isLoaded(Appodeal.INTERSTITIAL))
		{
			num = Appodeal.getPredictedEcpm(Appodeal.INTERSTITIAL);
			Debug.Log("Appodeal eCPM: " + num);
		}
		// At each level a loaded Zalteren module wins before Appodeal. For example, with an
		// Appodeal eCPM of 8 and modules 20, 15, 10 and 7 not loaded, the 20, 15 and 10 eCPM tests
		// fail, module 7 is skipped, and the test num >= 7 shows Appodeal.
		if (this.m_ZalterenModule20.IsFullAdsLoaded())
		{
			this.m_ZalterenModule20.ShowFullAds(null);
			Debug.Log("Show Rich Adx 20");
		}
		else if (num >= 20.0)
		{
			this.m_AppodealModule.ShowFullAds(null);
		}
		else if (this.m_ZalterenModule15.IsFullAdsLoaded())
		{
			this.m_ZalterenModule15.ShowFullAds(null);
			Debug.Log("Show Rich Adx 15");
		}
		else if (num >= 15.0)
		{
			this.m_AppodealModule.ShowFullAds(null);
		}
		else if (this.m_ZalterenModule10.IsFullAdsLoaded())
		{
			this.m_ZalterenModule10.ShowFullAds(null);
			Debug.Log("Show Rich Adx 10");
		}
		else if (num >= 10.0)
		{
			this.m_AppodealModule.ShowFullAds(null);
		}
		else if (this.m_ZalterenModule7.IsFullAdsLoaded())
		{
			this.m_ZalterenModule7.ShowFullAds(null);
			Debug.Log("Show Rich Adx 7");
		}
		else if (num >= 7.0)
		{
			this.m_AppodealModule.ShowFullAds(null);
		}
		else if (this.m_ZalterenModule5.IsFullAdsLoaded())
		{
			this.m_ZalterenModule5.ShowFullAds(null);
			Debug.Log("Show Rich Adx 5");
		}
		else if (num >= 5.0)
		{
			this.m_AppodealModule.ShowFullAds(null);
		}
		else if (this.m_ZalterenModule3.IsFullAdsLoaded())
		{
			this.m_ZalterenModule3.ShowFullAds(null);
			Debug.Log("Show Rich Adx 3");
		}
		else if (num >= 3.0)
		{
			this.m_AppodealModule.ShowFullAds(null);
		}
		else if (this.m_ZalterenModule2.IsFullAdsLoaded())
		{
			this.m_ZalterenModule2.ShowFullAds(null);
			Debug.Log("Show Rich Adx 2");
		}
		else if (num >= 2.0)
		{
			this.m_AppodealModule.ShowFullAds(null);
		}
		else if (this.m_ZalterenModule1.IsFullAdsLoaded())
		{
			this.m_ZalterenModule1.ShowFullAds(null);
			Debug.Log("Show Rich Adx 1");
		}
		else if (num >= 1.0)
		{
			this.m_AppodealModule.ShowFullAds(null);
		}
		else if (Appodeal.isLoaded(Appodeal.INTERSTITIAL))
		{
			Debug.Log("Show Appodeal Interstitial Lala");
			this.m_AppodealModule.ShowFullAds(null);
		}
		else if (this.m_ZalterenModule.IsFullAdsLoaded())
		{
			this.m_ZalterenModule.ShowFullAds(null);
			Debug.Log("Show Rich Adx Default");
		}
		else
		{
			// Nothing was ready, so loads are requested and the method returns without starting a
			// cooldown or logging events.
			this.LoadAdxInterstitial();
			return;
		}
		
		
		// A stored value of 0 means no cooldown, 1 means 30 seconds, and any other value means 60
		// seconds.
		if (PlayerPrefs.GetInt(ABTestSetUp.FullAdTimeKey) == 0)
		{
			this.timeAd = 0f;
		}
		else if (PlayerPrefs.GetInt(ABTestSetUp.FullAdTimeKey) == 1)
		{
			this.timeAd = 30f;
		}
		else
		{
			this.timeAd = 60f;
		}
		// Only reached after an ad was shown, so the four analytics events always fire.
		FBManager.Instance.LogAppEvent("Interstitial Watched", 1f);
		FBManager.Instance.LogAchievementUnlocked();
		KochavaManager.Instance.SendAdView();
		FirebaseManager.Instance.LogEvent("Interstitial_Watched");
	}

	private void ShowFullAdAppodealOnly()
	{
		// Without a loaded Appodeal interstitial nothing happens here: no load request, no
		// cooldown and no events.
		if (Appodeal.isLoaded(Appodeal.INTERSTITIAL))
		{
			// The cooldown is set before the ad is shown, using the same 0, 30 or 60 second
			// mapping as ShowFullAd.
			if (PlayerPrefs.GetInt(ABTestSetUp.FullAdTimeKey) == 0)
			{
				this.timeAd = 0f;
			}
			else if (PlayerPrefs.GetInt(ABTestSetUp.FullAdTimeKey) == 1)
			{
				this.timeAd = 30f;
			}
			else
			{
				this.timeAd = 60f;
			}
			this.m_AppodealModule.ShowFullAds(null);
			FBManager.Instance.LogAppEvent("Interstitial Watched", 1f);
			FBManager.Instance.LogAchievementUnlocked();
			KochavaManager.Instance.SendAdView();
			FirebaseManager.Instance.LogEvent("Interstitial_Watched");
		}
	}

	public void Update()
	{
		// Unscaled time keeps the countdown running while Time.timeScale is 0. The value keeps
		// falling below zero, which is harmless because ShowFullAd only checks for a value above
		// zero.
		this.timeAd -= Time.unscaledDeltaTime;
	}

	public void ShowBanner()
	{
		// Uses the Appodeal module, which Awake creates only when ads are on.
		this.m_AppodealModule.ShowBanner(false);
	}

	public void ShowBigBannerTop()
	{
		
	}

	public void HideBigBannerTop()
	{
		
	}

	public void ShowRewardedVideo()
	{
		this.m_AppodealModule.ShowRewardAds(null, null);
	}

	/// <summary>
	/// As public fields on a MonoBehaviour, these configs are serialized by Unity and can be set in
	/// the Inspector. The number in each name matches the eCPM level of the module that uses it.
	/// </summary>
	public AdsConfig AppodealConfig;

	public AdsConfig ZalterenModuleConfig;

	public AdsConfig ZalterenModule1Config;

	public AdsConfig ZalterenModule2Config;

	public AdsConfig ZalterenModule3Config;

	public AdsConfig ZalterenModule5Config;

	public AdsConfig ZalterenModule7Config;

	public AdsConfig ZalterenModule10Config;

	public AdsConfig ZalterenModule15Config;

	public AdsConfig ZalterenModule20Config;

	public AppodealModule m_AppodealModule;

	public ZalterenModule m_ZalterenModule;

	public ZalterenModule m_ZalterenModule1;

	public ZalterenModule m_ZalterenModule2;

	public ZalterenModule m_ZalterenModule3;

	public ZalterenModule m_ZalterenModule5;

	public ZalterenModule m_ZalterenModule7;

	public ZalterenModule m_ZalterenModule10;

	public ZalterenModule m_ZalterenModule15;

	public ZalterenModule m_ZalterenModule20;

	private bool bannerShown = false;

	private bool appodealBannerShowing;

	private bool adxBannerShowing;

	private GoogleMobileAds.Api.RewardBasedVideoAd admobRewardBasedVideo;

	private GoogleMobileAds.Api.BannerView bannerView;

	private string watchRewardedVideoPurpose;

	/// <summary>
	/// Seconds left before another full ad may show. It starts at 0, so the first ShowFullAd is not
	/// blocked.
	/// </summary>
	private float timeAd;

	private bool isInit;
}
