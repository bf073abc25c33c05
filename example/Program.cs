/*
 * Main works in a fixed order. Saved data is loaded and the screen and translations are set up
 * before the scene exists. The scene is then built and run for 50 frames so every Start has run,
 * the player's actions are sent, and 100 more frames let them take effect. Only after that is the
 * state printed and saved. Print reaches objects by paths under the root named "Scene" through
 * Find and Shown, and reaches components through FindObjectOfType and the static Instance members.
 * All progress passes through PlayerProgression, which the first and last calls tie to
 * PlayerPrefs.
 */
using System;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

// The start: does the host's part (what the engine and a scene would do), runs frames and a
// player's actions, and prints what each part of the game shows.
public static class Program
{
    public static void Main(string[] args)
    {
        // Loading comes first so the saved credits, sign-in days and ad counters are already in
        // PlayerProgression when any script in the scene wakes; it also sets
        // PlayerProgression.Initialized.
        BellariaUtils.LoadPlayerData();
        // Width and height come from args[0] and args[1] only when there are at least two
        // arguments; with one or none the size is 1024x768, and an argument that is not an integer
        // makes int.Parse throw.
        Screen.SetResolution(args.Length > 1 ? int.Parse(args[0]) : 1024, args.Length > 1 ? int.Parse(args[1]) : 768, true);
        // Called before Scene.Build adds and activates the Translatable components.
        Translatable.Init();
        // What driving gathered: the stats, and an achievement level whose reward is not taken.
        PlayerProgression.Stats.OverallGametime = 3725;
        PlayerProgression.Stats.AirTime = 61.5f;
        PlayerProgression.Stats.MetersTravelled = 1234.5f;
        PlayerProgression.Stats.FrontFlips = 3;
        // AchievementManager lists one achievement per AchievementType in declaration order, so
        // index 3 is FrontFlips; one level completed with LevelsReclaimed still 0 leaves that
        // level's reward untaken.
        AchievementManager.Achievements[3].LevelsCompleted = 1;

        // Build turns its root on at the end, so Awake and OnEnable run inside this call; Start
        // runs only in the first Engine.Step.
        Scene.Build();
        // 50 steps of 0.02 s advance Time.time by one second, past the 0.5 s Delay that Scene
        // gives the splash.
        Frames(50);
        // GameObject.Find matches by name across all active objects, so this relies on "Sign in
        // Button" being the only active object with that name.
        Console.WriteLine("Screen {0}x{1}, sign-in button disabled before the click: {2}", Screen.width, Screen.height, GameObject.Find("Sign in Button").GetComponent<Button>().Disabled);

        // Button.OnMouseUpAsButton then sends "SignButtonClick" to the button and to each of its
        // ancestors, which reaches SigninPanel on "Signin Panel"; a disabled button does nothing.
        GameObject.Find("Sign in Button").SendMessage("OnMouseUpAsButton");
        Object.FindObjectOfType<Slidable>().StartSlide(Enums.Direction.Left);
        Object.FindObjectOfType<SlideOut>().IsSliding = true;
        Object.FindObjectOfType<SuperDialog>().Show();
        // The gem callback runs only when CanWatchGemAD allows it, while the in-game panel's coin
        // callback is always called, with false.
        if (ShopDialog.Instance.CanWatchGemAD())
        {
            ShopDialog.Instance.WatchGemADCallback(true);
        }
        ShopPanelIngame.Instance.WatchCoinADCallback(false);
        Stars.instance.SetStar(new FastTime { Done = true });
        // Two more seconds of frames let Update and the repeating invokes act on these actions
        // before Print reads the scene.
        Frames(100);
        Print();
        // Saving after Print means the next run's LoadPlayerData starts from this run's credits,
        // sign-in progress and ad counters.
        BellariaUtils.SavePlayerData();
    }

