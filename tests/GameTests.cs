/*
 * Runs the host through Program.Main with scripted input lines, then checks its console output and
 * the engine's static scene. Each Play call redirects Console input and output, so it returns only
 * what that run printed. Objects left from the previous run stay in the static scene until Main's
 * first LoadScene(0) removes those not kept. Tests that yield lines from an iterator can read
 * state between commands, because Main asks for the next line only after the previous frame and
 * print.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One class, so that these run one at a time: the engine's state is static.
public class GameTests
{
    /// <summary>
    /// Returning null after the last line ends Main's read loop.
    /// </summary>
    class Lines(IEnumerable<string> lines) : TextReader
    {
        readonly IEnumerator<string> next = lines.GetEnumerator();
        public override string ReadLine() => next.MoveNext() ? next.Current : null;
    }

    static string Play(params IEnumerable<string> lines)
    {
        var output = new StringWriter();
        Console.SetOut(output);
        Console.SetIn(new Lines(lines));
        Program.Main();
        return output.ToString();
    }

    static List<T> InScene<T>() => GameObject.scene.Select(g => g.GetComponent<T>()).Where(c => c != null).ToList();
    static Quaternion Camera => GameObject.Find("Main Camera").transform.rotation;

    [Fact]
    public void MenuPlaysAndQuits()
    {
        Assert.Contains("Life: 100  Collected: 0  Clock: 0:00", Play("play"));
        // "quit" comes first, so the loop breaks before printing and the following "play" is never
        // read.
        Assert.Empty(Play("quit", "play"));
    }

    [Theory]
    [InlineData("car", 20), InlineData("pig", 5), InlineData("house", 50), InlineData("tree", 10), InlineData("coil", 10)]
    [InlineData("lamp", 15), InlineData("box", 5), InlineData("hotel", 50), InlineData("rock", 0)]
    public void HazardHurtsByItsTag(string tag, int damage)
    {
        // "rock" has no hazard component, but Tagged still creates it, so its expected damage of
        // zero checks that an unknown tag costs no life.
        var output = Play("play", "hit " + tag, "wait 0.2");
        Assert.Equal(damage > 0, output.Contains("(sound: ouch)"));
        Assert.Equal(damage > 0, output.Contains("Red: 1"));
        // The $ after the newline ties the match to the last line printed, so Red must have faded
        // back to 0 by the end.
        Assert.Matches($"Life: {100 - damage} .*Red: 0\n$", output);
    }

    [Fact]
    public void PickupCountsRespawnsAndStillsTheCamera()
    {
        var still = Quaternion.identity;
        IEnumerable<string> Lines()
        {
            yield return "play";
            yield return "hit pickup";
            // This runs after the pickup hit's frame and before the four-second wait, so the
            // camera must not move during that wait.
            still = Camera;
            yield return "wait 4";
        }
        var output = Play(Lines());
        Assert.Contains("(sound: celebrate)", output);
        Assert.Contains("Collected: 1", output);
        // The collected pickup is gone and exactly one copy is counted again; the prefab does not
        // count, since it is not in the scene.
        Assert.Single(InScene<ItemKill>());
        Assert.Equal(still, Camera);
    }

    [Fact]
    public void DeathShowsTheEndScreen()
    {
        var output = Play("play", "hit pickup", "hit house", "hit hotel", "wait 1");
        Assert.Contains("Time: 0.0", output);
        Assert.Contains("Amount: 1", output);
        Assert.True(Cursor.visible);
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
    }

    [Fact]
    public void GoalEndsTheLevelOnlyPast45()
    {
        // At 45 the click must not reach the end screen, while 46 does.
        Assert.DoesNotContain("Time: ", Play("play", "walk 45", "click"));
        Assert.Contains("Time: 0.0", Play("play", "walk 46", "click"));
    }

    [Fact]
    public void ClockShowsMinutesAndStopsAtTheEnd()
    {
        var output = Play("play", "wait 75", "walk 50", "click", "wait 5");
        // 75 seconds shows as one minute and fifteen seconds.
        Assert.Contains("Clock: 1:15", output);
        Assert.Contains($"Time: {Timer.timer}  Amount: 0", output);
        // After the goal the timer object is gone, even though five more seconds were played.
        Assert.Empty(InScene<Timer>());
    }

    [Fact]
    public void HazardsRainFiveEvery15Seconds()
    {
        Play("play");
        Assert.Equal(5, InScene<ObjectShake>().Count);
        // This second run reloads the scenes, so the count of ten is five at start plus five after
        // 15 seconds.
        Play("play", "wait 15");
        Assert.Equal(10, InScene<ObjectShake>().Count);
    }

    [Fact]
    public void CameraShakes()
    {
        Play("play", "wait 10");
        var shaken = Camera;
        Assert.NotEqual(Quaternion.identity, shaken);
        // Every quaternion component must stay within 0.003 of the identity.
        Assert.All([shaken.x, shaken.y, shaken.z, shaken.w - 1], offset => Assert.InRange(offset, -.003f, .003f));
    }

    [Fact]
    public void GroundSoundsCarsAndPigs()
    {
        var sounds = Play("play", "land car", "land pig", "land tree").Split('\n').Where(l => l.StartsWith("(sound"));
        // Only cars and pigs make a ground sound, in landing order; the tree lands silently.
        Assert.Equal(["(sound: car)", "(sound: pig)"], sounds);
    }

    [Fact]
    public void LandedBlockGetsAnImpulse()
    {
        ObjectShake block = null;
        IEnumerable<string> Lines()
        {
            yield return "play";
            yield return "wait 1";
            // The first spawned block's own tag is used, so Tagged finds that copy rather than
            // making a new object.
            block = InScene<ObjectShake>()[0];
            yield return "land " + block.gameObject.tag;
        }
        Play(Lines());
        Assert.False(block.Shaking);
        Assert.NotEqual(new Vector3(), block.GetComponent<Rigidbody>().velocity);
    }

    [Fact]
    public void KillTakesTheCollectible()
    {
        Play("play", "kill");
        Assert.Empty(InScene<ItemKill>());
    }
}
