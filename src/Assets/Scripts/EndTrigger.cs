/*
 * When something enters the finish trigger, this marks the level complete, shows the level number
 * and the end time, and writes that time into GlobalControl. The slot it writes to is a static
 * index that advances once per completion and carries over from scene to scene.
 */
using UnityEngine;

public class EndTrigger : MonoBehaviour
{
    public GameManager gameManager;
    public DisplayLevelNumber levelText;
    public Timer timer;

    private static int currentLevel = 0;

    void OnTriggerEnter()
    {
        // Returning early after a failure or completion stops a second entry from writing the next
        // slot.
        if (gameManager.gameHasEnded || gameManager.levelComplete)
        {
            return;
        }
        CompleteLevel();
        DisplayLevelNumber();
        DisplayEndTime();
        StoreEndTimeInGlobalControl();
    }

    void CompleteLevel()
    {
        gameManager.CompleteLevel();
    }

    void DisplayLevelNumber()
    {
        levelText.DisplayLvlNumber();
    }

    void DisplayEndTime()
    {
        timer.DisplayTimeWhenLevelComplete();
    }

    void StoreEndTimeInGlobalControl()
    {
        GlobalControl.instance.levelsString[currentLevel] = timer.LevelCompleteTimeString();
        GlobalControl.instance.levelsDouble[currentLevel] = timer.LevelCompleteTimeDouble();
        currentLevel++;
    }
}
