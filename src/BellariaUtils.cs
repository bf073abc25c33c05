/*
 * BellariaUtils turns seconds into an hours-minutes-seconds string, picks a language code, and
 * adds to either currency. It also saves and loads PlayerProgression through PlayerPrefs, using
 * the same keys in both directions. Times are stored as tick strings.
 */
using UnityEngine;
using System;
using System.Globalization;

public static class BellariaUtils
{
    /// <summary>
    /// 3725 seconds give "1h 02m 05s".
    /// </summary>
    public static string GetClockFormat(float seconds, Enums.ClockFormat format)
    {
        TimeSpan time = TimeSpan.FromSeconds(seconds);
        // Hours come from TotalHours cast to int, so they do not wrap at a day: 90000 seconds give
        // "25h 00m 00s".
        return string.Format("{0}h {1:00}m {2:00}s", (int)time.TotalHours, time.Minutes, time.Seconds);
    }

    public static string GetLanguageString()
    {
        // Only Russian maps to "ru"; every other system language gives "en".
        return Application.systemLanguage == SystemLanguage.Russian ? "ru" : "en";
    }

    public static void AddCredits(int amount)
    {
        // The amount is added unchecked, so a negative amount subtracts.
        PlayerProgression.Credits += amount;
    }

    public static void AddPremiumCredits(int amount)
    {
        PlayerProgression.PremiumCredits += amount;
    }

    public static void SavePlayerData()
    {
        // These keys, spelled as they stand, must match those in LoadPlayerData; renaming one on
        // only one side loses that saved value.
        PlayerPrefs.SetInt("Credits", PlayerProgression.Credits);
        PlayerPrefs.SetInt("PremiumCredits", PlayerProgression.PremiumCredits);
        PlayerPrefs.SetInt("Fuel", PlayerProgression.Fuel);
        // One key per index, "Vehicle0" to "Vehicle5" for six vehicles, so the order of
        // PlayerProgression.Vehicles is part of the saved data.
        for (int i = 0; i < PlayerProgression.Vehicles.Length; i++)
        {
            PlayerPrefs.SetInt("Vehicle" + i, PlayerProgression.Vehicles[i].Bought ? 1 : 0);
        }
        PlayerPrefs.SetInt("ClamiedFirstWeak", PlayerProgression.ClaimedFirstWeek ? 1 : 0);
        PlayerPrefs.SetInt("CurrentSigninDay", PlayerProgression.CurrentSigninDay);
        PlayerPrefs.SetInt("TotalSigninDay", PlayerProgression.TotalSigninDay);
        SetTime("NextSignRefreshTime", PlayerProgression.NextSignRefreshTime);
        PlayerPrefs.SetInt("GemADTimes", PlayerProgression.GemADTimes);
        PlayerPrefs.SetInt("CoinADTimes", PlayerProgression.CoinADTimes);
        SetTime("NextADRefreshTime", PlayerProgression.NextADRefreshTime);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Reads back what SavePlayerData stored; a missing key keeps the current value.
    /// </summary>
    public static void LoadPlayerData()
    {
        PlayerProgression.Credits = PlayerPrefs.GetInt("Credits", PlayerProgression.Credits);
        PlayerProgression.PremiumCredits = PlayerPrefs.GetInt("PremiumCredits", PlayerProgression.PremiumCredits);
        PlayerProgression.Fuel = PlayerPrefs.GetInt("Fuel", PlayerProgression.Fuel);
        for (int i = 0; i < PlayerProgression.Vehicles.Length; i++)
        {
            // Any stored value other than 1 counts as not bought.
            PlayerProgression.Vehicles[i].Bought = PlayerPrefs.GetInt("Vehicle" + i, PlayerProgression.Vehicles[i].Bought ? 1 : 0) == 1;
        }
        PlayerProgression.ClaimedFirstWeek = PlayerPrefs.GetInt("ClamiedFirstWeak", PlayerProgression.ClaimedFirstWeek ? 1 : 0) == 1;
        PlayerProgression.CurrentSigninDay = PlayerPrefs.GetInt("CurrentSigninDay", PlayerProgression.CurrentSigninDay);
        PlayerProgression.TotalSigninDay = PlayerPrefs.GetInt("TotalSigninDay", PlayerProgression.TotalSigninDay);
        PlayerProgression.NextSignRefreshTime = GetTime("NextSignRefreshTime", PlayerProgression.NextSignRefreshTime);
        PlayerProgression.GemADTimes = PlayerPrefs.GetInt("GemADTimes", PlayerProgression.GemADTimes);
        PlayerProgression.CoinADTimes = PlayerPrefs.GetInt("CoinADTimes", PlayerProgression.CoinADTimes);
        PlayerProgression.NextADRefreshTime = GetTime("NextADRefreshTime", PlayerProgression.NextADRefreshTime);
        // Set only after every value has been read.
        PlayerProgression.Initialized = true;
    }

    private static void SetTime(string key, DateTime time)
    {
        // The ticks are written as an invariant-culture string because PlayerPrefs holds int,
        // float or string, and the tick count is far beyond the int range.
        PlayerPrefs.SetString(key, time.Ticks.ToString(CultureInfo.InvariantCulture));
    }

    private static DateTime GetTime(string key, DateTime defaultTime)
    {
        // The default is encoded the same way, so long.Parse always gets ticks. The DateTime comes
        // back with Unspecified kind, and a stored value that is not a number makes long.Parse
        // throw.
        return new DateTime(long.Parse(PlayerPrefs.GetString(key, defaultTime.Ticks.ToString(CultureInfo.InvariantCulture)), CultureInfo.InvariantCulture));
    }
}
