/*
 * A component tying a list item to an achievement and its type.
 */
using UnityEngine;

public class AchievementItem : MonoBehaviour {

    public Achievement Achievement;
    public Enums.AchievementType AchievementType;
}
