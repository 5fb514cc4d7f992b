/*
 * Tracks whether the level was failed or completed. A failure shows the failed text and reloads
 * the current scene after restartDelay seconds, while a completion turns on the level-complete UI.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    public DisplayLevelFailedText levelFailedText;
    public GameObject levelCompleteUI;

    [HideInInspector]
    public bool gameHasEnded = false;

    [HideInInspector]
    public bool levelComplete = false;

    [Range(0f, 10f)]
    public float restartDelay;

    public void CompleteLevel()
    {
        CompleteLevelAndDisplayLevelCompleteText();
    }

    public void EndGame()
    {
        EndGameAndDisplayEndTextAndRestartLevel();
    }

    void Restart()
    {
        RestartScene();
    }

    void CompleteLevelAndDisplayLevelCompleteText()
    {
        if (!levelComplete)
        {
            levelComplete = true;
            levelCompleteUI.SetActive(true);
        }
    }

    void EndGameAndDisplayEndTextAndRestartLevel()
    {
        // A failure reported after completion is ignored, and repeated calls schedule only one
        // restart.
        if (gameHasEnded == false && levelComplete == false)
        {
            gameHasEnded = true;
            levelFailedText.DisplayTextWhenLevelFailed();
            // Invoke finds Restart by its name, so renaming that method stops the reload. The
            // reloaded scene brings fresh instances, which resets both flags.
            Invoke("Restart", restartDelay);
        }
    }

    void RestartScene()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
}
