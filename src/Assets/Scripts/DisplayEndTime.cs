/*
 * Appends the timer's recorded level-completion time to a UI label when called.
 */
using UnityEngine;
using UnityEngine.UI;

public class DisplayEndTime : MonoBehaviour
{
    public Text timeText;
    public Timer timer;

    public void DisplayTimeWhenLevelComplete()
    {
        timeText.text += timer.LevelCompleteTimeString();
    }
}
