/*
 * Checks the example by building its scene through Host, feeding it presses and comparing what
 * gets printed with what the player should see. It also checks the managers' Instance properties
 * and the live objects. Press clears the captured output before each batch, so every assertion
 * sees only the lines of its own presses. Files under persistentDataPath are not removed with the
 * scene.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

// Each test plays the example's scene through its presses and reads what the player would see.
// Managers and live objects are static, so the tests run one at a time from an empty scene.
public class JobTests
{
    /// <summary>
    /// xUnit makes a new class instance for each test, so each test captures into its own writer.
    /// </summary>
    readonly StringWriter output = new StringWriter();

    public JobTests()
    {
        EmptyScene();
        Console.SetOut(output);
    }

    /// <summary>
    /// Destroying every live Object, components included, empties FindObjectsOfType. A reference a
    /// script kept from an earlier test then compares equal to null under Object's == operator.
    /// </summary>
    static void EmptyScene()
    {
        foreach (var o in Object.FindObjectsOfType(typeof(Object))) Object.Destroy(o);
    }

    /// <summary>
    /// Splitting on newlines with empty entries dropped turns the WriteLine output into one entry
    /// per printed line.
    /// </summary>
    string[] Press(params string[] lines)
    {
        output.GetStringBuilder().Clear();
        foreach (var line in lines) Host.Press(line);
        return output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries)
            .Where(l => !float.TryParse(l, out _) && l != "Image shown").ToArray(); // drops the delayed image's lines
    }

    /// <summary>
    /// Null when no instance is live.
    /// </summary>
    static T Find<T>() where T : Object => (T)Object.FindObjectOfType(typeof(T));

    [Fact]
    public void InterstitialShownByASceneButtonClosesAndReloads()
    {
        Host.Build();
        // The interstitial is still counted as loaded while it is on screen.
        Assert.Equal(new[] { "scene 0 loaded", "interstitial ad on screen", "Interstitial Loaded and Showed" }, Press("pagetopage.MENU"));
        Assert.True(AdManager.Instance.InterstitialLoaded);
        // Closing raises OnAdClosed, after which the test expects the ad to be marked not loaded
        // and closed.
        Assert.Equal(new[] { "interstitial ad closed", "interstitial is closed" }, Press("close"));
        Assert.False(AdManager.Instance.InterstitialLoaded);
        Assert.True(AdManager.Instance.IntersititialClosed);
        Assert.Equal(new[] { "scene 1 loaded", "interstitial ad on screen", "Interstitial Loaded and Showed" }, Press("pagetopage.MENU_MORE"));
        Assert.Equal(new[] { "interstitial ad closed", "interstitial is closed" }, Press("close"));
    }

    [Fact]
    public void ASecondSceneKeepsTheFirstManagers()
    {
        Host.Build();
        var ads = AdManager.Instance;
        var banners = GoogleMobileAdsManager.Instance;
        // A second Build creates a second pair of managers and sends them Awake. The asserts below
        // need the first pair to stay as Instance and only one of each to remain live.
        Host.Build();
        Assert.Same(ads, AdManager.Instance);
        Assert.Same(banners, GoogleMobileAdsManager.Instance);
        Assert.Single(Object.FindObjectsOfType(typeof(AdManager)));
        Assert.Single(Object.FindObjectsOfType(typeof(GoogleMobileAdsManager)));

        // A copy set to show its banner on start makes none.
        var copy = new GameObject("copy").AddComponent<GoogleMobileAdsManager>();
        // The field is private, so reflection sets it before Awake is sent by hand. Empty output
        // means the copy neither loaded nor showed a banner.
        typeof(GoogleMobileAdsManager).GetField("ShowBannerAdOnStart", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(copy, true);
        output.GetStringBuilder().Clear();
        copy.gameObject.SendMessage("Awake");
        Assert.Empty(output.ToString());
    }

    [Fact]
    public void BannerShownTwiceIsOneBannerAndIsMadeAnewAfterDestroyOrAFailedLoad()
    {
        Host.Build();
        // Two ShowBanner presses print one loaded line and two shown lines, so the second press
        // reuses the banner.
        Assert.Equal(new[] { "banner at Bottom loaded", "banner at Bottom shown", "banner at Bottom shown", "banner at Bottom hidden" },
            Press("GoogleMobileAdsManager.ShowBanner", "GoogleMobileAdsManager.ShowBanner", "GoogleMobileAdsManager.HideBanner"));
        Assert.Equal(new[] { "banner at Bottom destroyed", "banner at Bottom loaded", "banner at Bottom shown" },
            Press("GoogleMobileAdsManager.DestroyBanner", "GoogleMobileAdsManager.ShowBanner"));

        output.GetStringBuilder().Clear();
        // Called directly, with null sender and arguments. The expected lines show a failed load
        // destroying the banner and loading another.
        Find<GoogleMobileAdsManager>().HandleAdFailedToLoad(null, null);
        Assert.Equal("banner at Bottom destroyed\nbanner at Bottom loaded", output.ToString().Trim());
    }

    [Fact]
    public void VideoAdInTestModeLogsTheViewersOutcomeAndIsNotShownTwice()
    {
        Host.Build();
        Assert.Equal(new[] { "test video ad on screen", "Interstitial Loaded and Showed" }, Press("PlayAd.ShowAd"));
        // The empty result matches Advertisement.IsReady being false while the first video is
        // still on screen.
        Assert.Empty(Press("PlayAd.ShowAd"));
        // Advertisement.End calls the result callback, which is expected to log Ad finished.
        Assert.Equal(new[] { "video ad gone", "Ad finished" }, Press("video Finished"));
    }

    [Fact]
    public void MenuLoadsLevelsOpensPopupsRemovesLocksAndQuits()
    {
        Host.Build();
        foreach (var (key, pop, lockName) in new[] { ("A", "PopAA", "lock1"), ("B", "PopBB", "lock2"), ("C", "PopCC", "lock3") })
        {
            Assert.Equal(new[] { pop + " shown", pop + " hidden" }, Press("Menu.UnlockButton" + key, "Menu.CloseUnlockButton" + key));
            // Confirming, rather than closing, also hides the popup's lock.
            Assert.Equal(new[] { pop + " shown", pop + " hidden", lockName + " hidden" }, Press("Menu.UnlockButton" + key, "Menu.ConfirmButton" + key));
        }
        // LevelButton takes the scene index from the integer second word.
        Assert.Equal(new[] { "scene 3 loaded", "app quits" }, Press("Menu.LevelButton 3", "Menu.Quit"));
    }

    [Fact]
    public void NavigationLoadsScenesOpensStorePagesAndQuits()
    {
        Host.Build();
        Assert.Equal(new[] { "scene 6 loaded" }, Press("pagetopage._4FOUR"));
        Assert.Equal(new[] { "scene 9 loaded", "interstitial ad on screen", "Interstitial Loaded and Showed" }, Press("pagetopage._7SEVEN"));
        Assert.Equal(new[] { "page opened: https://play.google.com/store/apps/developer?id=Solvarix" }, Press("pagetopage.UrlMORE"));
        Assert.Equal(new[] { "app quits", "interstitial ad on screen", "Interstitial Loaded and Showed" }, Press("pagetopage.quit"));
    }

    [Fact]
    public void CameraPlaysTheFirstCameraFacingTheWantedWay()
    {
        Host.Build();
        var cam = Find<MobileCam>();
        var image = Find<RawImage>();
        // The texture, fitter and transform are checked only after a frame has sent Update.
        Host.Frame();
        Assert.IsType<WebCamTexture>(image.texture);
        Assert.Equal(1280f / 720f, Find<AspectRatioFitter>().aspectRatio);
        Assert.Equal(new Vector3(1, 1, 1), image.rectTransform.localScale);
        Assert.Equal(new Vector3(0, 0, -90), image.rectTransform.localEulerAngles);

        // Start is sent again by hand after frontFacing is set. The mirrored front camera is
        // expected to give a -1 y scale and no rotation.
        cam.frontFacing = true;
        cam.gameObject.SendMessage("Start");
        Host.Frame();
        Assert.Equal(640f / 480f, Find<AspectRatioFitter>().aspectRatio);
        Assert.Equal(new Vector3(1, -1, 1), image.rectTransform.localScale);
        Assert.Equal(new Vector3(0, 0, 0), image.rectTransform.localEulerAngles);
    }

    [Fact]
    public void WithoutAWantedCameraTheDefaultBackgroundStays()
    {
        // Covers no camera at all, and a front camera alone while frontFacing is left unset.
        foreach (var cameras in new[] { new WebCamDevice[0], new[] { Host.Phone[1] } })
        {
            // Emptied each round, so Find returns this round's image and fitter.
            EmptyScene();
            Host.Build(cameras);
            Host.Frame();
            Assert.IsType<Texture2D>(Find<RawImage>().texture);
            Assert.Equal(0, Find<AspectRatioFitter>().aspectRatio);
        }
    }

    [Fact]
    public void ClickSavesNumberedSnapshotsAtTheCamerasSize()
    {
        // The test expects the two taps to produce 0.png and 1.png.
        foreach (var old in new DirectoryInfo(Application.persistentDataPath).GetFiles()) old.Delete();
        Host.Build();
        Press("tap 30 80", "tap 59 99");
        foreach (var file in new[] { "0.png", "1.png" })
        {
            var png = File.ReadAllBytes(Path.Combine(Application.persistentDataPath, file));
            // In a PNG file, bytes 16 to 23 hold the image width and height as big-endian 32-bit
            // integers.
            Assert.Equal(new byte[] { 0, 0, 5, 0, 0, 0, 2, 208 }, png[16..24]); // 1280 x 720
        }
    }

    [Fact]
    public void ButtonScaleFollowsTheCurveAndStartsOverEachCycle()
    {
        Host.Build();
        var button = Find<buttonscriot>().GetComponent<Transform>();
        Host.Frame();
        // Matches Evaluate(0.25), which is the curve time moving by scaleSpeed × Step = 0.25 each
        // frame.
        Assert.Equal(new Vector3(1.1f, 1.1f, 0), button.localScale);
        Host.Frame();
        Assert.Equal(new Vector3(1.2f, 1.2f, 0), button.localScale);
        Press("wait 1.5");
        // Three more frames bring that time to 1.25. The value 1.1 is the curve at 0.25 once a
        // cycle restarts at 1.
        Assert.Equal(new Vector3(1.1f, 1.1f, 0), button.localScale);
    }

    [Fact]
    public void ImageStaysHiddenUntilTheTimerRunsOut()
    {
        Host.Build();
        var image = Find<scriptss>().img;
        Assert.False(image.activeSelf);
        // Twelve frames (6 s) keep the image hidden, and one more frame (0.5 s) shows it.
        Press("wait 6");
        Assert.False(image.activeSelf);
        Press("wait 0.5");
        Assert.True(image.activeSelf);
    }
}