    /// <summary>
    /// Each step advances the clock by 0.02 s, so 100 steps cover two seconds of game time.
    /// </summary>
    private static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.Step(0.02f);
        }
    }

    private static void Print()
    {
        Console.WriteLine("ScreenResolutionControl: Gas at {0}, Break at {1}", Find("Gas").position, Find("Break").position);
        ScrollCamera scrollCamera = Object.FindObjectOfType<ScrollCamera>();
        Console.WriteLine("ScrollCamera: rect {0}, at {1}", scrollCamera.camera.rect, scrollCamera.transform.position);
        // The object is active, so disabling sends ScrollCamera its OnDisable; the next line shows
        // the position after that handler.
        scrollCamera.enabled = false;
        Console.WriteLine("ScrollCamera disabled: at {0}", scrollCamera.transform.position);
        Console.WriteLine("ShareDialog: found '{0}'", ShareDialog.Instance.gameObject.name);
        Console.WriteLine("ShopAdNotice: notice shown {0}", Find("Shop Button/Notice").gameObject.activeSelf);
        Console.WriteLine("ShopDialog: '{0}', '{1}', gem ad forbidden {2}, coin ad forbidden {3}", ShopDialog.Instance.gemADText.text, ShopDialog.Instance.coinADText.text,
            ShopDialog.Instance.gemAdForbbidenIcon.activeSelf, ShopDialog.Instance.coinAdForbbidenIcon.activeSelf);
        Console.WriteLine("ShopPanelIngame: '{0}', '{1}', gem ad forbidden {2}, coin ad forbidden {3}", ShopPanelIngame.Instance.gemADText.text, ShopPanelIngame.Instance.coinADText.text,
            ShopPanelIngame.Instance.gemAdForbbidenIcon.activeSelf, ShopPanelIngame.Instance.coinAdForbbidenIcon.activeSelf);
        Transform button = Find("Signin Panel/Reward Board/Sign in Button");
        // Scene builds the rows "Week 0" and "Week 1"; the row read is 1 once ClaimedFirstWeek is
        // set, otherwise 0.
        int week = PlayerProgression.ClaimedFirstWeek ? 1 : 0;
        // The checks print as one character per day from 1 to 7, "x" for an active check and "."
        // otherwise, so two signed days give "xx.....".
        Console.WriteLine("SigninPanel: button disabled {0}, colour {1}, '{2}' shown, week {3} checks {4}, particles playing {5}",
            button.GetComponent<Button>().Disabled, button.FindChild("sprite object/sprite").GetComponent<SpriteRenderer>().color,
            button.FindChild("sprite object/signed_text").gameObject.activeSelf ? "signed_text" : "signin_text", week,
            string.Concat(Enumerable.Range(1, 7).Select(d => Find("Signin Panel/Reward Board/Week " + week + "/Day " + d + "/check").gameObject.activeSelf ? "x" : ".")),
            Object.FindObjectOfType<ParticleSystem>().isPlaying);
        Console.WriteLine("SigninPanel: day {0}, total {1}, next sign-in {2:yyyy-MM-dd HH:mm}, share board {3}, denied icon {4}; credits {5}, premium credits {6}, vehicles bought {7}",
            PlayerProgression.CurrentSigninDay, PlayerProgression.TotalSigninDay, PlayerProgression.NextSignRefreshTime, Find("Signin Panel/Share Board").gameObject.activeSelf,
            Find("Signin Panel/Share Board/Denied Icon").gameObject.activeSelf, PlayerProgression.Credits, PlayerProgression.PremiumCredits,
            PlayerProgression.Vehicles.Count(v => v.Bought));
        Console.WriteLine("Slidable: at {0}", Find("Slidable").localPosition);
        Console.WriteLine("SlideOut: destroyed {0}", Object.FindObjectOfType<SlideOut>() == null);
        Console.WriteLine("SplashFadeIn: colour {0}", Find("Splash").GetComponent<Renderer>().material.GetColor("_Color"));
        Console.WriteLine("Stars: top {0}, right {1}, bottom {2}, bottom icon '{3}', special delivery shown {4}", Shown("Stars/Slice Top"), Shown("Stars/Slice Right"),
            Shown("Stars/Slice Bottom"), Find("Stars/Slice Bottom/Icon").GetComponent<SpriteRenderer>().sprite.name, Find("Stars/Special Delivery Text").GetComponent<MeshRenderer>().enabled);
        Transform holder = Find("Stats Dialog/Achievements Container/Achievements Holder");
        // Child 0 of the holder is the "Header" that Scene adds first, so the range starts at 1
        // and takes childCount - 1 items; with only the header present the list is empty.
        Console.WriteLine("StatsDialog: achievements {0}", string.Join(", ", Enumerable.Range(1, holder.childCount - 1).Select(i => holder.GetChild(i))
            .Select(item => string.Format("{0} at y {1:F2}", item.GetComponent<AchievementItem>().AchievementType, item.localPosition.y))));
        // FindObjectOfType sees only components on active objects, so the stats container must be
        // active after this switch for the next line to find it.
        Object.FindObjectOfType<StatsDialog>().SwitchTab(Enums.StatsTab.Stats);
        StatsContainer stats = Object.FindObjectOfType<StatsContainer>();
        Console.WriteLine("StatsContainer: game time {0}, air time {1}, travelled {2}, front flips {3}, back flips {4}, deaths {5}", stats.OverallGameTime.text,
            stats.AirTime.text, stats.MetersTravelled.text, stats.FrontFlips.text, stats.BackFlips.text, stats.Deaths.text);
        Console.WriteLine("SuperDialog: background {0}, close button {1}, title {2}, notification enabled {3}", Shown("Super Dialog/Background"),
            Find("Super Dialog/Close Button").GetComponent<Collider2D>().enabled, Find("Super Dialog/Title").GetComponent<MeshRenderer>().enabled,
            Find("Super Dialog/Notification").GetComponent<NotificationAnimation>().enabled);
        // The text printed is whichever of the two is active.
        Transform signText = button.FindChild("sprite object/signed_text").gameObject.activeSelf ? button.FindChild("sprite object/signed_text") : button.FindChild("sprite object/signin_text");
        TextMesh specialDelivery = Find("Stars/Special Delivery Text").GetComponent<TextMesh>();
        Console.WriteLine("Translatable ({0}): '{1}', '{2}', '{3}' in font '{4}'", BellariaUtils.GetLanguageString(), signText.GetComponent<TextMesh>().text,
            specialDelivery.text, Find("Super Dialog/Title").GetComponent<TextMesh>().text, specialDelivery.font.name);
    }

    /// <summary>
    /// Paths are relative to the root "Scene", which GameObject.Find finds only while that root is
    /// active.
    /// </summary>
    private static Transform Find(string path)
    {
        return GameObject.Find("Scene").transform.FindChild(path);
    }

    /// <summary>
    /// Shown checks the SpriteRenderer's enabled flag, not whether the object is active.
    /// </summary>
    private static bool Shown(string path)
    {
        return Find(path).GetComponent<SpriteRenderer>().enabled;
    }
}
