/*
 * PlayerProgression holds the player's progress in static fields shared by every script:
 * currencies and fuel, six vehicles with a bought flag, driving stats, sign-in progress and daily
 * ad counters. BellariaUtils saves and loads most of it, but Stats, NextShareRewardRefreshTime and
 * Initialized are not among the saved fields.
 */
using System;
using System.Linq;

public static class PlayerProgression
{
    public static bool Initialized;

    public static int Credits;
    public static int PremiumCredits;
    public static int Fuel;
    public static Vehicle[] Vehicles = Enumerable.Range(0, 6).Select(i => new Vehicle()).ToArray();
    public static PlayerStats Stats = new PlayerStats();

    public static bool ClaimedFirstWeek;
    public static int CurrentSigninDay;
    public static int TotalSigninDay;
    public static DateTime NextSignRefreshTime;
    public static DateTime NextShareRewardRefreshTime;

    public static int GemADTimes;
    public static int CoinADTimes;
    public static DateTime NextADRefreshTime;
}

public class Vehicle
{
    public bool Bought;
}

public class PlayerStats
{
    // Times are in seconds.
    public float OverallGametime;
    public float AirTime;
    public float MetersTravelled;
    public int FrontFlips;
    public int BackFlips;
    public int Deaths;
}
