using System.Linq;
using UnityEngine;
using Xunit;

// One test a job of shared/JOBS.md, through the start.
public class JobTests : Play
{
    [Theory]
    [InlineData(2, 4f, true, true, false)]
    [InlineData(6, 9.1f, false, false, true)]
    public void J1_level_load_and_intro(int levelNo, float intro, bool vehicleOn0, bool vehicleOn1, bool vehicleOn2)
    {
        Run("pref LevelSelected " + levelNo, "load");
        Assert.True(On(Game.StartScene[levelNo]) && On(Game.Skipbtn));
        Assert.False(On(Game.Panels[0]) || On(Game.Map));
        Wait(intro - 0.1f);
        Assert.False(On(Game.Levels[levelNo]));
        Wait(0.15f);
        Assert.False(On(Game.StartScene[levelNo]));
        Assert.True(On(Game.Levels[levelNo]) && On(Level.LevelTrucks[0].transform.GetChild(0).gameObject));
        Assert.Equal(new[] { vehicleOn0, vehicleOn1, vehicleOn2 }, Game.vehicle_on.Take(3).Select(On));
        Wait(0.1f);
        AssertOnObjective(levelNo, 0);
    }

    [Fact]
    public void J2_skip_the_intro()
    {
        Run("pref LevelSelected 0", "load", "wait 1", "click Skipanim");
        Assert.True(On(Game.Levels[0]) && !On(Game.StartScene[0]));
        Run("wait 0.1");
        AssertOnObjective(0, 0);
        Run("click StartGame", "wait 0.3");
        Level.LevelTrucks[6].transform.position = new Vector3(1, 2, 3);
        Run("click Skipanim", "wait 9");
        Assert.Equal(new Vector3(1, 2, 3), Level.LevelTrucks[6].transform.position);
        Assert.False(On(Game.Panels[4]));
    }

    [Theory]
    [InlineData(0, true)]
    [InlineData(1, false)]
    [InlineData(2, true)]
    public void J3_start_play_and_the_stored_siren(int p, bool siren)
    {
        if (p > 0)
        {
            Run("pref soundd 1", "pref p " + p);
        }
        Objective(0);
        Run("click StartGame");
        Assert.True(On(Game.Map) && On(Game.Panels[0]) && On(Game.trafficSound));
        Assert.False(On(Game.Panels[4]));
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(siren, On(Game.policeSound));
        Run("wait 0.1");
        Assert.InRange(Game.timecounter, 119.8f, 120f);
        Assert.False(On(Level.transform.GetChild(1).gameObject) || On(Level.Cones));
        Assert.True(On(Game.Controls[3]) && On(Game.RCCCamera) && On(Game.Collissionbar));
        Run("wait 0.2");
        Assert.True(On(Level.Cones) && Level.Reachpos[0].GetComponent<bl_MiniMapItem>().enabled);
    }

    [Fact]
    public void J4_countdown_and_time_out()
    {
        Playing(0);
        Run("wait 2");
        Assert.Equal("117", Game.TimeTxt.text);
        Run("wait 117");
        Assert.False(On(Game.Panels[2]));
        Run("wait 2");
        AssertLevelOver(2);
    }
}
