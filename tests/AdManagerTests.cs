/*
 * Tests AdManager's start-up and its full-screen, banner and rewarded paths. Each test sets
 * PlayerPrefs first, builds the ad scene with Ads (which sends Awake), then checks the printed
 * lines and what each ZalterenModule reports as loaded. Each AdsConfig key is its own field name,
 * so an AdMob show line names the module that showed.
 */
using System.Linq;
using AppodealAds.Unity.Api;
using Root;
using UnityEngine;
using Xunit;

public class AdManagerTests
{
    /// <summary>
    /// Suffixes of the m_ZalterenModule fields; the empty one names m_ZalterenModule itself.
    /// </summary>
    private static readonly string[] modules = { "", "1", "2", "3", "5", "7", "10", "15", "20" };

    // The ad scene, its AdManager's configs filled but for those named empty, sent Awake.
    private static AdManager Ads(params string[] emptyConfigs)
    {
        Scene.Add<FirebaseManager>();
        Scene.Add<RemoteSettingsManager>();
        Scene.Add<FBManager>();
        Scene.Add<KochavaManager>();
        AdManager ads = Scene.Add<AdManager>();
        foreach (var field in typeof(AdManager).GetFields().Where(field => field.FieldType == typeof(AdsConfig)))
        {
            // With an empty key, Appodeal.initialize makes no ad type available and
            // InterstitialAd.LoadAd loads nothing.
            field.SetValue(ads, new AdsConfig { Key = emptyConfigs.Contains(field.Name) ? "" : field.Name });
        }
        ads.gameObject.SendMessage("Awake");
        return ads;
    }

    private static ZalterenModule Module(AdManager ads, string number)
    {
        return (ZalterenModule)typeof(AdManager).GetField("m_ZalterenModule" + number).GetValue(ads);
    }

    [Theory]
    [InlineData(1, "2")]
    [InlineData(2, "15 20")]
    [InlineData(3, "5 7 10")]
    public void StartUpLoadsEveryModuleAndSwitchesOffTheTiersOnes(int tier, string off)
    {
        using var scene = new Scene();
        PlayerPrefs.SetInt("CountryTier", tier);

        AdManager ads = Ads();

        Assert.Contains("Appodeal: shows bottom banner", scene.Log);
        Assert.True(Appodeal.isLoaded(Appodeal.INTERSTITIAL));
        // For tier 2, for example, modules 15 and 20 must report not loaded and every other module
        // loaded.
        Assert.All(modules, number => Assert.Equal(!off.Split(' ').Contains(number), Module(ads, number).IsFullAdsLoaded()));
    }

    [Fact]
    public void WithAdsOffNothingStarts()
    {
        using var scene = new Scene();
        PlayerPrefs.SetInt(GameData.NoAdsKey, 1);

        AdManager ads = Ads();

        Assert.Null(ads.m_AppodealModule);
        Assert.Null(ads.m_ZalterenModule);
        Assert.DoesNotContain("Appodeal", scene.Log);
    }

    [Fact]
    public void ShowFullAdFollowsThePriceWaterfallAndTheCooldown()
    {
        using var scene = new Scene();
        PlayerPrefs.SetInt(ABTestSetUp.FullAdTimeKey, 0);
        Appodeal.PredictedEcpm = 12;
        AdManager ads = Ads("ZalterenModule15Config", "ZalterenModule20Config");

        // With modules 15 and 20 given empty keys, module 10 must show first and Appodeal second,
        // back to back in group 0.
        ads.ShowFullAd();
        Assert.Contains("shows interstitial ZalterenModule10Config", scene.Log);
        ads.ShowFullAd();
        Assert.Contains("Appodeal: shows interstitial", scene.Log);
        // Each of the two shows must send one event each to Facebook, Kochava and Firebase.
        Assert.Equal(2, scene.Count("Facebook: app event Interstitial Watched 1"));
        Assert.Equal(2, scene.Count("Facebook: app event fb_mobile_achievement_unlocked"));
        Assert.Equal(2, scene.Count("Kochava: event AdView"));
        Assert.Equal(2, scene.Count("Firebase: event Interstitial_Watched"));

        PlayerPrefs.SetInt(ABTestSetUp.FullAdTimeKey, 1);
        ads.ShowFullAd();
        Assert.Contains("shows interstitial ZalterenModule7Config", scene.Log);
        // 29 seconds after the module-7 show, the next show must still be held back. Two more
        // seconds, 31 in all, let module 5 show.
        Time.unscaledDeltaTime = 29;
        ads.Update();
        ads.ShowFullAd();
        Assert.DoesNotContain("ZalterenModule5Config", scene.Log);
        Time.unscaledDeltaTime = 2;
        ads.Update();
        ads.ShowFullAd();
        Assert.Contains("shows interstitial ZalterenModule5Config", scene.Log);
    }

    [Fact]
    public void ShowFullAdWithNothingLoadedLoadsAgainWithoutCooldown()
    {
        using var scene = new Scene();
        PlayerPrefs.SetInt(ABTestSetUp.FullAdTimeKey, 1);
        PlayerPrefs.SetInt("FullAdType", 2);
        AdManager ads = Ads("AppodealConfig");
        // Awake runs under type 2, and the shows then run under type 1.
        PlayerPrefs.SetInt("FullAdType", 1);

        // Appodeal has no key, so the first call must show nothing and start no cooldown, which
        // lets the second call in group 1 show at once.
        ads.ShowFullAd();
        Assert.DoesNotContain("shows interstitial", scene.Log);
        Assert.All(modules, number => Assert.Equal(number != "2", Module(ads, number).IsFullAdsLoaded()));

        ads.ShowFullAd();
        Assert.Contains("shows interstitial ZalterenModule20Config", scene.Log);
        // The log before module 20's id must hold no Interstitial_Watched event, so the empty
        // first call did not count as a show.
        Assert.DoesNotContain("Interstitial_Watched", scene.Log.Split("ZalterenModule20Config")[0]);
    }

    [Fact]
    public void FullAdTypeTwoShowsOnlyAppodeal()
    {
        using var scene = new Scene();
        PlayerPrefs.SetInt(ABTestSetUp.FullAdTimeKey, 0);
        PlayerPrefs.SetInt("FullAdType", 2);
        AdManager ads = Ads();

        ads.ShowFullAd();
        // Appodeal's interstitial is used up by its first show, and module 20 reports nothing
        // loaded, so the second call must show nothing.
        ads.ShowFullAd();

        Assert.Equal(1, scene.Count("shows interstitial"));
        Assert.Contains("Appodeal: shows interstitial", scene.Log);
        Assert.Equal(1, scene.Count("Firebase: event Interstitial_Watched"));
        Assert.False(ads.m_ZalterenModule20.IsFullAdsLoaded());
    }

    [Fact]
    public void ShowBannerAndRewardedVideoGoToAppodeal()
    {
        using var scene = new Scene();
        AdManager ads = Ads();

        ads.ShowBanner();
        ads.ShowRewardedVideo();

        // Awake already shows the bottom banner once, so ShowBanner brings the count to two.
        Assert.Equal(2, scene.Count("Appodeal: shows bottom banner"));
        Assert.Contains("Appodeal: shows rewarded video", scene.Log);
    }
}
