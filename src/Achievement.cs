using System;
using System.Collections.Generic;
using System.Linq;

public class Achievement
{
    public Enums.AchievementType AchievementType;
    // Levels reached, and levels whose reward has been taken.
    public int LevelsCompleted;
    public int LevelsReclaimed;
}

public static class AchievementManager
{
    // One achievement per type.
    public static List<Achievement> Achievements = Enum.GetValues(typeof(Enums.AchievementType)).Cast<Enums.AchievementType>()
        .Select(type => new Achievement { AchievementType = type }).ToList();
}
