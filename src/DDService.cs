using System;

public static class DDService
{
    // How many ads of each kind can be watched between two refreshes.
    public const int ADLimit = 5;

    /// <summary>
    /// Puts both ad counters back to the limit once their refresh time has passed. The next
    /// refresh is at local midnight.
    /// </summary>
    public static void TryRefreshADTime()
    {
        if (DateTime.Now > PlayerProgression.NextADRefreshTime)
        {
            PlayerProgression.GemADTimes = ADLimit;
            PlayerProgression.CoinADTimes = ADLimit;
            PlayerProgression.NextADRefreshTime = DateTime.Today.AddDays(1);
            BellariaUtils.SavePlayerData();
        }
    }

    // A watched ad grants the first sign-in day's amount of its kind.
    public static void OnGemWatchADSuccess()
    {
        PlayerProgression.GemADTimes--;
        BellariaUtils.AddPremiumCredits(10);
        BellariaUtils.SavePlayerData();
    }

    public static void OnCoinWatchADSuccess()
    {
        PlayerProgression.CoinADTimes--;
        BellariaUtils.AddCredits(10000);
        BellariaUtils.SavePlayerData();
    }
}
