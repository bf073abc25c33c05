/*
 * Static game-wide state: booster and spring counts, tutorial and endless flags, and the current
 * checkpoint's objectives.
 */
using System.Collections.Generic;

public static class GameInfo
{
    public static int BoostCount;
    public static int SpringCount;
    public static bool Tutorial;
    public static bool EndlessLevel;
    public static CheckpointData CurrentCheckpointData;
}

public class CheckpointData
{
    public List<Objective> Objectives = new List<Objective>();
}
