// Does the engine's part: builds the scene that the editor would, runs its frames and hands the
// player's presses, read from standard input one a line, to the scripts.
using System;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Object = UnityEngine.Object;

// Plays the scene in place of the engine. Host.Build creates the game objects and their scripts,
// then sends Awake and Start to them. Each line read from standard input then goes to Host.Press,
// which applies the press and runs whole frames of Update and OnGUI. GUI.touch carries a tap from
// its press into the frame that reads it. The loop stops at end of input, or before the next line
// once Application.Quit has raised quitting.
bool quit = false;
// Subscribed before Build, so a script that quits during Awake or Start also keeps the loop from
// reading any line.
Application.quitting += () => quit = true;
Host.Build();
for (string line; !quit && (line = Console.ReadLine()) != null;)
    Host.Press(line);

public static class Host
{
    // Seconds of one frame.
    public const float Step = 0.5f;

    // The phone's cameras.
    public static readonly WebCamDevice[] Phone =
    {
        new WebCamDevice { name = "Back", width = 1280, height = 720, rotation = 90 },
        new WebCamDevice { name = "Front", isFrontFacing = true, width = 640, height = 480, mirrored = true },
    };

    /// <summary>
    /// A null cameras keeps the two-camera Phone list, while an empty array leaves WebCamTexture no
    /// camera to find.
    /// </summary>
    public static void Build(WebCamDevice[] cameras = null)
    {
        WebCamTexture.devices = cameras ?? Phone;
        // These objects are skipped when Awake and Start are sent, so a second Build starts only
        // its own new copies.
        var before = Object.FindObjectsOfType(typeof(GameObject));
        new GameObject("AdManager").AddComponent<AdManager>();
        var banner = new GameObject("GoogleMobileAdsManager").AddComponent<GoogleMobileAdsManager>();
        banner.Ad_unit_ID_Banner = "YOUR_BANNER_AD_UNIT_ID";
        banner.BannerAd_Position = AdPosition.Bottom;
        new GameObject("PlayAd").AddComponent<PlayAd>();
        new GameObject("Navigation").AddComponent<pagetopage>();

        var menu = new GameObject("Menu").AddComponent<Menu>();
        menu.lock1 = new GameObject("lock1");
        menu.lock2 = new GameObject("lock2");
        menu.lock3 = new GameObject("lock3");
        // The popups start inactive, so the first SetActive(true) on one is a change and prints
        // its shown line.
        menu.PopAA = new GameObject("PopAA") { activeSelf = false };
        menu.PopBB = new GameObject("PopBB") { activeSelf = false };
        menu.PopCC = new GameObject("PopCC") { activeSelf = false };

        var background = new GameObject("Background");
        var cam = background.AddComponent<MobileCam>();
        cam.background = background.AddComponent<RawImage>();
        cam.background.texture = new Texture2D(1, 1); // blank placeholder for the default background
        cam.fit = background.AddComponent<AspectRatioFitter>();

        var button = new GameObject("PlayButton").AddComponent<buttonscriot>();
        button.scaleSpeed = 0.5f;
        // Rises from 1 at time 0 to 1.2 at 0.5 and falls back to 1 at 1. Evaluate(0.25) has s =
        // 0.5, which eases to 1 + 0.2 × 0.5 = 1.1.
        button.aCurve = new AnimationCurve(new Keyframe(0, 1), new Keyframe(0.5f, 1.2f), new Keyframe(1, 1));
        new GameObject("Delayed").AddComponent<scriptss>().img = new GameObject("Image");

        // Awake and Start run once, on this scene's objects alone.
        var scene = Object.FindObjectsOfType(typeof(GameObject)).Except(before).ToArray();
        Send(scene, "Awake");
        Send(scene, "Start");
    }

    /// <summary>
    /// Objects destroyed after the array was taken compare equal to null under Object's ==
    /// operator, so they get no message.
    /// </summary>
    static void Send(Object[] objects, string message)
    {
        foreach (GameObject o in objects)
            if (o != null) o.SendMessage(message);
    }

    /// <summary>
    /// Each message does a fresh search, so an object made during Update still gets OnGUI in the
    /// same frame.
    /// </summary>
    public static void Frame()
    {
        Time.deltaTime = Step;
        Send(Object.FindObjectsOfType(typeof(GameObject)), "Update");
        Send(Object.FindObjectsOfType(typeof(GameObject)), "OnGUI");
        GUI.touch = null;
    }

    // One press, then its frames; a script's error is printed, as Unity logs it, and play goes on.
    public static void Press(string line)
    {
        // Empty entries are dropped, so a blank or space-only line does nothing.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        int frames = 1;
        try
        {
            switch (words[0])
            {
                case "tap": GUI.touch = new Vector2(float.Parse(words[1]), float.Parse(words[2])); break;
                // wait 1.5 runs 1.5 / 0.5 = 3 frames, while wait 0.2 rounds to 0 and runs none.
                case "wait": frames = (int)Math.Round(float.Parse(words[1]) / Step); break;
                // Closes the interstitial on screen, if any, which raises its OnAdClosed.
                case "close": InterstitialAd.showing?.Close(); break;
                case "video": Advertisement.End(Enum.Parse<ShowResult>(words[1])); break;
                default:
                    // Any other press is Type.Method. The type is looked up in the scripts'
                    // assembly and its first live instance is found. The method is then sent to
                    // that instance's game object, with the second word parsed as an integer
                    // argument when one is given.
                    var handler = words[0].Split('.');
                    var script = (Component)Object.FindObjectOfType(typeof(Menu).Assembly.GetType(handler[0]));
                    script.gameObject.SendMessage(handler[1], words.Length > 1 ? int.Parse(words[1]) : null);
                    break;
            }
            // Reached only when the press itself did not throw.
            for (int i = 0; i < frames; i++) Frame();
        }
        catch (Exception e)
        {
            GUI.touch = null; // the touch ends with its frame
            // GetBaseException unwraps the TargetInvocationException that reflection puts around a
            // script's error, so the script's own message is printed.
            Console.WriteLine(e.GetBaseException().Message);
        }
    }
}
