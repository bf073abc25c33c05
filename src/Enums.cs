public static class Enums
{
    public enum Reward { Booster, Spring, Gas, Credits, PremiumCredits, Car }

    public enum Direction { Left, Right, Down, Up }

    // Achievements comes first, so a dialog that has not picked a tab opens the achievement list.
    public enum StatsTab { Achievements, Stats }

    public enum ClockFormat { Casual }

    public enum AchievementType { OverallGametime, AirTime, MetersTravelled, FrontFlips, BackFlips, Deaths }
}
