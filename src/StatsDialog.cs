/*
 * Switches a statistics dialog between its achievements and stats containers and builds the
 * achievement list. On enable it shows the tab stored in activeTab and, for the achievements tab,
 * rebuilds the list. SwitchTab only toggles the containers; it does not change activeTab or
 * rebuild. The list puts achievements with unclaimed levels first, then the rest, stacked downward
 * by 2.2 units each.
 */
using UnityEngine;
using System.Collections.Generic;

public class StatsDialog : MonoBehaviour {

    public GameObject TabContainer;

    public GameObject AchievementsContainer;

    public GameObject StatsContainer;

    private Enums.StatsTab activeTab;

    public AchievementItem achievementItemPrototype;

    void OnEnable() {
        switch (activeTab) { 
            case Enums.StatsTab.Achievements:
                AchievementsContainer.SetActive(true);
                this.StatsContainer.SetActive(false);
                this.CreateAchievemnts();
                break;
            case Enums.StatsTab.Stats:
                this.StatsContainer.SetActive(true);
                AchievementsContainer.SetActive(false);
                break;

        }
    }

    public void SwitchTab(Enums.StatsTab tab) { 
        switch (tab) {
            case Enums.StatsTab.Achievements:
                AchievementsContainer.SetActive(true);
                this.StatsContainer.SetActive(false);
            break;
            case Enums.StatsTab.Stats:
                this.StatsContainer.SetActive(true);
                AchievementsContainer.SetActive(false);
                break;
        }
    }

    public void CreateAchievemnts() {

        Transform AchievementsHolder = this.transform.FindChild("Achievements Container/Achievements Holder");
        int transformCount = AchievementsHolder.childCount;
        // Child 0 is kept. Each pass removes whatever is at index 1. Clearing the parent first
        // matters because Destroy is deferred to the end of the frame. Without it, GetChild(1)
        // would return the same object again, and childCount would stay high for the positions
        // below. Example: 4 children give 3 passes, leaving only child 0.
        for (int m = 1; m < transformCount; m++)
        {
            Transform achievementItemTransform = AchievementsHolder.GetChild(1);
            achievementItemTransform.parent = null;
            Destroy(achievementItemTransform.gameObject);
        }
        List<Achievement> finishedAchievements = new List<Achievement>();
        foreach (Achievement achievement in AchievementManager.Achievements)
        {
            // More completed than reclaimed levels means something is left to claim, so these
            // items go to the top. The rest are collected and appended after them.
            if (achievement.LevelsReclaimed < achievement.LevelsCompleted)
            {
                AchievementItem achievementItem = (AchievementItem)Instantiate(achievementItemPrototype);
                achievementItem.Achievement = achievement;
                achievementItem.AchievementType = achievement.AchievementType;
                achievementItem.transform.parent = AchievementsHolder;
                achievementItem.gameObject.SetActive(true);
                // childCount already includes the new item, so the n-th item added sits at y =
                // -0.19 - 2.2*(n-1): the first at -0.19, the second at -2.39.
                achievementItem.transform.localPosition = new Vector3(0.05f, -0.19f - (2.2f * (AchievementsHolder.childCount - 2)), -0.1f);
            }
            else
                finishedAchievements.Add(achievement);
        }

        foreach (Achievement achievement in finishedAchievements)
        {
            AchievementItem achievementItem = (AchievementItem)Instantiate(achievementItemPrototype);
            achievementItem.Achievement = achievement;
            achievementItem.AchievementType = achievement.AchievementType;
            achievementItem.transform.parent = AchievementsHolder;
            achievementItem.gameObject.SetActive(true);
            achievementItem.transform.localPosition = new Vector3(0.05f, -0.19f - (2.2f * (AchievementsHolder.childCount - 2)), -0.1f);
        }
    }

}
