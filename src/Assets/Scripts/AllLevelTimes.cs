/*
 * Fills the results labels: each level's stored time string is appended to its label, and the
 * stored per-level values are summed into a total. Both steps run once in Start and read
 * GlobalControl.instance.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class AllLevelTimes : MonoBehaviour
{
    public Text level1Time, level2Time, level3Time, level4Time, total;

    void Start()
    {
        DisplayEndTimeOfEachLevel();
        CalculateAndDisplayTotalTimeForAllLevels();
    }

    void DisplayEndTimeOfEachLevel()
    {
        level1Time.text += GlobalControl.instance.levelsString[0];
        level2Time.text += GlobalControl.instance.levelsString[1];
        level3Time.text += GlobalControl.instance.levelsString[2];
        level4Time.text += GlobalControl.instance.levelsString[3];
    }

    void CalculateAndDisplayTotalTimeForAllLevels()
    {
        double totalTime = 0;

        for (int i = 0; i < GlobalControl.instance.levelsDouble.Length; i++)
        {
            totalTime = totalTime + GlobalControl.instance.levelsDouble[i];
        }

        // The summed values are hundredths of a second, so rounding and multiplying by 10 gives
        // milliseconds; for example, 1234 becomes 12340 ms and is shown as 00:12:34.
        total.text += TimeSpan.FromMilliseconds(Math.Round(totalTime) * 10).ToString(@"mm\:ss\:ff");
    }
}
