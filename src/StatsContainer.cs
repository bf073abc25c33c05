/*
 * Fills the stats texts from PlayerProgression.Stats each time the panel is enabled. Values are
 * current when it opens but do not change while it stays open.
 */
using UnityEngine;

public class StatsContainer : MonoBehaviour {

    public TextMesh OverallGameTime;

    public TextMesh AirTime;

    public TextMesh MetersTravelled;

    public TextMesh FrontFlips;

    public TextMesh BackFlips;

    public TextMesh Deaths;

    void OnEnable() {
        OverallGameTime.text = BellariaUtils.GetClockFormat(PlayerProgression.Stats.OverallGametime,Enums.ClockFormat.Casual);
        AirTime.text = BellariaUtils.GetClockFormat(PlayerProgression.Stats.AirTime,Enums.ClockFormat.Casual);
        // Formats with two decimals and a unit, e.g. 1234.5 gives "1234.50 m". The current culture
        // is used, so the decimal separator follows the device locale.
        MetersTravelled.text = PlayerProgression.Stats.MetersTravelled.ToString("0.00") + " m";
        FrontFlips.text = PlayerProgression.Stats.FrontFlips.ToString();
        BackFlips.text = PlayerProgression.Stats.BackFlips.ToString();
        Deaths.text = PlayerProgression.Stats.Deaths.ToString();
    }
}
