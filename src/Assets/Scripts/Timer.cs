/*
 * Counts level time from the player's first move: until that move, decreaseTimer follows the
 * current time, so the elapsed time starts near zero. While the level is running, each frame
 * updates the on-screen timer and the saved completion values. When the game ends or the level
 * completes, they stop at the reading from the last running frame.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour
{
    public Text timerText;
    public Text endTimeText;
    public PlayerMovement player;
    public GameManager gameManager;

    private double decreaseTimer;

    [HideInInspector]
    public string levelCompleteTimeString;
    [HideInInspector]
    public double levelCompleteTimeDouble;

    void Update()
    {
        if (!player.startedMoving)
        {
            HowMuchToDecreaseTimerUntilFirstMovement();
        }

        if (player.startedMoving == true && gameManager.gameHasEnded == false && gameManager.levelComplete == false)
        {
            ShowTimer();
            SaveTimeWhenLevelComplete();
        }
    }

    void HowMuchToDecreaseTimerUntilFirstMovement()
    {
        // Truncated to hundredths, so 3.4567 s becomes 3.45.
        decreaseTimer = Math.Truncate(Time.time * 100d) / 100;
    }

    void ShowTimer()
    {
        double seconds = Math.Truncate((Time.time - decreaseTimer) * 100) / 100;
        timerText.text = TimeSpan.FromMilliseconds(Math.Round(seconds * 1000)).ToString(@"mm\:ss\:ff");
    }

    void SaveTimeWhenLevelComplete()
    {
        double seconds = Math.Truncate((Time.time - decreaseTimer) * 100) / 100;
        levelCompleteTimeString = TimeSpan.FromMilliseconds(Math.Round(seconds * 1000)).ToString(@"mm\:ss\:ff");
        // Stored in hundredths of a second, so 12.34 s becomes about 1234; AllLevelTimes adds
        // these up and rounds the sum.
        levelCompleteTimeDouble = seconds * 100;
    }

    public string LevelCompleteTimeString()
    {
        return levelCompleteTimeString;
    }

    public double LevelCompleteTimeDouble()
    {
        return levelCompleteTimeDouble;
    }

    public void DisplayTimeWhenLevelComplete()
    {
        endTimeText.text += levelCompleteTimeString;
    }
}
