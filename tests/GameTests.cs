/*
 * Drives the game through Program's key lines and checks the screen text that comes back. The
 * static constructor queues the first level once, and all tests share that state, so
 * TestsInOrderWritten sorts them by metadata token to run them as written. Some tests restart with
 * LoadScene(0). Later tests build on earlier ones: level 1's stored time, then Level02 to Level04,
 * then the Results scene.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

public class TestsInOrderWritten : ITestCaseOrderer
{
    public IEnumerable<T> OrderTestCases<T>(IEnumerable<T> testCases) where T : ITestCase
    {
        return testCases.OrderBy(testCase => ((IReflectionMethodInfo)testCase.TestMethod.Method).MethodInfo.MetadataToken);
    }
}

[TestCaseOrderer("TestsInOrderWritten", "Tests")]
public class GameTests
{
    /// <summary>
    /// Level01's screen before any key: the scene name, the player at its start and the timer text
    /// only.
    /// </summary>
    const string freshLevel01 = "Level01 (0.00, 1.00, 0.00)\n00:00:00";
    /// <summary>
    /// Lines that, played in turn, reach the end of a level; "-" stands for no key, and "- 5000"
    /// waits 100 seconds at 0.02 per frame.
    /// </summary>
    static readonly string[] keysThatPassEveryLevel = { "ws 1", "- 5000", "d 10", "- 55", "a 10", "w 100", "- 300" };

    static GameTests()
    {
        // Queues scene 0 once for the whole class; it is built on the first played frame.
        Program.LoadFirstScene();
    }

    static string Play(params string[] lines)
    {
        string screen = "";
        foreach (string line in lines)
        {
            screen = Program.PlayLineOfKeys(line);
        }
        return screen;
    }

    [Fact]
    public void KeysMoveThePlayerByForcesAndKeepItsRotationAboutY()
    {
        SceneManager.LoadScene(0);
        Play("wd 10");
        PlayerMovement player = Object.FindObjectOfType<PlayerMovement>();
        Assert.True(player.rb.position.x > 0 && player.rb.position.z > 0);
        player.transform.rotation = Quaternion.Euler(new Vector3(0, 30, 0));
        Play("as 30");
        Assert.True(player.rb.velocity.x < 0 && player.rb.velocity.z < 0);
        Assert.Equal(0, player.transform.rotation.eulerAngles.y);
    }

    [Fact]
    public void CameraFollowsThePlayerAtItsOffsetOrAtItsPositionInFirstPerson()
    {
        Play("w 5");
        FollowPlayer camera = Object.FindObjectOfType<FollowPlayer>();
        Assert.Equal(camera.player.position + camera.offset, camera.transform.position);
        camera.FirstPerson = true;
        Play("w 5");
        Assert.Equal(camera.player.position, camera.transform.position);
    }

    [Fact]
    public void TimerStartsAtTheFirstKeyPressEvenWhenHeldFromTheFirstFrame()
    {
        SceneManager.LoadScene(0);
        Assert.Equal(freshLevel01, Play("- 10"));
        SceneManager.LoadScene(0);
        // 50 frames at 0.02 seconds make 1.00 second; 0.97 or 0.98 is accepted.
        Assert.Matches(@"\n00:00:9[78]$", Play("w 50"));
    }

    [Fact]
    public void HittingAnObstacleStopsThePlayerAndTheTimerThenReloadsButTheGroundDoesNot()
    {
        SceneManager.LoadScene(0);
        Assert.DoesNotContain("failed", Play("w 10"));
        // These 150 frames end at an obstacle; the screen, position included, then stays frozen.
        string hit = Play("w 150");
        Assert.EndsWith("\nLevel failed", hit);
        Assert.Equal(hit, Play("w 10"));
        Assert.Equal(freshLevel01, Play("- 50"));
    }

    [Fact]
    public void LeavingTheTrackEitherSideFailsAndReloads()
    {
        foreach (string key in new[] { "a", "d" })
        {
            SceneManager.LoadScene(0);
            // Holding only a or d for 50 frames carries the player off that side of the track.
            Assert.EndsWith("\nLevel failed", Play(key + " 50"));
            Assert.Equal(freshLevel01, Play("- 60"));
        }
    }

    [Fact]
    public void ReachingTheEndShowsTheLevelNumberAndTimeAndStoresIt()
    {
        SceneManager.LoadScene(0);
        Play(keysThatPassEveryLevel);
        // Level 1's stored time, which both the HUD and the level-complete text must show.
        string time = GlobalControl.instance.levelsString[0];
        Assert.EndsWith($"\n{time}\nLevel 1\nTime {time}", Play("s 400", "d 100"));
    }

    [Fact]
    public void NextLoadsTheNextLevelOnceShownAndAfterLevel04TheResults()
    {
        for (int level = 2; level <= 4; level++)
        {
            // Starts on the level-complete screen left by the previous test.
            Assert.StartsWith("Level0" + level, Play("next", "next"));
            Play(keysThatPassEveryLevel);
        }
        Assert.StartsWith("Results", Play("next"));
    }

    [Fact]
    public void ResultsShowEachLevelsTimeAndTheirTotal()
    {
        string[] times = GlobalControl.instance.levelsString;
        // Sums the four stored times, parsed as mm:ss:ff spans, to get the expected total.
        System.TimeSpan total = new(times.Sum(time => System.TimeSpan.ParseExact(time, @"mm\:ss\:ff", null).Ticks));
        Assert.Equal($"Results \nLevel 1: {times[0]}\nLevel 2: {times[1]}\nLevel 3: {times[2]}\nLevel 4: {times[3]}\nTotal: {total:mm\\:ss\\:ff}", Play("- 1"));
    }

    [Fact]
    public void QuitEndsTheGame()
    {
        bool quit = false;
        // Program.Main is not run here, so quitting only sets this flag and does not exit.
        Application.quitting += () => quit = true;
        Play("quit");
        Assert.True(quit);
    }
}
