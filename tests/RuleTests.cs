/*
 * Checks the rules the other play tests depend on: which vehicle prefs take effect, how completing
 * a level pays and unlocks, how Help and Pause restore controls, and that a hidden start camera
 * doesn't block the objective panel.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The rules that the jobs rest on.
public class RuleTests : Play
{
    [Theory]
    [InlineData(new string[0], 0)]
    [InlineData(new[] { "pref Vehicle0 1", "pref Vehicle1 1", "pref Vehicle2 2" }, 1)]
    [InlineData(new[] { "pref Vehicle0 1", "pref Vehicle2 2" }, 2)]
    public void The_vehicle_prefs_are_read_in_order(string[] prefs, int vehicle)
    {
        Run(prefs);
        Run("load", "click Skipanim", "wait 0.1");
        // The expected sequence has one true at the vehicle's index, for example false, false,
        // true for vehicle 2, compared against the active state of each child of LevelTrucks[0].
        Assert.Equal(Enumerable.Range(0, 3).Select(v => v == vehicle), Level.LevelTrucks[0].transform.Cast<Transform>().Select(m => On(m.gameObject)));
        Assert.Same(Level.LevelTrucks[6 + vehicle], Game.Presentvahicle);
    }

    [Theory]
    [InlineData(3, 3, 4)]
    [InlineData(3, 1, 3)]
    public void Only_the_furthest_level_unlocks_the_next_and_the_reward_scales_with_the_level(int unlocked, int levelNo, int unlockedAfter)
    {
        Run("pref Levelunlocked " + unlocked, "pref coins 50");
        Playing(levelNo);
        Run("click complete", "wait 2.1");
        // Coins start at 50, so the difference is the reward; for level 3 it must lie within 400
        // to 1196 and divide by 4.
        int reward = PlayerPrefs.GetInt("coins") - 50;
        Assert.InRange(reward, 100 * (levelNo + 1), 299 * (levelNo + 1));
        Assert.Equal(0, reward % (levelNo + 1));
        // Only finishing level 3 with 3 unlocked raises the count to 4; replaying level 1 leaves
        // it at 3.
        Assert.Equal(unlockedAfter, PlayerPrefs.GetInt("Levelunlocked"));
    }

    [Fact]
    public void Help_and_Pause_bring_back_only_the_controls_that_were_showing()
    {
        Playing(0);
        Run("click Help", "click Helpcontinue");
        Assert.True(On(Game.Controls[3]));
        Run("set Truckreached true", "wait 1", "click Help", "click Helpcontinue", "wait 4", "click WaterAbc", "click Pause");
        Assert.False(On(Game.Controls[4]));
        Run("click Resume");
        Assert.True(On(Game.Controls[4]) && !On(Game.Controls[3]) && !On(Game.Loading));
        Run("set Exareached true", "wait 1", "click Help", "click Helpcontinue", "wait 4", "click Help", "click Helpcontinue");
        Assert.True(On(Game.Controls[4]) && !On(Game.Controls[3]) && !On(Game.Loading));
    }

    [Fact]
    public void Startwait_passes_over_a_start_camera_already_hidden()
    {
        Run("load", "click Skipanim");
        // Hidden after the skip but before the wait, so the next step finds the camera already
        // off.
        Level.StartCameras.SetActive(false);
        Run("wait 0.1");
        AssertOnObjective(0, 0);
    }
}
