/*
 * Lets tests drive an Example.Start with text commands and check the scene it builds. Each test
 * instance clears PlayerPrefs, resets Time.timeScale and captures standard error in log. Objective
 * and Playing chain commands to reach a level, and the Assert helpers read the result back through
 * Game and Level.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the start's scene through its commands, as a player would.
public abstract class Play
{
    protected readonly Example.Start start = new Example.Start();
    protected readonly StringWriter log = new StringWriter();

    /// <summary>
    /// xUnit builds a new instance for each test, so this resets the static state an earlier test
    /// left behind.
    /// </summary>
    protected Play()
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        // Standard error goes into log so AssertLevelOver can count the matches of "interstitial
        // ad" written during the test.
        Console.SetError(log);
    }

    protected static GameController Game { get { return GameController._instance; } }

    protected LevelManager1 Level { get { return start.level; } }

    protected void Run(params string[] lines)
    {
        foreach (string line in lines)
        {
            start.Run(line);
        }
    }

    // What the start writes to standard output for these commands.
    protected string Output(params string[] lines)
    {
        TextWriter screen = Console.Out;
        StringWriter written = new StringWriter();
        Console.SetOut(written);
        try
        {
            Run(lines);
        }
        finally
        {
            // Restored in finally, so a command that throws doesn't leave later tests writing into
            // this buffer.
            Console.SetOut(screen);
        }
        return written.ToString();
    }

    protected void Wait(float seconds)
    {
        // Invariant culture keeps 0.1 as "0.1" rather than "0,1" under a comma-decimal locale.
        Run("wait " + seconds.ToString(CultureInfo.InvariantCulture));
    }

    protected static bool On(GameObject shown)
    {
        return shown.activeInHierarchy;
    }

    // Loads the level with the vehicle chosen, skips its intro and stands on the objective panel.
    protected void Objective(int levelNo, int vehicle = 0)
    {
        Run("pref LevelSelected " + levelNo);
        if (vehicle > 0)
        {
            // For vehicle 2 this runs Vehicle0 1, Vehicle1 0 and Vehicle2 2; vehicle 0 sets no
            // vehicle prefs at all.
            Run("pref Vehicle0 1", "pref Vehicle1 " + (vehicle == 1 ? 1 : 0), "pref Vehicle2 " + vehicle);
        }
        Run("load", "click Skipanim", "wait 0.1");
    }

    protected void Playing(int levelNo, int vehicle = 0)
    {
        Objective(levelNo, vehicle);
        Run("click StartGame", "wait 0.3");
    }

    protected void AssertOnObjective(int levelNo, int vehicle)
    {
        // The chosen truck sits at index 6 plus the vehicle number, and it must have taken
        // LevelTrucks[2]'s position and rotation.
        GameObject truck = Level.LevelTrucks[6 + vehicle];
        Assert.True(On(truck));
        Assert.Equal(Level.LevelTrucks[2].transform.position, truck.transform.position);
        Assert.Equal(Level.LevelTrucks[2].transform.rotation, truck.transform.rotation);
        Assert.False(On(Level.LevelTrucks[2]) || On(Game.Skipbtn) || On(Level.StartCameras));
        Assert.Same(truck, Game.Presentvahicle);
        Assert.True(On(Level.transform.GetChild(1).gameObject));
        Assert.Equal(Game.Objectivelevels[levelNo], Game.Objectivetxt.text);
        Assert.True(On(Game.Panels[4]));
        Assert.Equal(0, Time.timeScale);
    }

    protected void AssertLevelOver(int panel)
    {
        Assert.True(On(Game.Panels[panel]));
        // Exactly one match is required, so a level end that reports the ad twice, or not at all,
        // fails.
        Assert.Single(Regex.Matches(log.ToString(), "interstitial ad"));
        Assert.False(On(Game.Panels[0]) || On(Game.Map) || On(Game.Loading) || On(Game.Progressbarpanel) || On(Game.trafficSound));
        Assert.False(On(Game.Controls[0]) || On(Game.Controls[1]) || On(Game.Controls[2]) || On(Game.Controls[3]));
        Assert.Equal(0, Time.timeScale);
    }
}
