/*
 * Resets the shared static game state before each test and offers frame stepping and lookups in
 * the scene. Because that state is shared, the assembly runs its tests one at a time.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty engine, new progress and an English 1024x768 screen, and builds
// the start's own scene when it calls Scene.Build().
public abstract class SceneTest
{
    protected SceneTest()
    {
        Engine.Clear();
        foreach (Type type in new[] { typeof(PlayerProgression), typeof(GameInfo) })
        {
            // Every public static value-typed field on PlayerProgression and GameInfo goes back to
            // its default, such as 0, false or DateTime.MinValue. Reference-typed fields are kept
            // and reset by hand below.
            foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public).Where(f => f.FieldType.IsValueType))
                field.SetValue(null, Activator.CreateInstance(field.FieldType));
        }
        foreach (Vehicle vehicle in PlayerProgression.Vehicles) vehicle.Bought = false;
        PlayerProgression.Stats = new PlayerStats();
        foreach (Achievement achievement in AchievementManager.Achievements) achievement.LevelsCompleted = achievement.LevelsReclaimed = 0;
        CultureInfo.CurrentCulture = CultureInfo.CurrentUICulture = new CultureInfo("en-US");
        Screen.SetResolution(1024, 768, true);
        VkSDK.OpenAd = VkSDK.Instance.AdReady = true;
        Translatable.Init();
    }

    protected static void Frames(int count)
    {
        // Each frame is a 0.02 s step, so 50 frames make one simulated second.
        for (int i = 0; i < count; i++) Engine.Step(0.02f);
    }

    protected static Transform Find(string path)
    {
        return GameObject.Find("Scene").transform.FindChild(path);
    }
}
