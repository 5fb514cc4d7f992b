// The game's start: builds each scene's objects as Unity would from its scene files, and plays typed keys.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// One array per level, in build order, holding pairs of obstacle x then z that BuildLevel
    /// reads two at a time; the first array puts obstacles at (0, 30), (-4, 55) and (3, 80).
    /// </summary>
    static readonly float[][] obstaclesOfEachLevel =
    {
        new float[] { 0, 30, -4, 55, 3, 80 },
        new float[] { -2, 25, 3, 45, -5, 65, 1, 85 },
        new float[] { 0, 20, -6, 40, 4, 40, -2, 60, 2, 80 },
        new float[] { 3, 20, -3, 35, 0, 50, 4, 65, -5, 75, -1, 90 }
    };

    public static void Main()
    {
        // Quitting ends the process, which stops the read loop below.
        Application.quitting += () => System.Environment.Exit(0);
        LoadFirstScene();
        string line;
        while ((line = System.Console.ReadLine()) != null)
        {
            System.Console.WriteLine(PlayLineOfKeys(line));
        }
    }

    public static void LoadFirstScene()
    {
        foreach (float[] obstacles in obstaclesOfEachLevel)
        {
            // Count is read before Add, so the levels are named Level01 to Level04; each closure
            // keeps its own array because a foreach variable is new on every pass.
            SceneManager.scenesInBuildOrder.Add(("Level0" + (SceneManager.scenesInBuildOrder.Count + 1), () => BuildLevel(obstacles)));
        }
        SceneManager.scenesInBuildOrder.Add(("Results", BuildResults));
        SceneManager.LoadScene(0);
    }

    public static string PlayLineOfKeys(string line)
    {
        // The appended " 1" makes one frame the default: "w" splits into w and 1, while "w 10"
        // gives w, 10 and 1, and the last word is ignored.
        string[] keysAndFrames = (line + " 1").Split(' ');
        if (line == "next")
        {
            // Only objects on active GameObjects are found, so this does nothing until the
            // level-complete object is shown.
            Object.FindObjectOfType<LoadNextLevel>()?.LoadNextLvl();
        }
        if (line == "quit")
        {
            // ExitGame is added only in the Results scene, so "quit" does nothing in a level apart
            // from the frame it plays.
            Object.FindObjectOfType<ExitGame>()?.Quit();
        }
        Input.heldKeys = keysAndFrames[0];
        // A count that is not an integer makes int.Parse throw.
        Engine.PlayFrames(int.Parse(keysAndFrames[1]));
        // With no player, as in Results, the position adds nothing and leaves a trailing space.
        string screen = SceneManager.GetActiveScene().name + " " + Object.FindObjectOfType<PlayerMovement>()?.transform.position;
        // Texts come in the order of the loaded objects and then of their components, so a fresh
        // Level01 shows only its timer text: the failure text is disabled and the level-complete
        // object inactive.
        foreach (Text text in Object.FindObjectsOfType<Text>().Where(text => text.enabled))
        {
            screen += "\n" + text.text;
        }
        return screen;
    }

    static void BuildLevel(float[] obstacles)
    {
        GlobalControl globalControl = new GameObject().AddComponent<GlobalControl>();
        (globalControl.levelsString, globalControl.levelsDouble) = (new string[4], new double[4]);

        GameObject hud = new GameObject();
        Timer timer = hud.AddComponent<Timer>();
        timer.timerText = AddText(hud, "00:00:00");
        DisplayLevelFailedText levelFailedText = hud.AddComponent<DisplayLevelFailedText>();
        levelFailedText.levelFailedText = AddText(hud, "Level failed");
        levelFailedText.levelFailedText.enabled = false;

        GameObject levelComplete = new GameObject();
        DisplayLevelNumber levelNumber = levelComplete.AddComponent<DisplayLevelNumber>();
        levelNumber.levelText = AddText(levelComplete, "Level ");
        timer.endTimeText = AddText(levelComplete, "Time ");
        levelComplete.AddComponent<LoadNextLevel>();
        // Inactive, so its texts stay off the screen and "next" cannot find LoadNextLevel.
        levelComplete.SetActive(false);

        timer.gameManager = new GameObject().AddComponent<GameManager>();
        timer.gameManager.levelFailedText = levelFailedText;
        timer.gameManager.levelCompleteUI = levelComplete;
        timer.gameManager.restartDelay = 1;

        GameObject player = new GameObject();
        // At y 1 the player's unit box already touches the ground box (centre y 0, height 1): |1 -
        // 0| equals (1 + 1) / 2, and Overlaps counts equality.
        player.transform.position = new Vector3(0, 1, 0);
        // Needed before the body first moves, since the physics uses the first Collider on the
        // body's object.
        player.AddComponent<Collider>();
        timer.player = player.AddComponent<PlayerMovement>();
        timer.player.rb = player.AddComponent<Rigidbody>();
        timer.player.zForce = 500;
        timer.player.xForce = 25;
        player.AddComponent<PlayerCollision>().movement = timer.player;

        FollowPlayer camera = new GameObject().AddComponent<FollowPlayer>();
        camera.player = player.transform;
        camera.offset = new Vector3(0, 2, -5);

        // Ground spanning x -8 to 8 and z -5 to 105.
        AddBox(0, 0, 50, 16, 110);
        for (int i = 0; i < obstacles.Length; i += 2)
        {
            // Obstacles are 2 wide and 1 long at the player's height; (0, 30) covers x -1 to 1 and
            // z 29.5 to 30.5.
            AddBox(obstacles[i], 1, obstacles[i + 1], 2, 1).gameObject.tag = "Obstacle";
        }
        Collider end = AddBox(0, 1, 100, 16, 1);
        // As a trigger it sends OnTriggerEnter and, unlike a solid box, leaves the player's
        // velocity unchanged.
        end.isTrigger = true;
        EndTrigger endTrigger = end.gameObject.AddComponent<EndTrigger>();
        endTrigger.gameManager = timer.gameManager;
        endTrigger.levelText = levelNumber;
        endTrigger.timer = timer;
    }

    static void BuildResults()
    {
        GameObject results = new GameObject();
        AllLevelTimes allLevelTimes = results.AddComponent<AllLevelTimes>();
        allLevelTimes.level1Time = AddText(results, "Level 1: ");
        allLevelTimes.level2Time = AddText(results, "Level 2: ");
        allLevelTimes.level3Time = AddText(results, "Level 3: ");
        allLevelTimes.level4Time = AddText(results, "Level 4: ");
        allLevelTimes.total = AddText(results, "Total: ");
        results.AddComponent<ExitGame>();
    }

    static Text AddText(GameObject gameObject, string text)
    {
        Text added = gameObject.AddComponent<Text>();
        added.text = text;
        return added;
    }

    static Collider AddBox(float x, float y, float z, float width, float length)
    {
        Collider box = new GameObject().AddComponent<Collider>();
        box.transform.position = new Vector3(x, y, z);
        box.size = new Vector3(width, 1, length);
        return box;
    }
}
