/*
 * Checks player progression through the built scene: shop ad counters and rewards, the daily
 * sign-in streak, checkpoint stars, stats and saved data. Each test starts from the SceneTest
 * reset. It sets PlayerProgression fields before Scene.Build where start-up must see them, drives
 * the UI through ad callbacks, SendMessage clicks and Frames, and asserts on PlayerProgression and
 * on objects found under the "Scene" root. The reset puts every value-typed progression field at
 * its default, so ad counters start at 0 and refresh times at DateTime.MinValue, which is already
 * past when the scene builds.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class ProgressTests : SceneTest
{
    /// <summary>
    /// Both counters show 5/5 right after building because the past refresh time lets them refill.
    /// Each successful callback takes one from its own counter and grants its reward: 10 premium
    /// credits for a gem ad, 10000 credits for a coin ad.
    /// </summary>
    [Fact]
    public void ShopDialogShowsCountersAndAWatchedAdGrantsItsReward()
    {
        Scene.Build();
        ShopDialog shop = ShopDialog.Instance;
        Assert.Equal("Watch ad 5/5", shop.gemADText.text);
        shop.WatchGemADCallback(true);
        shop.WatchCoinADCallback(true);
        Assert.Equal("Watch ad 4/5", shop.gemADText.text);
        Assert.Equal("Watch ad 4/5", shop.coinADText.text);
        Assert.Equal(10, PlayerProgression.PremiumCredits);
        Assert.Equal(10000, PlayerProgression.Credits);
    }

    /// <summary>
    /// A failed coin ad is expected to make both shops write the same single error line and leave
    /// the counter at 5 and credits at 0.
    /// </summary>
    [Fact]
    public void AFailedCoinAdLeavesTheCounterAndLogsItsOwnError()
    {
        Scene.Build();
        StringWriter log = new StringWriter();
        // Console output is captured so the logged lines can be compared.
        Console.SetOut(log);
        ShopDialog.Instance.WatchCoinADCallback(false);
        ShopPanelIngame.Instance.WatchCoinADCallback(false);
        // Standard output is restored with AutoFlush before asserting, so later output does not go
        // into this StringWriter even when an assertion fails.
        Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true });
        // RemoveEmptyEntries drops the empty piece after the final newline, so exactly two lines
        // are expected.
        Assert.Equal(new[] { "WatchCoinADError", "WatchCoinADError" }, log.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
        Assert.Equal(5, PlayerProgression.CoinADTimes);
        Assert.Equal(0, PlayerProgression.Credits);
    }

    [Fact]
    public void ShopPanelIngameShowsCountersAndAWatchedAdGrantsItsReward()
    {
        Scene.Build();
        ShopPanelIngame.Instance.WatchGemADCallback(true);
        Assert.Equal("Watch ad 4/5", ShopPanelIngame.Instance.gemADText.text);
        Assert.Equal(10, PlayerProgression.PremiumCredits);
    }

    /// <summary>
    /// The notice shows on the first frame while ads can be watched. Once the coin counter alone is
    /// out, the notice hides and only the coin ad's forbidden icon shows; the gem icon follows once
    /// no ad is ready.
    /// </summary>
    [Fact]
    public void ForbiddenIconsAndNoticeShowWhenACounterIsOutOrNoAdIsReady()
    {
        Scene.Build();
        Frames(1);
        GameObject notice = Find("Shop Button/Notice").gameObject;
        Assert.True(notice.activeSelf);
        PlayerProgression.CoinADTimes = 0;
        // Fifty frames of 0.02 s give one simulated second for the scene's updates to pick up the
        // changed counter.
        Frames(50);
        Assert.False(notice.activeSelf);
        Assert.True(ShopDialog.Instance.coinAdForbbidenIcon.activeSelf);
        Assert.False(ShopDialog.Instance.gemAdForbbidenIcon.activeSelf);
        VkSDK.Instance.AdReady = false;
        Frames(50);
        Assert.True(ShopDialog.Instance.gemAdForbbidenIcon.activeSelf);
    }

    [Fact]
    public void AdCountersRefreshOnlyAfterTheirTime()
    {
        // A refresh time an hour ahead keeps the reset counters at 0 when the scene builds, so 0/5
        // shows. Once that time is past, Refresh refills the counters to 5 and moves the next
        // refresh to the coming midnight.
        PlayerProgression.NextADRefreshTime = DateTime.Now.AddHours(1);
        Scene.Build();
        Assert.Equal("Watch ad 0/5", ShopDialog.Instance.gemADText.text);
        PlayerProgression.NextADRefreshTime = DateTime.Now.AddSeconds(-1);
        ShopDialog.Instance.Refresh();
        Assert.Equal("Watch ad 5/5", ShopDialog.Instance.coinADText.text);
        Assert.Equal(DateTime.Today.AddDays(1), PlayerProgression.NextADRefreshTime);
    }

    /// <summary>
    /// The path is looked up afresh on each use, which matters after Engine.Clear and a rebuild.
    /// </summary>
    private static Transform SignButton { get { return Find("Signin Panel/Reward Board/Sign in Button"); } }

    /// <summary>
    /// The default refresh time allows a claim at once. Claiming day 1 is expected to give 10000
    /// credits, tick Day 1 of week 0, play the particles and disable and gray the button. It also
    /// sets the next sign-in to the coming midnight and stores the day in PlayerPrefs straight
    /// away.
    /// </summary>
    [Fact]
    public void SigninClaimGrantsTheDaysRewardAndWaitsForMidnight()
    {
        Scene.Build();
        Assert.True(SignButton.FindChild("sprite object/signin_text").gameObject.activeSelf);
        // The click is delivered as the OnMouseUpAsButton message.
        SignButton.gameObject.SendMessage("OnMouseUpAsButton");
        Assert.Equal(10000, PlayerProgression.Credits);
        Assert.Equal(1, PlayerProgression.CurrentSigninDay);
        Assert.True(Find("Signin Panel/Reward Board/Week 0/Day 1/check").gameObject.activeSelf);
        Assert.True(Object.FindObjectOfType<ParticleSystem>().isPlaying);
        Assert.True(SignButton.GetComponent<Button>().Disabled);
        Assert.Equal(Color.gray, SignButton.FindChild("sprite object/sprite").GetComponent<SpriteRenderer>().color);
        Assert.Equal(DateTime.Today.AddDays(1), PlayerProgression.NextSignRefreshTime);
        Assert.True(Find("Signin Panel/Share Board/Denied Icon").gameObject.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("CurrentSigninDay", 0));
    }

    [Fact]
    public void SigninClaimIsRefusedBeforeTheNextSigninTime()
    {
        // With the next sign-in an hour ahead, the button shows its signed text and a click
        // changes neither credits nor the day.
        PlayerProgression.NextSignRefreshTime = DateTime.Now.AddHours(1);
        Scene.Build();
        Assert.True(SignButton.FindChild("sprite object/signed_text").gameObject.activeSelf);
        SignButton.gameObject.SendMessage("OnMouseUpAsButton");
        Assert.Equal(0, PlayerProgression.Credits);
        Assert.Equal(0, PlayerProgression.CurrentSigninDay);
    }

    [Theory]
    [InlineData(48, 3, 0)]
    [InlineData(1, 7, 0)]
    [InlineData(1, 3, 3)]
    public void SigninStreakResetsAfterAMissedDayOrAFullWeek(int hoursAgo, int day, int expectedDay)
    {
        // Cases: a time 48 hours past is a missed day, so day 3 resets to 0. Day 7 is a finished
        // week and resets to 0 even one hour past. Day 3 one hour past keeps its streak at 3. The
        // Day 1 check shows only for a streak above 0.
        PlayerProgression.NextSignRefreshTime = DateTime.Now.AddHours(-hoursAgo);
        PlayerProgression.CurrentSigninDay = day;
        Scene.Build();
        Assert.Equal(expectedDay, PlayerProgression.CurrentSigninDay);
        Assert.Equal(expectedDay > 0, Find("Signin Panel/Reward Board/Week 0/Day 1/check").gameObject.activeSelf);
    }

    [Fact]
    public void TheSeventhDayOfWeek0GrantsTheCarAndLaterWeeksUseWeek1()
    {
        // Day 6 with a past refresh time makes this click the seventh day of week 0, which is
        // expected to buy vehicle 5 and set ClaimedFirstWeek.
        PlayerProgression.CurrentSigninDay = 6;
        PlayerProgression.NextSignRefreshTime = DateTime.Now.AddHours(-1);
        Scene.Build();
        SignButton.gameObject.SendMessage("OnMouseUpAsButton");
        Assert.True(PlayerProgression.Vehicles[5].Bought);
        Assert.True(PlayerProgression.ClaimedFirstWeek);

        // Engine.Clear rebuilds without the SceneTest reset, so the progress just earned carries
        // over. Only the refresh time, moved to midnight by the claim, is put back in the past.
        Engine.Clear();
        PlayerProgression.NextSignRefreshTime = DateTime.Now.AddHours(-1);
        Scene.Build();
        // The finished week resets the day to 0, and with the first week claimed the board shows
        // week 1 instead of week 0. Credits total 20000 after the week 1 day 1 claim.
        Assert.Equal(0, PlayerProgression.CurrentSigninDay);
        Assert.False(Find("Signin Panel/Reward Board/Week 0/Day 1").gameObject.activeSelf);
        Assert.True(Find("Signin Panel/Reward Board/Week 1/Day 1").gameObject.activeSelf);
        SignButton.gameObject.SendMessage("OnMouseUpAsButton");
        Assert.Equal(20000, PlayerProgression.Credits);
    }

    [Fact]
    public void ShareBoardShowsWithAdsAndItsIconFollowsTheAdState()
    {
        // The share board's denied icon stays hidden while an ad is ready and shows a second after
        // AdReady turns false. With OpenAd false, the board itself is inactive once the scene is
        // built again.
        Scene.Build();
        Frames(1);
        Assert.False(Find("Signin Panel/Share Board/Denied Icon").gameObject.activeSelf);
        VkSDK.Instance.AdReady = false;
        Frames(50);
        Assert.True(Find("Signin Panel/Share Board/Denied Icon").gameObject.activeSelf);
        VkSDK.OpenAd = false;
        Engine.Clear();
        Scene.Build();
        Assert.False(Find("Signin Panel/Share Board").gameObject.activeSelf);
    }

    [Fact]
    public void StarsShowTheCheckpointObjectivesAndSetStarUpdatesOne()
    {
        // With Initialized set before building, the checkpoint's objectives are expected to show
        // only the top slice, with the ball sack icon at the bottom and the delivery caption
        // visible. SetStar with a done FastTime then lights the right slice.
        PlayerProgression.Initialized = true;
        Scene.Build();
        Frames(1);
        Func<string, bool> shown = slice => Find("Stars/" + slice).GetComponent<SpriteRenderer>().enabled;
        Assert.Equal(new[] { true, false, false }, new[] { shown("Slice Top"), shown("Slice Right"), shown("Slice Bottom") });
        Assert.Same(UIManagerGame.instance.BallSackIcon, Find("Stars/Slice Bottom/Icon").GetComponent<SpriteRenderer>().sprite);
        Assert.True(Find("Stars/Special Delivery Text").GetComponent<MeshRenderer>().enabled);
        Stars.instance.SetStar(new FastTime { Done = true });
        Assert.True(shown("Slice Right"));
    }

    [Fact]
    public void ANoDamageObjectiveUsesItsIconWithoutTheCaption()
    {
        PlayerProgression.Initialized = true;
        Scene.Build();
        // The third objective is replaced after building but before the first frame, and the
        // change still shows: a done NoDamage gives the bottom slice its own icon and hides the
        // delivery caption.
        GameInfo.CurrentCheckpointData.Objectives[2] = new NoDamage { Done = true };
        Frames(1);
        Assert.True(Find("Stars/Slice Bottom").GetComponent<SpriteRenderer>().enabled);
        Assert.Same(UIManagerGame.instance.NoDamageIcon, Find("Stars/Slice Bottom/Icon").GetComponent<SpriteRenderer>().sprite);
        Assert.False(Find("Stars/Special Delivery Text").GetComponent<MeshRenderer>().enabled);
    }

    [Fact]
    public void StatsContainerShowsThePlayersStats()
    {
        // 3725 seconds is expected as 1h 02m 05s (3600 + 2 × 60 + 5), 12.5 meters as "12.50 m"
        // with two decimals, and deaths as a plain number.
        PlayerProgression.Stats.OverallGametime = 3725;
        PlayerProgression.Stats.MetersTravelled = 12.5f;
        PlayerProgression.Stats.Deaths = 2;
        Scene.Build();
        // The default tab leaves the stats container inactive, so the stats tab is chosen first.
        Object.FindObjectOfType<StatsDialog>().SwitchTab(Enums.StatsTab.Stats);
        StatsContainer stats = Object.FindObjectOfType<StatsContainer>();
        Assert.Equal(new[] { "1h 02m 05s", "12.50 m", "2" }, new[] { stats.OverallGameTime.text, stats.MetersTravelled.text, stats.Deaths.text });
    }

    [Fact]
    public void StatsDialogListsUnclaimedAchievementsFirst()
    {
        AchievementManager.Achievements[3].LevelsCompleted = 1;
        Scene.Build();
        GameObject dialog = Object.FindObjectOfType<StatsDialog>().gameObject;
        // After reactivation the holder is expected to hold seven items, with FrontFlips second
        // and OverallGametime third at local y -2.39, and the stats container left inactive.
        dialog.SetActive(false);
        dialog.SetActive(true);
        Transform holder = Find("Stats Dialog/Achievements Container/Achievements Holder");
        Assert.Equal(7, holder.childCount);
        Assert.Equal(Enums.AchievementType.FrontFlips, holder.GetChild(1).GetComponent<AchievementItem>().AchievementType);
        Assert.Equal(Enums.AchievementType.OverallGametime, holder.GetChild(2).GetComponent<AchievementItem>().AchievementType);
        // Compared to three decimal places to absorb float error.
        Assert.Equal(-2.39f, holder.GetChild(2).localPosition.y, 3);
        Assert.False(Find("Stats Dialog/Stats Container").gameObject.activeSelf);
    }

    [Fact]
    public void SavedProgressIsReadBackByLoadPlayerData()
    {
        // The values are saved, overwritten with others, then loaded. Loading is expected to
        // restore each one and set Initialized.
        PlayerProgression.Credits = 123;
        PlayerProgression.CurrentSigninDay = 4;
        PlayerProgression.Vehicles[5].Bought = true;
        PlayerProgression.NextSignRefreshTime = new DateTime(2030, 1, 2);
        BellariaUtils.SavePlayerData();
        PlayerProgression.Credits = PlayerProgression.CurrentSigninDay = 0;
        PlayerProgression.Vehicles[5].Bought = false;
        PlayerProgression.NextSignRefreshTime = DateTime.MinValue;
        BellariaUtils.LoadPlayerData();
        Assert.Equal(new object[] { 123, 4, true, new DateTime(2030, 1, 2), true }, new object[] { PlayerProgression.Credits, PlayerProgression.CurrentSigninDay,
            PlayerProgression.Vehicles[5].Bought, PlayerProgression.NextSignRefreshTime, PlayerProgression.Initialized });
    }
}
